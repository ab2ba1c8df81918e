/*
 * A WPF step box for a workflow view: Text is copied into label1, two write-only flags recolour
 * border1, and three lists of path geometries and polygons are kept for callers. This class only
 * stores those lists.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace WordTemplate1.WPF
{
    /// <summary>
    /// Logique d'interaction pour Step.xaml
    /// </summary>
    public partial class Step : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// These lists start empty rather than null, though the public setters accept any list,
        /// including null.
        /// </summary>
        List<System.Windows.Media.PathGeometry> _PointFrom = new List<System.Windows.Media.PathGeometry>();
        List<System.Windows.Media.PathGeometry> _PointTo = new List<System.Windows.Media.PathGeometry>();
        List<System.Windows.Shapes.Polygon> _Polygon = new List<System.Windows.Shapes.Polygon>();

        string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                label1.Content = value;
            }
        }

        public List<System.Windows.Media.PathGeometry> PointFrom
        {
            get { return _PointFrom; }
            set { _PointFrom = value; }
        }

        //Changement couleur : Bouton selectionné
        public bool StateActiv
        {
            set
            {
                // Only true has an effect: false keeps the current colour, and when both flags are
                // set to true the later set decides the background.
                if (value) border1.Background = Brushes.LightGreen;
            }
        }


        //Changement couleur : Etape passée
        public bool StatePassed
        {
            set
            {
                if (value) border1.Background = Brushes.LightYellow;
            }
        }

        public List<System.Windows.Media.PathGeometry> PointTo
        {
            get { return _PointTo; }
            set { _PointTo = value; }
        }

        public List<System.Windows.Shapes.Polygon> Polygon
        {
            get { return _Polygon; }
            set { _Polygon = value; }
        }

        /// <summary>
        /// InitializeComponent creates label1 and border1, so Text and the state setters work only
        /// after it runs.
        /// </summary>
        public Step()
        {
            InitializeComponent();
        }
    }
}
