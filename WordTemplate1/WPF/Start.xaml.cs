namespace WordTemplate1.WPF
{
    /// <summary>
    /// Logique d'interaction pour Start.xaml
    /// </summary>
    public partial class Start
    {
        /// <summary>
        /// Builds the empty WPF user control declared in Start.xaml.
        /// </summary>
        public Start()
        {
            InitializeComponent();
        }
    }
}
