using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WordTemplate1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WordTemplate1.Tests
{
    /// <summary>
    /// The one document the tests share, started through the host's start code on a UI thread of
    /// its own (Globals can be set once per process). Every call into the program goes through Run.
    /// </summary>
    internal static class TestHost
    {
        private static Form ui;
        private static ThisDocument document;
        private static Dictionary<RibbonControl, bool> started;

        internal static string CollectionUri
        {
            get { return new Uri(Path.Combine(Path.GetDirectoryName(typeof(ThisDocument).Assembly.Location), "stubs", "TeamFoundation", "SampleCollection.xml")).AbsoluteUri; }
        }

        internal static ThisDocument Document
        {
            get
            {
                if (document == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        ui = new Form();
                        IntPtr handle = ui.Handle;
                        ready.Set();
                        Application.Run();
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                    ready.WaitOne();
                    document = Run(() => WordHost.Start.Open());
                    started = Run(() => Globals.Ribbons.RibbonTFSSpec.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).ToDictionary(c => c, c => c.Enabled));
                }
                return document;
            }
        }

        /// <summary>A store of its own on the sample collection, to read what the server holds.</summary>
        internal static WorkItemStore Store
        {
            get { return new TfsTeamProjectCollection(new Uri(CollectionUri)).GetService<WorkItemStore>(); }
        }

        /// <summary>Every node of a tree, depth first.</summary>
        internal static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        /// <summary>The node of a work item in the panel's tree (under its type's node).</summary>
        internal static TreeNode ItemNode(int id)
        {
            return Globals.ThisDocument.taskPanel.trvWI.Nodes.Cast<TreeNode>().SelectMany(t => t.Nodes.Cast<TreeNode>()).Single(n => ((WorkItem)n.Tag).Id == id);
        }

        internal static RibbonTFSSpec Ribbon
        {
            get { return Run(() => Globals.Ribbons.RibbonTFSSpec); }
        }

        internal static T Run<T>(Func<T> action)
        {
            if (ui == null) { ThisDocument started = Document; }
            T result = default(T);
            Exception error = null;
            ui.Invoke(new Action(() =>
            {
                try { result = action(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null)
                throw new Exception(error.Message, error);
            return result;
        }

        internal static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        /// <summary>
        /// Answers the next modal window of type T that opens during the call: the timer started
        /// here finds it in Application.OpenForms and hands it to answer, which fills it and
        /// clicks its button or closes it. Call on the UI thread, before the call that opens it.
        /// </summary>
        internal static void WhenShown<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>Closes the next MessageBox and hands on its text (Mono's MessageBox keeps it in msgbox_text).</summary>
        internal static void WhenMessage(Action<string> read)
        {
            WhenShown<Form>(form => { read(Field<string>(form, "msgbox_text")); form.Close(); });
        }

        /// <summary>A private member of one of the program's forms.</summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// An empty document, not connected, the ribbon and the panel as the start left them:
        /// each test starts from here.
        /// </summary>
        internal static ThisDocument Reset()
        {
            ThisDocument doc = Document;
            Run(() =>
            {
                doc.Document.Clear();
                TFS.tfsTP = null;
                TFS.project = null;
                doc.taskPanel.ListElement.Clear();
                doc.taskPanel.trvWI.Nodes.Clear();
                doc.taskInformation.ActualiseInformation();
                RibbonTFSSpec ribbon = Globals.Ribbons.RibbonTFSSpec;
                foreach (KeyValuePair<RibbonControl, bool> control in started)
                    control.Key.Enabled = control.Value;
                ribbon.cbbTypeWorkitem.Items.Clear();
                ribbon.txtServer.Text = ribbon.txtProjet.Text = null;
                doc.taskPanel.ActiveCompoment(false);
            });
            return doc;
        }

        /// <summary>
        /// Connects through the ribbon on a document that holds the sample collection's "TFS" and
        /// "Project" properties (and "Query" when given).
        /// </summary>
        internal static ThisDocument Connect(string query = null)
        {
            ThisDocument doc = Reset();
            Run(() =>
            {
                doc.AddProperties("TFS", CollectionUri, true);
                doc.AddProperties("Project", "Contoso", true);
                if (query != null)
                    doc.AddProperties("Query", query, true);
                Globals.Ribbons.RibbonTFSSpec.brnConexion.PerformClick();
            });
            return doc;
        }
    }
}
