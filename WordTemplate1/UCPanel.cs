/*
 * Shows the work items of the current query as a tree in the document's actions pane and links
 * their fields to the document's content controls. TFS.ActualiserWI sets ListeQuery and then
 * ListWorkItem. The ListWorkItem setter clears the tree and listElement, groups the items by type
 * name, and calls ChargementData, which builds the nodes through AddWi and DetailWI.
 * ChargementData then binds each field element to the content controls whose title names it. The
 * context menus and the search tab find their work item through GetSelectedWI or GetWorkitemByID.
 * Actualise reloads the panel by running the whole chain again through a new TFS object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WordTemplate1.Objets;
using WordTemplate1.Formulaire;
using WordTemplate1.Methodes;
using Field = Microsoft.TeamFoundation.WorkItemTracking.Client.Field;

namespace WordTemplate1
{
    [System.ComponentModel.ToolboxItem(false)]
    public class UCPanel : UserControl
    {
        #region members
        /// <summary>
        /// Holds the field, picture and link elements built while the tree loads. The ListWorkItem
        /// setter clears it first, so it only ever describes the current query. DetailWI adds to it
        /// through Globals.ThisDocument.taskPanel, so the document's panel must be this instance.
        /// </summary>
        private List<Element> listElement = new List<Element>();
        public List<Element> ListElement
        {
            get { return listElement; }
            set { listElement = value; }
        }
        BackgroundWorker bgwWorkItem = new BackgroundWorker();
        Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem wi = null;
        List<WorkItem> listWorkItem = null;
        /// <summary>
        /// TFS.GetWorkitemByID searches this list before going to the server. It stays null until
        /// ListWorkItem is first set.
        /// </summary>
        public List<WorkItem> WorkItems { get { return listWorkItem; } }
        List<QueryItem> listeQuery = new List<QueryItem>();
        
        /// <summary>
        /// Distinct type names of the loaded items. The ListWorkItem setter fills it and
        /// ChargementData reads it, so ChargementData must not run before the setter.
        /// </summary>
        List<string> type;
        public WorkItem WorkItem;
        public List<QueryItem> ListeQuery
        {
            get { return listeQuery; }
            set
            {
                listeQuery = value;
                // The saved query name is read before the data source is bound. Once the list
                // exists, the combo text is set back to that name.
                string savedQuery = Globals.ThisDocument.ReadDocumentProperty("Query");
                // Binding a data source makes the combo select its first item and raise
                // SelectedIndexChanged, which rewrites the "Query" property. The name captured
                // above is what restores the saved choice.
                cbxQueries.DataSource = listeQuery;
                cbxQueries.DisplayMember = "Name";
                if (!string.IsNullOrEmpty(savedQuery))
                    cbxQueries.Text = savedQuery;
                
            }
        }
        #endregion
        #region Attribut

        /// <summary>
        /// Write-only. The value must not be null, because Cast is called on it straight away.
        /// </summary>
        public WorkItemCollection ListWorkItem
        {
            set
            {
                txtCountWI.Text = "Nb Workitem : 0 ";
                // Setting the collection resets the counter, rebuilds the item list, clears the
                // tree and the elements and reloads everything. The count is shown again only
                // after loading ends.
                listWorkItem = value.Cast<WorkItem>().ToList();
                trvWI.Nodes.Clear();
                listElement.Clear();
                // Each distinct type name gets one top-level node.
                type = (from t in listWorkItem select t.Type.Name).Distinct().ToList();
                // Loading runs synchronously here, so the count below always reflects a finished
                // load.
                ChargementData();
                txtCountWI.Text = "Nb Workitem : " + listWorkItem.Count;
            }
        }




        #endregion

        /// <summary>
        /// Builds one top-level node per type, then links the new field elements to existing
        /// content controls. This lets controls saved in the document pick up the reloaded values.
        /// </summary>
        private void ChargementData()
        {

            TreeNode treeType;
            foreach (var t in type)
            {
                treeType = new TreeNode(t);
                AddWi(t, treeType);
                SetAddTreeNode(treeType);
            }
            // Only field elements are matched against the document's content controls.
            var list = from search in listElement where search.Type==TypeElement.Field select search;
            // For example, a control titled "TFSContent|42|System.Title" is bound to every loaded
            // field element of work item 42 whose reference name is System.Title.
            foreach (ContentControl cc in Globals.ThisDocument.ContentControls)
            {
                var fields = list.Cast<EField>();
                if (fields.Count() > 0)
                {
                    var searchCC = fields.Where(
                            search => 
                        cc.Title == string.Format("{0}|{1}|{2}", Globals.ThisDocument.IdentifiantContent, search.Workitem.Id, search.ReferenceName));
                    
                    // A work item that is in the query and is also the target of a related link
                    // has its fields loaded twice. In that case each copy receives the same
                    // control.
                    foreach (EField e in searchCC) {
                        e.AddContentControl(cc);
                        // The comparison ignores case and surrounding whitespace, so only a real
                        // change in the text flags the field as modified. For example, " Done "
                        // and "DONE" count as equal.
                        if (cc.Range.Text.Trim().ToUpperInvariant().CompareTo(e.ValueTFS.Trim().ToUpperInvariant()) != 0)
                        {
                            e.Modify(cc);
                        }
                    }
                }

            }
            
        }
        /// <summary>
        /// Signature used by SetWaite to re-enter itself on the progress bar's thread.
        /// </summary>
        delegate void SetCallback(int value);
        private void trvWI_DoubleClick(object sender, EventArgs e)
        {

            if (trvWI.SelectedNode != null)
            {
                if (trvWI.SelectedNode.Tag != null)
                {
                    // A double-click inserts only fields and image attachments. Other nodes do
                    // nothing.
                    if (trvWI.SelectedNode.Tag is EField)
                    {
                        EField f = (EField)trvWI.SelectedNode.Tag;

                        if (f.Type == TypeElement.Field)
                        {

                            // Field nodes are inserted from the element itself. The element
                            // carries the work item id and reference name that make up the control
                            // title.
                            Contents.AddContentText(f);
                        }
                    }
                    else if (trvWI.SelectedNode.Tag is EAPicture)
                    {
                        EAPicture f = (EAPicture)trvWI.SelectedNode.Tag;
                        // An attachment is inserted only when its extension is an image type, and
                        // it is loaded from its server URI.
                        if (Images.IsImage(f.Attachement.Extension))
                        {

                            Globals.ThisDocument.AddImage(f.Attachement.Uri.AbsoluteUri);
                        }
                    }
                }
            }

        }    

        /// <summary>
        /// Adds one node per work item of type t. Each node gets three folder children in a fixed
        /// order (attachments, work item links, related links), followed by its field nodes. Each
        /// folder gets its own context menu: adding an attachment, adding a link, or removing a
        /// link on each link node.
        /// </summary>
        private void AddWi(string t, TreeNode treeType) 
        {
            var search = from w in listWorkItem where w.Type.Name == t select w;
            int percent = 1;
            int count = search.Count();
            int increment = 1;
           
            foreach (WorkItem work in search)
            {
                // Progress is computed per type, from the position in the loop. With 4 items it
                // reports 25, 50, 75 and 100. When count is 0 the loop body never runs, so there
                // is no division.
                percent = increment * 100 / count;
                increment++;
                SetWaite(percent);
                TreeNode treeWI = new TreeNode(work.Title);
                // The image indexes refer to imageList1: 6 is the attachment icon and 5 is the
                // link icon.
                TreeNode attach = new TreeNode("Attachement" , 6, 6);
                treeWI.Nodes.Add(attach);
                attach.ContextMenuStrip = cmsPJ;
                TreeNode refLinks = new TreeNode("WorkItemLinks", 5, 5);
                treeWI.Nodes.Add(refLinks);
                TreeNode links = new TreeNode("Links", 5, 5);
                links.ContextMenuStrip = cmsLink;
                treeWI.Nodes.Add(links);

                if (work.Attachments.Count > 0)
                {
                    foreach (Attachment at in work.Attachments)
                    {
                        // Only image attachments are added to the tree and to the element list.
                        if (Images.IsImage(at.Extension))
                        {

                            EAPicture ap = new EAPicture(at);
                            ap.Workitem = work;
                            // The element supplies its own tree node, so the node and the element
                            // stay paired.
                            attach.Nodes.Add(ap.Tree);
                            listElement.Add(ap);
                        }
                    }
                }
            if(work.WorkItemLinks.Count>0){
                foreach (WorkItemLink link in work.WorkItemLinks)
                {
                        TFS t2 = new TFS();
                        t2.GetWorkitemByID(link.TargetId);
                   
                }
            }
           
            if (work.Links.Count > 0)
            {
                foreach (Link link in work.Links)
                {
                    // TFS keeps its connection in static fields, so a new instance per link reuses
                    // the current server and project.
                    TFS t2 = new TFS();
                    // Only related links are shown. Each one loads the linked work item and lists
                    // that item's fields under the link node.
                    if (link.BaseType == BaseLinkType.RelatedLink)
                    {
                        // listWorkItem was already replaced by the setter, so links to items in
                        // the current query resolve from memory. Other links go to the server.
                        WorkItem relatedWorkItem = t2.GetWorkitemByID(((RelatedLink)link).RelatedWorkItemId);
                        
                        ELink elink = new ELink(link,relatedWorkItem);
                       
                        listElement.Add(elink);
                         TreeNode tree = elink.Tree;
                        tree.ContextMenuStrip = cmsRemoveLink;
                        links.Nodes.Add(tree);
                        // Fields of the linked item are listed under the link node. They are also
                        // added to listElement, so one work item's fields can appear there more
                        // than once.
                        DetailWI(relatedWorkItem, tree); 
                    }
                   
                }
            }
            
            
                
                

                        // Fields are added after the three folder nodes, so the folders always
                        // come first under an item.
                        DetailWI(work, treeWI);
                        // The Tag must be the work item, because GetSelectedWI walks up the tree
                        // to find it.
                        treeWI.Tag = work;
                        treeType.Nodes.Add(treeWI);
            }
            // The bar is reset to 0 after each type, so the next type starts from empty.
            SetWaite(0);
        }
        /// <summary>
        /// Values run from 0 to 100. This matches the bar's default range, since the designer sets
        /// no Maximum.
        /// </summary>
        private void SetWaite(int value)
        {
            // The tree can be built off the UI thread, so the update is sent back to the control's
            // own thread through Invoke.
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
        delegate void SetAddTN(TreeNode node);
        private void SetAddTreeNode(TreeNode node)
        {
            // Nodes must be added on the thread that owns the tree, so this call also goes through
            // Invoke when needed.
            if (trvWI.InvokeRequired)
            {
                SetAddTN d = new SetAddTN(SetAddTreeNode);
                trvWI.Invoke(d, new object[] { node });
            }
            else
            {
               
                trvWI.Nodes.Add(node);
                trvWI.Refresh();
            }
        }
        /// <summary>
        /// Builds one work item's field nodes, grouped under one category node per category. The
        /// table is new on each call, so grouping only applies within one work item.
        /// </summary>
        private static void DetailWI(WorkItem work, TreeNode tree)
        {
            // Maps a category name to its node, so that later fields of the same category join the
            // node made by the first one.
            Hashtable listCategorie = new Hashtable();
            foreach (Field f in work.Fields)
            {
                EField eField = new EField(f);
                
                // Every field is recorded in the document panel's element list, including fields
                // with a null value. Only fields with a value get a tree node.
                Globals.ThisDocument.taskPanel.listElement.Add(eField);
                if (f.Value != null)
                {
                    string categorie = WordTemplate1.Methodes.SchemaWI.GetCategorie(work, f);

                    // A field with no category hangs directly under the work item node.
                    if (string.IsNullOrEmpty(categorie))
                    {
                        tree.Nodes.Add(eField.Tree);
                    }

                    else if (categorie == Globals.ThisDocument.IdentifiantContent)
                    {
                        if (listCategorie.ContainsKey("Autre"))
                        {

                            TreeNode tn = listCategorie["Autre"] as TreeNode;
                            tn.Nodes.Add(eField.Tree);
                          
                        }
                        else if (!listCategorie.ContainsKey(categorie))
                        {


                            TreeNode treeCategorie = new TreeNode("Autre");
                            listCategorie.Add("Autre", treeCategorie);
                            treeCategorie.Nodes.Add(eField.Tree);
                            tree.Nodes.Add(treeCategorie);
                        }
                    }
                    else if (listCategorie.ContainsKey(categorie))
                    {
                        TreeNode ntTemp = listCategorie[categorie] as System.Windows.Forms.TreeNode;
                        ntTemp.Nodes.Add(eField.Tree);
                    }

                    else if (!listCategorie.ContainsKey(categorie))
                    {
                        

                        TreeNode treeCategorie = new TreeNode(categorie);
                        listCategorie.Add(categorie, treeCategorie);
                        treeCategorie.Nodes.Add(eField.Tree);
                        tree.Nodes.Add(treeCategorie);
                        
                    }
                }
            }
        }
        public UCPanel()
        {
            InitializeComponent();
            ActiveCompoment(false);
        }
      
        /// <summary>
        /// Shows the raw server value of a field node or the description of a work item node.
        /// Selecting any other node leaves the text as it was.
        /// </summary>
        private void trvWI_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (trvWI.SelectedNode != null)
            {
                if (trvWI.SelectedNode.Tag != null)
                {
                    if (trvWI.SelectedNode.Tag is EField)
                    {
                        EField f = (EField)trvWI.SelectedNode.Tag;
                        txtDetail.Text = f.ValueTFS;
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
        /// Also called by the context-menu actions after a save, so every change ends with a full
        /// reload of queries, tree and elements.
        /// </summary>
        internal void Actualise()
        {
            TFS t = new TFS();
            // An empty combo text refreshes with a null query. A name that is not in the list
            // triggers no refresh, but the content controls are still checked.
            if (string.IsNullOrEmpty(cbxQueries.Text))
            {
                t.ActualiserWI(true, null);
            }
            else
            {
                // If several queries share the typed name, the first one in the list is run.
                var queries = listeQuery.Where(q => q.Name == cbxQueries.Text);
                if (queries.Count() > 0)
                    t.ActualiserWI(true, queries.First());
            }
            foreach (ContentControl cc in Globals.ThisDocument.ContentControls)
            {
                if (MethodesExtention.GetElement(cc) != null)
                {
                    if (MethodesExtention.GetElement(cc) is EField)
                    {
                        EField e = MethodesExtention.GetElement(cc) as EField;
                        // This check ignores case but does not trim; Modify then makes the same
                        // check as at load time and skips read-only fields.
                        if (String.Compare(e.ValueTFS, cc.Range.Text, true) != 0)
                        {
                            e.Modify(cc);
                        }
                    }
                }
            
            }
            // The information pane is refreshed last, after the elements and controls have been
            // updated.
            Globals.ThisDocument.taskInformation.ActualiseInformation();
        }

        /// <summary>
        /// Fills the search tab with every field of one work item. Items already loaded come from
        /// memory, and others come from the server.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            TFS t = new TFS();
            
            listView1.Items.Clear();
            // A text that is not a number finds no work item.
            int id;
            wi = int.TryParse(txtID.Text, out id) ? t.GetWorkitemByID(id) : null;
            if (wi != null)
            {
                foreach (Field f in wi.Fields)
                {
                    // The column order here, name, value, reference name and id, is what
                    // listView1_DoubleClick reads back by index.
                    ListViewItem lv = new ListViewItem(f.Name);

                    lv.Tag = f;
                    if (f.Value != null)
                        lv.SubItems.Add(f.Value.ToString());
                    else
                        lv.SubItems.Add(string.Empty);
                    lv.SubItems.Add(f.ReferenceName);
                    // The id column repeats the searched item's id, so a double-click on any row
                    // knows which item it came from.
                    lv.SubItems.Add(f.WorkItem.Id.ToString());
                        listView1.Items.Add(lv);


                }
            }
        }

        #region ContextBar

        private void supprimerLaPJToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WorkItem work = GetSelectedWI();
            // The item is opened for editing before it is saved. Saving happens only if the item
            // is valid, and the panel is reloaded either way.
            work.Open();
            if (work.IsValid())
                work.Save();
            Globals.ThisDocument.taskPanel.Actualise();
        }
    
        #endregion
    
        /// <summary>
        /// Rewrites the selected content controls so that they show the work item chosen in the
        /// tree. A control keeps its reference name but takes the new item's id and value.
        /// </summary>
        private void appliquerLeWorkitemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // At least one content control must lie inside the current selection.
            if (Globals.ThisDocument.Application.Selection.Range.ContentControls.Count == 0)
            {
                MessageBox.Show("No selection in the document does apply the information selected WI");
                return;
            }
           
            WorkItem work = GetSelectedWI();
            if (work == null)
                return;
            foreach (ContentControl cc in Globals.ThisDocument.Application.Selection.Range.ContentControls)
            {
                if (!string.IsNullOrEmpty(cc.Title))
                {
                    // The title format is "identifier|id|referenceName", the same format written
                    // below. Titles with fewer than three parts are skipped.
                    string[] information = cc.Title.Split('|');
                    if (information.Count() > 2)
                    {
                        if (information[0] == Globals.ThisDocument.IdentifiantContent)
                        {
                            // Example: with the control "TFSContent|42|System.State" selected and
                            // item 57 chosen, the control is retitled "TFSContent|57|System.State"
                            // and shows item 57's loaded state value.
                            var searchEElement = from element in listElement
                                                 where element.Type == TypeElement.Field
                                                 select element as EField;
                            if (searchEElement != null)
                            {
                                // Recherche du champs dans la liste des information
                                var search = from field in searchEElement
                                             where field.Workitem.Id==work.Id
                                             select field;

                                if (search != null)
                                {
                                    var search2 = from field in search
                                                  where field.ReferenceName == information[2]
                                                  select field;

                                    // si le champs selectionné et le if 2 correspondent
                                    // on remplace les informations par celle de la dernière version de la bdd
                                    if (search2.Count() > 0)
                                    {
                                        // si modification du contenu est lock on le déverrouille
                                        bool lockContent = cc.LockContents;
                                        // A locked control rejects text changes, so the lock is
                                        // lifted for the write and then put back in its earlier
                                        // state.
                                        if (lockContent)
                                        {
                                            cc.LockContents = false;
                                        }

                                            // The title is rewritten with the selected work item's
                                            // id, so the control now points to that item.
                                            cc.Title = string.Format("{0}|{1}|{2}", Globals.ThisDocument.IdentifiantContent, work.Id, information[2]);
                                            cc.Range.Text = search2.First().ValueTFS;
                                            // The control is registered with the matching element,
                                            // so later exit and delete events reach that element.
                                            search2.First().AddContentControl(cc);

                                            // on remet le verrou lock de la modification du contenu
                                            cc.LockContents = lockContent;
                                    }
                                    else
                                    {
                                        bool lockContent = cc.LockContents;
                                        if (lockContent)
                                        {
                                            cc.LockContents = false;
                                        }
                                        // When the selected work item has no field with this
                                        // reference name, the control's text is emptied.
                                        cc.Range.Text = string.Empty;
                                        cc.LockContents = lockContent;
                                        
                                    }
                                }
                                else
                                {
                                    bool lockContent = cc.LockContents;
                                    if (lockContent)
                                    {
                                        cc.LockContents = false;
                                       
                                    }
                                    cc.Range.Text = string.Empty;
                                    cc.LockContents = lockContent;
                                    
                                }
                            }
                        }
                    }
                }
            }
        }
     
        /// <summary>
        /// A field listed under a link node has no ancestor tagged with the linked item. The walk
        /// therefore passes the link node and returns the work item that owns the link.
        /// </summary>
        internal Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem GetSelectedWI()
        {
            if (trvWI.SelectedNode != null)
            {
                if (trvWI.SelectedNode.Tag != null)
                {
                    var node = trvWI.SelectedNode;
                       // Walks up from the selected node until a node tagged with a work item is
                       // found.
                       for(;!(node.Tag is WorkItem);node=node.Parent)
                       {
                           
                       }
                       if (node.Tag is WorkItem)
                       {
                           return (WorkItem)node.Tag;
                       }
                       
                }
                else
                {
                    // Untagged nodes, such as the attachment, link and category folders, are
                    // resolved by checking ancestors. The direct parent is tried first.
                    if (trvWI.SelectedNode.Parent != null && trvWI.SelectedNode.Parent.Tag is WorkItem )
                    {
                        return (WorkItem)trvWI.SelectedNode.Parent.Tag;
                    }
                    TreeNode parent = trvWI.SelectedNode.Parent;
                    while (parent != null)
                    {
                        if (parent.Tag is WorkItem)
                        {
                            return (WorkItem)parent.Tag;
                        }
                        parent = parent.Parent;
                    }
                }
            }
            // Returns null when nothing is selected or no work item ancestor exists.
            return null;
        }

        /// <summary>
        /// Opens the same dialog that TFS.CreateWI uses, here on an existing item taken from the
        /// tree.
        /// </summary>
        private void ouvrirLeWorkitemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WorkItem work = GetSelectedWI();
            using (CreateWorkitem createWorkItem = new CreateWorkitem(work, true))
            {
                createWorkItem.ShowDialog();
            }
        }
        /// <summary>
        /// The argument is the Enabled value applied to every direct child control. The constructor
        /// passes false, so the panel starts disabled.
        /// </summary>
        internal void ActiveCompoment(bool active=true)
        {
            foreach (Control c in Controls)
            {
                c.Enabled = active;
            }
        }
        private void ajoutDunePièceJointeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WorkItem work = GetSelectedWI();
            using (AddElementInWork add = new AddElementInWork())
            {
                // The dialog receives the item through Work before it is shown. The panel is not
                // reloaded afterwards here.
                add.Work = work;
                add.ShowDialog();
            }

        }

        private void ajouterUnLienToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WorkItem work = GetSelectedWI();
            using (AddLink add = new AddLink())
            {
                add.Work = work;
                add.ShowDialog();
            }

        }

        /// <summary>
        /// Removes the related link whose node is selected from the work item that owns it.
        /// </summary>
        private void supprimerLeLienToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (trvWI.SelectedNode != null)
            {
                if (trvWI.SelectedNode.Tag != null)
                {
                    WorkItem work = GetSelectedWI();
                    if (work != null)
                    {
                        Link link = null;
                        foreach (Link l in work.Links)
                        {
                            // The selected node's Tag is compared with each related link's work item
                            // id; other links and tags match nothing. If several links match, the
                            // last one wins.
                            if (l is RelatedLink && Equals(((RelatedLink)l).RelatedWorkItemId, trvWI.SelectedNode.Tag))
                                link = l;
                        }

                        if (link != null)
                        {
                            // The work item is opened before the link is removed, then saved only
                            // if it is valid, and the panel is reloaded.
                            work.Open();

                            // The removal changes only the opened item in memory. The Save call on
                            // the next line is what commits it.
                            work.Links.Remove(link);
                            if (work.IsValid()) work.Save();
                            Globals.ThisDocument.taskPanel.Actualise();
                        }
                    }
                }
            }
           

            

        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // SelectedItems[0] assumes a row is selected. Subitem 2 holds the reference name and
            // subitem 3 holds the id, as written in btnSearch_Click.
            ListViewItem item = listView1.SelectedItems[0];
            string rn = item.SubItems[2].Text;
            int id = int.Parse(item.SubItems[3].Text);
            // An existing element for the same field and work item is reused, so the inserted
            // control stays tied to the loaded element. Otherwise a new element is built from the
            // Field stored in the row's Tag.
            EField field = listElement.Where(search2 => search2.Type == TypeElement.Field).Cast<EField>().Where(search => search.ReferenceName == rn && search.Workitem.Id == id).FirstOrDefault();
            if (field != null)
                Contents.AddContentText(field);
            else
                Contents.AddContentText(new EField( item.Tag as Field));
        }

        /// <summary>
        /// Choosing a query only records its name. Nothing runs until Refresh calls Actualise,
        /// which reads the combo text.
        /// </summary>
        private void cbxQueries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen query name is stored as the "Query" document property. ListeQuery reads
            // it back from there.
            Globals.ThisDocument.AddProperties("Query", cbxQueries.Text,true);

        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the first tab holds the query combo, the tree, the detail box and the progress
        /// bar. The second tab holds the ID search and its four-column list, and the third holds
        /// the document content list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPanel));
            this.btnActualiser = new System.Windows.Forms.Button();
            this.cbxQueries = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.txtCountWI = new System.Windows.Forms.ToolStripStatusLabel();
            this.trvWI = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ouvrirLeWorkitemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appliquerLeWorkitemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtDetail = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtID = new System.Windows.Forms.MaskedTextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lstDonneeInDocument = new System.Windows.Forms.ListBox();
            this.lblReadOnly = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ajoutDunePièceJointeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsPJ = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsLink = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ajouterUnLienToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsRemoveLink = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.supprimerLeLienToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.cmsPJ.SuspendLayout();
            this.cmsLink.SuspendLayout();
            this.cmsRemoveLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnActualiser
            // 
            this.btnActualiser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnActualiser.Location = new System.Drawing.Point(202, 0);
            this.btnActualiser.Name = "btnActualiser";
            this.btnActualiser.Size = new System.Drawing.Size(54, 23);
            this.btnActualiser.TabIndex = 1;
            this.btnActualiser.Text = "Refresh ";
            this.btnActualiser.UseVisualStyleBackColor = true;
            this.btnActualiser.Click += new System.EventHandler(this.btnActualiser_Click);
            // 
            // cbxQueries
            // 
            this.cbxQueries.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbxQueries.FormattingEnabled = true;
            this.cbxQueries.Location = new System.Drawing.Point(0, 0);
            this.cbxQueries.Name = "cbxQueries";
            this.cbxQueries.Size = new System.Drawing.Size(202, 21);
            this.cbxQueries.TabIndex = 0;
            this.cbxQueries.SelectedIndexChanged += new System.EventHandler(this.cbxQueries_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtCountWI});
            this.statusStrip1.Location = new System.Drawing.Point(0, 96);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(256, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // txtCountWI
            // 
            this.txtCountWI.Name = "txtCountWI";
            this.txtCountWI.Size = new System.Drawing.Size(84, 17);
            this.txtCountWI.Text = "Nb Workitem :";
            // 
            // trvWI
            // 
            this.trvWI.ContextMenuStrip = this.contextMenuStrip1;
            this.trvWI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trvWI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvWI.FullRowSelect = true;
            this.trvWI.ImageIndex = 0;
            this.trvWI.ImageList = this.imageList1;
            this.trvWI.Location = new System.Drawing.Point(0, 23);
            this.trvWI.Name = "trvWI";
            this.trvWI.SelectedImageIndex = 0;
            this.trvWI.Size = new System.Drawing.Size(256, 264);
            this.trvWI.TabIndex = 2;
            this.trvWI.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvWI_AfterSelect);
            this.trvWI.DoubleClick += new System.EventHandler(this.trvWI_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ouvrirLeWorkitemToolStripMenuItem,
            this.appliquerLeWorkitemToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(182, 48);
            // 
            // ouvrirLeWorkitemToolStripMenuItem
            // 
            this.ouvrirLeWorkitemToolStripMenuItem.Name = "ouvrirLeWorkitemToolStripMenuItem";
            this.ouvrirLeWorkitemToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.ouvrirLeWorkitemToolStripMenuItem.Text = "Open the WorkItem ";
            this.ouvrirLeWorkitemToolStripMenuItem.Click += new System.EventHandler(this.ouvrirLeWorkitemToolStripMenuItem_Click);
            // 
            // appliquerLeWorkitemToolStripMenuItem
            // 
            this.appliquerLeWorkitemToolStripMenuItem.Name = "appliquerLeWorkitemToolStripMenuItem";
            this.appliquerLeWorkitemToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.appliquerLeWorkitemToolStripMenuItem.Text = "Apply the WorkItem";
            this.appliquerLeWorkitemToolStripMenuItem.ToolTipText = "Apply the WorkItem information for the selected item ";
            this.appliquerLeWorkitemToolStripMenuItem.Click += new System.EventHandler(this.appliquerLeWorkitemToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Folder.png");
            this.imageList1.Images.SetKeyName(1, "Control.png");
            this.imageList1.Images.SetKeyName(2, "ControlModify.png");
            this.imageList1.Images.SetKeyName(3, "image.png");
            this.imageList1.Images.SetKeyName(4, "FolderModify.png");
            this.imageList1.Images.SetKeyName(5, "link.png");
            this.imageList1.Images.SetKeyName(6, "attachement.gif");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(270, 441);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(262, 415);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Management of the workitems";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.trvWI);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txtDetail);
            this.splitContainer1.Panel2.Controls.Add(this.progressBar);
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(256, 409);
            this.splitContainer1.SplitterDistance = 287;
            this.splitContainer1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnActualiser);
            this.panel1.Controls.Add(this.cbxQueries);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(256, 23);
            this.panel1.TabIndex = 0;
            // 
            // txtDetail
            // 
            this.txtDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDetail.Location = new System.Drawing.Point(0, 0);
            this.txtDetail.Multiline = true;
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetail.Size = new System.Drawing.Size(256, 73);
            this.txtDetail.TabIndex = 2;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 73);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(256, 23);
            this.progressBar.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listView1);
            this.tabPage2.Controls.Add(this.btnSearch);
            this.tabPage2.Controls.Add(this.txtID);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(262, 415);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Find a WI ";
            this.tabPage2.ToolTipText = "Search WI";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.AllowColumnReorder = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 43);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(262, 372);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Properties";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Values";
            this.columnHeader2.Width = 200;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "RefName";
            this.columnHeader3.Width = 110;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "ID";
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSearch.Location = new System.Drawing.Point(0, 20);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(262, 23);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Search ";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtID
            // 
            this.txtID.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtID.Location = new System.Drawing.Point(0, 0);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(262, 20);
            this.txtID.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lstDonneeInDocument);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(262, 415);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Document content";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lstDonneeInDocument
            // 
            this.lstDonneeInDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDonneeInDocument.FormattingEnabled = true;
            this.lstDonneeInDocument.Location = new System.Drawing.Point(0, 0);
            this.lstDonneeInDocument.Name = "lstDonneeInDocument";
            this.lstDonneeInDocument.Size = new System.Drawing.Size(262, 415);
            this.lstDonneeInDocument.TabIndex = 0;
            // 
            // lblReadOnly
            // 
            this.lblReadOnly.AutoSize = true;
            this.lblReadOnly.Location = new System.Drawing.Point(204, 30);
            this.lblReadOnly.Name = "lblReadOnly";
            this.lblReadOnly.Size = new System.Drawing.Size(35, 13);
            this.lblReadOnly.TabIndex = 2;
            this.lblReadOnly.Text = "label3";
            this.lblReadOnly.Visible = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(239, 30);
            this.label2.TabIndex = 1;
            this.label2.Text = "label2";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(239, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ajoutDunePièceJointeToolStripMenuItem
            // 
            this.ajoutDunePièceJointeToolStripMenuItem.Name = "ajoutDunePièceJointeToolStripMenuItem";
            this.ajoutDunePièceJointeToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ajoutDunePièceJointeToolStripMenuItem.Text = "Adding an attachment ";
            this.ajoutDunePièceJointeToolStripMenuItem.Click += new System.EventHandler(this.ajoutDunePièceJointeToolStripMenuItem_Click);
            // 
            // cmsPJ
            // 
            this.cmsPJ.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ajoutDunePièceJointeToolStripMenuItem});
            this.cmsPJ.Name = "cmsPJ";
            this.cmsPJ.Size = new System.Drawing.Size(197, 26);
            // 
            // cmsLink
            // 
            this.cmsLink.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ajouterUnLienToolStripMenuItem});
            this.cmsLink.Name = "cmsLink";
            this.cmsLink.Size = new System.Drawing.Size(131, 26);
            // 
            // ajouterUnLienToolStripMenuItem
            // 
            this.ajouterUnLienToolStripMenuItem.Name = "ajouterUnLienToolStripMenuItem";
            this.ajouterUnLienToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.ajouterUnLienToolStripMenuItem.Text = "Add a link ";
            this.ajouterUnLienToolStripMenuItem.Click += new System.EventHandler(this.ajouterUnLienToolStripMenuItem_Click);
            // 
            // cmsRemoveLink
            // 
            this.cmsRemoveLink.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.supprimerLeLienToolStripMenuItem});
            this.cmsRemoveLink.Name = "cmsRemoveLink";
            this.cmsRemoveLink.Size = new System.Drawing.Size(130, 26);
            // 
            // supprimerLeLienToolStripMenuItem
            // 
            this.supprimerLeLienToolStripMenuItem.Name = "supprimerLeLienToolStripMenuItem";
            this.supprimerLeLienToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.supprimerLeLienToolStripMenuItem.Text = "Delete link";
            this.supprimerLeLienToolStripMenuItem.Click += new System.EventHandler(this.supprimerLeLienToolStripMenuItem_Click);
            // 
            // UCPanel
            // 
            this.Controls.Add(this.tabControl1);
            this.Name = "UCPanel";
            this.Size = new System.Drawing.Size(270, 441);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.cmsPJ.ResumeLayout(false);
            this.cmsLink.ResumeLayout(false);
            this.cmsRemoveLink.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnActualiser;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel txtCountWI;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ouvrirLeWorkitemToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Internal so that TFS can clear the tree before it assigns a new collection.
        /// </summary>
        internal System.Windows.Forms.TreeView trvWI;
        private System.Windows.Forms.TextBox txtDetail;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.MaskedTextBox txtID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem appliquerLeWorkitemToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ToolStripMenuItem ajoutDunePièceJointeToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsPJ;
        private System.Windows.Forms.ContextMenuStrip cmsLink;
        private System.Windows.Forms.ToolStripMenuItem ajouterUnLienToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsRemoveLink;
        private System.Windows.Forms.ToolStripMenuItem supprimerLeLienToolStripMenuItem;
        private System.Windows.Forms.Label lblReadOnly;
        internal System.Windows.Forms.ListBox lstDonneeInDocument;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        /// <summary>
        /// Internal so that TFS can set or clear the query text when it reconnects from the saved
        /// properties.
        /// </summary>
        internal System.Windows.Forms.ComboBox cbxQueries;
        private System.Windows.Forms.ColumnHeader columnHeader4;
    }
}
