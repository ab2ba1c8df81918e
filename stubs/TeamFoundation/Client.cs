// Stand-in for the Team Foundation Server client, namespace Microsoft.TeamFoundation.Client: the real
// client needs a TFS server, which can't be had here. A collection is the file: URI of an XML data file
// (see CollectionData.cs); the picker lists the projects of the collection named by the appSettings
// key "TfsCollection", by default stubs/TeamFoundation/SampleCollection.xml next to the program.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using TeamFoundationStandIn;

namespace Microsoft.TeamFoundation.Client
{
    public class TfsTeamProjectCollection
    {
        private readonly CollectionData data;
        private readonly Uri uri;

        public TfsTeamProjectCollection(Uri uri)
        {
            this.data = CollectionData.Get(uri);
            this.uri = uri;
        }

        public string Name
        {
            get { return data.Name; }
        }

        public Uri Uri
        {
            get { return uri; }
        }

        // WorkItemStore and ICommonStructureService; null for any other service.
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(WorkItemStore)) return data.Store;
            if (serviceType == typeof(ICommonStructureService)) return data.Css;
            return null;
        }

        public T GetService<T>()
        {
            return (T)GetService(typeof(T));
        }
    }

    public class TeamProjectPicker : Form
    {
        private readonly Label lblCollection;
        private readonly ListBox lstProjects;
        private readonly Button btnOk;
        private readonly Button btnCancel;
        private readonly TfsTeamProjectCollection collection;
        private readonly ProjectInfo[] projects = new ProjectInfo[0];
        private TfsTeamProjectCollection selectedCollection;
        private ProjectInfo[] selectedProjects = new ProjectInfo[0];

        public TeamProjectPicker()
        {
            Text = "Connect to a Team Project";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 250);

            lblCollection = new Label { Name = "lblCollection", Location = new Point(12, 12), Size = new Size(336, 20) };
            Label lblProjects = new Label { Name = "lblProjects", Text = "Team projects:", Location = new Point(12, 36), Size = new Size(336, 18) };
            lstProjects = new ListBox { Name = "lstProjects", Location = new Point(12, 56), Size = new Size(336, 140), SelectionMode = SelectionMode.One };
            btnOk = new Button { Name = "btnOk", Text = "OK", Location = new Point(192, 210), Size = new Size(75, 26) };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(273, 210), Size = new Size(75, 26) };
            btnOk.Click += BtnOk_Click;
            btnCancel.Click += BtnCancel_Click;
            lstProjects.DoubleClick += BtnOk_Click;
            Controls.AddRange(new Control[] { lblCollection, lblProjects, lstProjects, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            try
            {
                collection = new TfsTeamProjectCollection(CollectionData.DefaultCollectionUri());
                projects = collection.GetService<ICommonStructureService>().ListAllProjects();
                lblCollection.Text = "Collection: " + collection.Name;
                foreach (ProjectInfo p in projects) lstProjects.Items.Add(p.Name);
                if (lstProjects.Items.Count > 0) lstProjects.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                collection = null;
                lblCollection.Text = "No collection: " + e.Message;
            }
        }

        // Set when the dialog is closed with OK; null otherwise.
        public TfsTeamProjectCollection SelectedTeamProjectCollection
        {
            get { return selectedCollection; }
        }

        // The projects chosen with OK; empty otherwise.
        public ProjectInfo[] SelectedProjects
        {
            get { return selectedProjects; }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            selectedCollection = collection;
            selectedProjects = lstProjects.SelectedIndex >= 0 && collection != null
                ? new ProjectInfo[] { projects[lstProjects.SelectedIndex] }
                : new ProjectInfo[0];
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            selectedCollection = null;
            selectedProjects = new ProjectInfo[0];
            DialogResult = DialogResult.Cancel;
        }
    }
}
