namespace WordTemplate1.Formulaire
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Microsoft.TeamFoundation.WorkItemTracking.Client;
    using WordTemplate1.Methodes;

    /// <summary>
    /// Workflow of the work item selected in the panel: a Start and one Step per state of its
    /// type's transitions, the item's current state marked active.
    /// </summary>
    public class Form1 : Form
    {
        public Form1()
        {
            this.InitializeComponent();
            // The view is built here rather than in Load, so that without WPF the form fails
            // before it is shown and the caller's window goes on.
            WorkItem work = Globals.ThisDocument.taskPanel.GetSelectedWI();
            if (work != null)
            {
                this.Text = work.Type.Name + " " + work.Id + " : " + work.Title;
                WorkflowView.Show(this, work.Type.GetTransistions(), GetStates(work.Type), work.State);
            }
        }

        /// <summary>
        /// The states of a type in the order its transitions reach them from the initial state.
        /// </summary>
        internal static List<string> GetStates(WorkItemType type)
        {
            List<string> states = new List<string>();
            foreach (MethodesExtention.Transition transition in type.GetTransistions())
            {
                if (!string.IsNullOrEmpty(transition.From) && !states.Contains(transition.From))
                    states.Add(transition.From);
                if (!states.Contains(transition.To))
                    states.Add(transition.To);
            }
            return states;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 240);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Workflow";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The WPF part of Form1, in its own class so that only the workflow needs WPF: the Start and the
    /// Steps on a canvas, an arrow for each transition, hosted in the form through an ElementHost.
    /// </summary>
    internal static class WorkflowView
    {
        private const double StepWidth = 110, StepHeight = 80, Gap = 50, Top = 60;

        internal static void Show(Control parent, List<MethodesExtention.Transition> transitions, List<string> states, string current)
        {
            System.Windows.Controls.Canvas canvas = new System.Windows.Controls.Canvas();
            WordTemplate1.WPF.Start start = new WordTemplate1.WPF.Start() { Width = 20, Height = 20, Background = System.Windows.Media.Brushes.Black };
            System.Windows.Controls.Canvas.SetLeft(start, 10);
            System.Windows.Controls.Canvas.SetTop(start, Top + (StepHeight - 20) / 2);
            canvas.Children.Add(start);

            Dictionary<string, WordTemplate1.WPF.Step> steps = new Dictionary<string, WordTemplate1.WPF.Step>();
            int currentIndex = states.IndexOf(current);
            for (int i = 0; i < states.Count; i++)
            {
                WordTemplate1.WPF.Step step = new WordTemplate1.WPF.Step() { Width = StepWidth, Height = StepHeight };
                step.Text = states[i];
                step.StatePassed = i < currentIndex;
                step.StateActiv = i == currentIndex;
                System.Windows.Controls.Canvas.SetLeft(step, 10 + 20 + Gap + i * (StepWidth + Gap));
                System.Windows.Controls.Canvas.SetTop(step, Top);
                canvas.Children.Add(step);
                steps[states[i]] = step;
            }

            // An arrow for each transition: forward ones above the steps, backward ones below.
            foreach (MethodesExtention.Transition transition in transitions)
            {
                double fromX = string.IsNullOrEmpty(transition.From) ? 30 : System.Windows.Controls.Canvas.GetLeft(steps[transition.From]) + StepWidth / 2;
                double toX = System.Windows.Controls.Canvas.GetLeft(steps[transition.To]) + StepWidth / 2;
                bool forward = toX > fromX;
                double y = forward ? Top : Top + StepHeight;
                double bend = forward ? Top - 40 : Top + StepHeight + 40;
                System.Windows.Media.PathGeometry path = new System.Windows.Media.PathGeometry();
                System.Windows.Media.PathFigure figure = new System.Windows.Media.PathFigure() { StartPoint = new System.Windows.Point(fromX, string.IsNullOrEmpty(transition.From) ? Top + StepHeight / 2 : y) };
                figure.Segments.Add(new System.Windows.Media.BezierSegment(new System.Windows.Point(fromX, bend), new System.Windows.Point(toX, bend), new System.Windows.Point(toX, y), true));
                path.Figures.Add(figure);
                canvas.Children.Add(new System.Windows.Shapes.Path() { Data = path, Stroke = System.Windows.Media.Brushes.Gray, StrokeThickness = 1 });

                double tip = forward ? -1 : 1;
                System.Windows.Shapes.Polygon arrow = new System.Windows.Shapes.Polygon() { Fill = System.Windows.Media.Brushes.Gray };
                arrow.Points.Add(new System.Windows.Point(toX, y));
                arrow.Points.Add(new System.Windows.Point(toX - 5, y + 8 * tip));
                arrow.Points.Add(new System.Windows.Point(toX + 5, y + 8 * tip));
                canvas.Children.Add(arrow);

                if (!string.IsNullOrEmpty(transition.From))
                    steps[transition.From].PointFrom.Add(path);
                steps[transition.To].PointTo.Add(path);
                steps[transition.To].Polygon.Add(arrow);
            }

            parent.Controls.Add(new System.Windows.Forms.Integration.ElementHost() { Dock = DockStyle.Fill, Child = canvas });
        }
    }
}
