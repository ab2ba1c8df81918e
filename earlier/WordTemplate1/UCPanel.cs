/*
 * Shows TFS work items in a Word task pane and links their fields to content controls in the
 * document. Setting ListWorkItem starts a background worker that builds one tree node per work
 * item type and passes each finished subtree and the progress value to the UI thread.
 * Double-clicking a field node inserts a rich-text content control whose title holds the document
 * identifier, the work item id and the field reference name, separated by '|'. Actualise and the
 * "Appliquer" menu read those titles back to compare or rebind values. A second tab fetches one
 * work item by id and binds its fields to a data repeater.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Word;
using Microsoft.Office.Tools.Word.Extensions;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Word;
using WordTemplate1.Objets;
using WordTemplate1.Methodes;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace WordTemplate1
{
    [System.ComponentModel.ToolboxItem(false)]
    public partial class UCPanel : UserControl
    {
        /// <summary>
        /// Starts with the panel disabled; ActiveCompoment(true) must be called before the user can
        /// work with it.
        /// </summary>
        public UCPanel()
        {
            InitializeComponent();
            ActiveCompoment(false);
        }

        #region Methode

        #region " Manip WI "
        /// <summary>
        /// Null until ListWorkItem is first set, so WorkItems, Actualise and the apply menu have
        /// nothing to match against before then.
        /// </summary>
        List<Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem> listWorkItem;
        public List<Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem> WorkItems
        {
            get { return listWorkItem; }
        }
        /// <summary>
        /// Distinct type names of the current list, computed on the UI thread before the worker
        /// starts and then read by bgwWorkItem_DoWork.
        /// </summary>
        List<string> type;
        public Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem WorkItem;
        /// <summary>
        /// The work item found by the last search, or null if the last search found none; both
        /// repeater double-click handlers insert fields of this item.
        /// </summary>
        Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem wi = null;
        List<Microsoft.TeamFoundation.WorkItemTracking.Client.QueryItem> listeQuery = new List<QueryItem>();
        public List<Microsoft.TeamFoundation.WorkItemTracking.Client.QueryItem> ListeQuery
        {
            get
            {
                return listeQuery;
            }
            set
            {
                // The combo box lists the query names in list order; Actualise maps the chosen
                // text back to a query by name, taking the first match when names repeat.
                cbxQueries.Items.Clear();
                listeQuery = value;
                foreach (var q in listeQuery)
                {
                    cbxQueries.Items.Add(q.Name);
                }
            }
        }
        /// <summary>
        /// Write-only: assigning a collection replaces the list, clears the tree and starts a new
        /// load; the value must not be null, since Cast runs on it.
        /// </summary>
        public WorkItemCollection ListWorkItem
        {
            set
            {
                txtCountWI.Text = "Nb Workitem : 0 ";
                listWorkItem = value.Cast<Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem>().ToList();
                trvWI.Nodes.Clear();

                // For items of types Bug, Task, Bug this gives [Bug, Task], and each name becomes
                // one root node.
                type = listWorkItem.Select(t => t.Type.Name).Distinct().ToList();

                BackgroundWorker bgwWorkItem = new BackgroundWorker();
                bgwWorkItem.WorkerReportsProgress = true;
                bgwWorkItem.DoWork += new DoWorkEventHandler(bgwWorkItem_DoWork);
                bgwWorkItem.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwWorkItem_RunWorkerCompleted);
                bgwWorkItem.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Fires only after DoWork has finished every type, so the count shows the full list size;
        /// an error of DoWork is shown instead.
        /// </summary>
        private void bgwWorkItem_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            txtCountWI.Text = "Nb Workitem : " + listWorkItem.Count.ToString();
        }
        /// <summary>
        /// Runs on the worker thread; each type node is filled completely while detached, then
        /// attached through SetAddTreeNode, so the visible tree only gains complete subtrees, in
        /// the order of the type list.
        /// </summary>
        private void bgwWorkItem_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (var t in type)
            {
                TreeNode treeType = new TreeNode(t);
                AddWi(t, treeType);
                SetAddTreeNode(treeType);
            }
        }
        /// <summary>
        /// Adds a node per work item of type t, with its attachments, its linked items' fields and
        /// its own fields, and moves the progress bar in percent of that type's count.
        /// </summary>
        private void AddWi(string t, TreeNode treeType)
        {
            var filetypes = listWorkItem.Where(w => w.Type.Name == t);
            int i = 1, total = filetypes.Count(), incrementProgressBar = 1;
            foreach (var w in filetypes)
            {
                // Integer percentage of items done: with 3 items of a type the bar goes 33, 66,
                // 100, then back to 0 when the type is finished. total is never 0, since t was
                // taken from this same list.
                i = (incrementProgressBar * 100) / total;
                incrementProgressBar++;
                SetWaite(i);
                TreeNode wiNode = new TreeNode(w.Title);
                if (w.Attachments.Count > 0)
                {
                    // Category nodes use image 0 of the tree's image list for both states and
                    // carry no Tag, so selecting them leaves the detail text unchanged.
                    var categorie = new TreeNode("Attachement", 0, 0);
                    wiNode.Nodes.Add(categorie);
                    foreach (Attachment a in w.Attachments)
                    {
                        categorie.Nodes.Add(new Element(a, TypeElement.Picture).Tree);
                    }
                }
                if (w.WorkItemLinks.Count > 0)
                {
                    var categorie = new TreeNode("Children", 0, 0);
                    wiNode.Nodes.Add(categorie);
                    foreach (WorkItemLink li in w.WorkItemLinks)
                    {
                        TFS tfs = new TFS();
                        // Each link is looked up on the server by its TargetId, and that item's
                        // fields are listed under "Children".
                        WorkItem wi = tfs.GetWorkitemByID(li.TargetId);
                        DetailWI(wi, categorie);
                    }
                }
                // The item's own fields come after the Attachement and Children categories; the
                // Tag lets GetSelectedWI and trvWI_AfterSelect find the work item from this node.
                DetailWI(w, wiNode);
                wiNode.Tag = w;
                treeType.Nodes.Add(wiNode);
            }
            SetWaite(0);
        }

        private delegate void SetCallback(int value);
        /// <summary>
        /// Invoke blocks the worker until the UI thread has run this same method again, where
        /// InvokeRequired is false and the value is set.
        /// </summary>
        private void SetWaite(int value)
        {
            if (progressBar.InvokeRequired)
            {
                SetCallback d = new SetCallback(SetWaite);
                progressBar.Invoke(d, new object[] { value });
            }
            else
            {
                progressBar.Value = value;

            }
        }
        private delegate void SetAddTN(TreeNode node);
        /// <summary>
        /// Same marshalling as SetWaite, for adding a finished type node to trvWI.
        /// </summary>
        private void SetAddTreeNode(TreeNode node)
        {
            if (trvWI.InvokeRequired)
            {
                SetAddTN d = new SetAddTN(SetAddTreeNode);
                trvWI.Invoke(d, new object[] { node });
            }
            else
            {
                trvWI.Nodes.Add(node);

            }
        }
        /// <summary>
        /// Adds every field with a non-empty value under tree, grouped by the category
        /// SchemaWI.GetCategorie returns. A field with no category goes straight under tree. A
        /// field whose category equals the document identifier goes under a node named "Autre". Any
        /// other category gets its own node, created at its first field and reused for later ones.
        /// The table is local to the call, so each work item gets its own category nodes, ordered
        /// by first appearance.
        /// </summary>
        private static void DetailWI(WorkItem w, TreeNode tree)
        {
            Hashtable categories = new Hashtable();
            foreach (Microsoft.TeamFoundation.WorkItemTracking.Client.Field f in w.Fields)
            {
                if (f.Value != null)
                {
                    if (f.Value.ToString() != string.Empty)
                    {
                        string categorie = SchemaWI.GetCategorie(w, f);
                        if (string.IsNullOrEmpty(categorie)) tree.Nodes.Add(new Element(f, TypeElement.Field).Tree);
                        else
                            if (categorie == Globals.ThisDocument.IdentifiantContent)
                            {
                                if (categories.ContainsKey("Autre"))
                                {
                                    TreeNode catNode = categories["Autre"] as TreeNode;
                                    catNode.Nodes.Add(new Element(f, TypeElement.Field).Tree);
                                }
                                else
                                    if (!categories.ContainsKey(categorie))
                                    {
                                        TreeNode catNode = new TreeNode("Autre");
                                        categories.Add("Autre", catNode);
                                        catNode.Nodes.Add(new Element(f, TypeElement.Field).Tree);
                                        tree.Nodes.Add(catNode);
                                    }
                            }
                        else
                            if (categories.ContainsKey(categorie))
                            {
                                TreeNode catNode = categories[categorie] as TreeNode;
                                catNode.Nodes.Add(new Element(f, TypeElement.Field).Tree);
                            }
                            else
                                if (!categories.ContainsKey(categorie))
                                {
                                    TreeNode catNode = new TreeNode(categorie);
                                    categories.Add(categorie, catNode);
                                    catNode.Nodes.Add(new Element(f, TypeElement.Field).Tree);
                                    tree.Nodes.Add(catNode);
                                }
                    }
                }
            }
        }
        #endregion
        #region " Evenment Contrôles "
        /// <summary>
        /// A field node inserts a rich-text content control holding the field value, titled
        /// "&lt;identifier&gt;|&lt;work item id&gt;|&lt;reference name&gt;", and records it through
        /// AddInformation. A picture node inserts the attachment only when its extension is an
        /// image type.
        /// </summary>
        private void trvWI_DoubleClick(object sender, EventArgs e)
        {
            if (trvWI.SelectedNode.Tag != null)
            {
                if (trvWI.SelectedNode.Tag is Element)
                {
                    Element el = (Element)trvWI.SelectedNode.Tag;
                    if (el.Type == TypeElement.Field)
                    {
                        el.ContentControlTfs = AddContents.AddContentText(Microsoft.Office.Interop.Word.WdContentControlType.wdContentControlRichText, Globals.ThisDocument.IdentifiantContent + "|" + el.Field.WorkItem.Id + "|" + el.Field.ReferenceName,
                            el.Field.Value.ToString());
                        AddContents.AddInformation(el.Field.WorkItem, el.Field.ReferenceName);
                    }
                    else if (el.Type == TypeElement.Picture)
                    {
                        if (Images.IsImage(el.Attachement.Extension))
                        {
                            Globals.ThisDocument.AddImage(el.Attachement.Uri.AbsoluteUri);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A field element shows its value in the detail box, and a work item node shows its
        /// description.
        /// </summary>
        private void trvWI_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (trvWI.SelectedNode != null)
            {
                if (trvWI.SelectedNode.Tag != null)
                {
                    if (trvWI.SelectedNode.Tag is Element)
                    {
                        Element el = (Element)trvWI.SelectedNode.Tag;
                        if (el.Field != null)
                        {
                            txtDetail.Text = el.Field.Value.ToString();
                        }
                    }
                    if (trvWI.SelectedNode.Tag is WorkItem)
                    {
                        WorkItem wi = (WorkItem)trvWI.SelectedNode.Tag;
                        txtDetail.Text = wi.Description;
                    }
                }
            }
        }

        private void btnActualiser_Click(object sender, EventArgs e)
        {
            Actualise();
        }
        /// <summary>
        /// Refreshes through TFS with the chosen query, or with null when the box is empty. When
        /// the typed text matches no query name, nothing is refreshed, but the document comparison
        /// below still runs.
        /// </summary>
        internal void Actualise()
        {
            TFS tfs = new TFS();
            if (string.IsNullOrEmpty(cbxQueries.Text))
            {
                tfs.ActualiserWI(true, null);
            }
            else
            {
                var filtreQueries = listeQuery.Where(q => q.Name == cbxQueries.Text);
                if (filtreQueries.Count() > 0)
                    tfs.ActualiserWI(true, filtreQueries.First());
            }
            // Entries flagged ChangeInTFS are removed from the information list once, before new
            // ones are added. The list is iterated through a copy so that removal does not disturb
            // the loop.
            var theWI = Globals.ThisDocument.taskInformation.lstInformation.Items.Cast<WI>().ToList();
            foreach (var wi in theWI)
            {
                if (wi.ChangeInTFS)
                    Globals.ThisDocument.taskInformation.lstInformation.Items.Remove(wi);
            }
            // For a control titled "<identifier>|42|System.Title", work item 42 is looked up in
            // the loaded list and its System.Title value is compared with the control's text; a
            // difference is recorded as a WI entry flagged ChangeInTFS. Convert.ToString turns a
            // null value into an empty string. A second part that is not an integer makes
            // int.Parse throw.
            foreach (Microsoft.Office.Interop.Word.ContentControl item in Globals.ThisDocument.ContentControls)
            {
                if (!string.IsNullOrEmpty(item.Title))
                {
                    string[] information = item.Title.Split('|');
                    if (information.Count() > 2)
                    {
                        if (information[0] == Globals.ThisDocument.IdentifiantContent)
                        {
                            var filteriItem = Globals.ThisDocument.taskPanel.WorkItems.Where(w => w.Id == int.Parse(information[1]));
                            if (filteriItem.Count() > 0)
                            {
                                var ff = filteriItem.First().Fields.Cast<Microsoft.TeamFoundation.WorkItemTracking.Client.Field>().Where(f => f.ReferenceName == information[2]);
                                if (ff.Count() > 0)
                                {
                                    if (Convert.ToString(ff.First().Value).CompareTo(item.Range.Text) != 0)
                                    {
                                        WI trouve = new WI { Champ = ff.First(), Work = filteriItem.First(), NewValue = item.Range.Text, ChangeInTFS = true };
                                        Globals.ThisDocument.taskInformation.Information(trouve);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads one work item by id and binds its fields to the repeater: label1 shows the field
        /// name and keeps the work item id in its Tag, and label2 shows the value and keeps the
        /// reference name in its Tag.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            TFS tfs = new TFS();
            // A box that is empty or not numeric finds no work item.
            int id;
            wi = int.TryParse(txtID.Text, out id) ? tfs.GetWorkitemByID(id) : null;
            if (wi != null)
            {
                List<Microsoft.TeamFoundation.WorkItemTracking.Client.Field> fields = wi.Fields.Cast<Microsoft.TeamFoundation.WorkItemTracking.Client.Field>().ToList();

                var fieldsBindingSource = new BindingSource();
                fieldsBindingSource.DataSource = fields;
                // The bindings of an earlier search are replaced.
                label1.DataBindings.Clear();
                label2.DataBindings.Clear();
                Binding b1 = new Binding("Text", fieldsBindingSource, "Name");
                Binding b0 = new Binding("Tag", fieldsBindingSource, "WorkItem.Id");
                label1.DataBindings.Add(b1);
                label1.DataBindings.Add(b0);
                Binding b2 = new Binding("Text", fieldsBindingSource, "Value");
                Binding b3 = new Binding("Tag", fieldsBindingSource, "ReferenceName");
                label2.DataBindings.Add(b2);
                label2.DataBindings.Add(b3);
                dataRepeater.DataSource = fieldsBindingSource;
            }
        }

        /// <summary>
        /// The designer wires both labels of the repeater template to this handler, so a
        /// double-click on either one inserts the field of the current repeater item.
        /// </summary>
        private void label1_DoubleClick(object sender, EventArgs e)
        {
            string id = wi.Id.ToString();
            // Reads the reference name from label2's Tag, set by the binding in btnSearch_Click.
            // The id in the title is the searched work item's.
            string information = ((Control)dataRepeater.CurrentItem).Controls["label2"].Tag.ToString();
            string value = ((Control)dataRepeater.CurrentItem).Controls["label2"].Text;
            AddContents.AddContentText(Microsoft.Office.Interop.Word.WdContentControlType.wdContentControlRichText, Globals.ThisDocument.IdentifiantContent + "|" + id + "|" + information,
                value);
            AddContents.AddInformation(wi, information);
        }

        /// <summary>
        /// Handles double-clicks on the item background outside the labels, with the same steps as
        /// label1_DoubleClick.
        /// </summary>
        private void dataRepeater_ItemTemplate_DoubleClick(object sender, EventArgs e)
        {
            string id = wi.Id.ToString();
            string information = ((Control)dataRepeater.CurrentItem).Controls["label2"].Tag.ToString();
            string value = ((Control)dataRepeater.CurrentItem).Controls["label2"].Text;
            AddContents.AddContentText(Microsoft.Office.Interop.Word.WdContentControlType.wdContentControlRichText, Globals.ThisDocument.IdentifiantContent + "|" + id + "|" + information,
                value);
            AddContents.AddInformation(wi, information);
        }

        /// <summary>
        /// Rebinds the tagged content controls inside the selection to the work item selected in
        /// the tree. Each keeps its field reference name but takes the new work item id and its
        /// value. For example, with work item 57 selected, "&lt;identifier&gt;|42|System.Title"
        /// becomes "&lt;identifier&gt;|57|System.Title" and shows item 57's title. If the selected
        /// item has no such field, the text is emptied and the title stays as it was.
        /// </summary>
        private void appliquerLeWorkitemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Globals.ThisDocument.Application.Selection.Range.ContentControls.Count == 0)
                MessageBox.Show("Aucune sélection dans le document, ne permet d'appliquer les informations du WI sélectionné");
            else
            {
                #region Selected WI
                WorkItem w = GetSelectedWI();
                if (w != null)
                {
                    #region Set Information

                    foreach (Microsoft.Office.Interop.Word.ContentControl item in Globals.ThisDocument.Application.Selection.Range.ContentControls)
                    {
                        if (!string.IsNullOrEmpty(item.Title))
                        {
                            string[] information = item.Title.Split('|');
                            if (information.Count() > 2)
                            {
                                if (information[0] == Globals.ThisDocument.IdentifiantContent)
                                {
                                    // Finds the item the control pointed to before, by its old id,
                                    // so that its information entry can be removed before the new
                                    // one is added; when that id is not in the loaded list,
                                    // nothing is removed.
                                    var theWI = Globals.ThisDocument.taskPanel.listWorkItem.Where(search => search.Id.ToString() == information[1]);

                                    if (w.Fields.Contains(information[2]))
                                    {
                                        item.Title = Globals.ThisDocument.IdentifiantContent + "|" + w.Id + "|" + information[2];
                                        item.Range.Text = w.Fields[information[2]].Value.ToString();
                                        if (theWI.Count() > 0)
                                        {
                                            AddContents.RemoveInformation(theWI.First(), information[2]);
                                        }
                                        AddContents.AddInformation(w, information[2]);
                                    }
                                    else item.Range.Text = string.Empty;
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion
            }
        }
        /// <summary>
        /// Walks up from the selected node to the nearest node tagged with a work item. Fields
        /// listed under Children have no work item node of their own, so they resolve to the
        /// top-level item they appear under. Returns null when nothing is selected or when no
        /// ancestor has such a tag, as for a type root.
        /// </summary>
        WorkItem GetSelectedWI()
        {
            if (trvWI.SelectedNode != null)
            {
                if (trvWI.SelectedNode.Tag is WorkItem)
                { return (WorkItem)trvWI.SelectedNode.Tag; }
                else
                {
                    TreeNode node = trvWI.SelectedNode.Parent;
                    while (node != null)
                    {
                        if (node.Tag is WorkItem)
                        { return (WorkItem)node.Tag; }
                        node = node.Parent;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// With no work item selected GetSelectedWI returns null; the exception that follows is
        /// caught and its message shown.
        /// </summary>
        private void ouvrirLeWorkitemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(GetSelectedWI().Uri.AbsoluteUri);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion
        /// <summary>
        /// Sets Enabled on direct children only; here the only direct child is tabControl1, and
        /// disabling it disables everything inside. Called with no argument, it enables the
        /// controls.
        /// </summary>
        internal void ActiveCompoment(bool active=true)
        {
            foreach (Control comp in this.Controls)
            {
                comp.Enabled = active;
            }
        }
         #endregion
    }
}
