/*
 * Ribbon tab that links the Word document to a TFS team project. The connect button runs
 * TFS.ActualiserWI, fills the work item type combo box and, once a collection is set, enables the
 * other controls and shows the server and project names. Picking a type opens a creation form,
 * Refresh reloads the task panel, and Publish writes text from tagged content controls back into
 * work item fields. Each handler creates a fresh TFS object and relies on its static connection
 * fields, so the connect step must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Core;
using Microsoft.TeamFoundation.WorkItemTracking.Client; 



namespace WordTemplate1
{


    public partial class RibbonTFSSpec : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton brnConexion;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnConnexionMenu;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnPublish;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnRefrech;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAddModele;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnInsert;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group4;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox cbbTypeWorkitem;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox txtServer;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox txtProjet;

        public RibbonTFSSpec()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void RibbonTFSSpec_Load(object sender, RibbonUIEventArgs e)
        {
            
        }

        private void brnConexion_Click(object sender, RibbonControlEventArgs e)
        {
            TFS tfs = new TFS();
            
           
            tfs.ActualiserWI();
            
            List<WorkItemType> wist = tfs.GetWorkitemType();
            cbbTypeWorkitem.Items.Clear();
            // GetWorkitemType returns null when there is no connection or no project of that name;
            // the empty list then leaves the combo box cleared.
            foreach (var type in wist ?? new List<WorkItemType>())
            {
                RibbonDropDownItem drop = Factory.CreateRibbonDropDownItem();
                drop.Label = type.Name;
                drop.Tag = type;
                drop.SuperTip = type.Description;
                
                cbbTypeWorkitem.Items.Add(drop);
            }


            // tfsTP is static and is set by ActualiserWI only when a collection was read from the
            // document or chosen in the picker; a cancelled dialog leaves everything disabled.
            if (TFS.tfsTP != null)
            {
                RibbonTFSSpec r = (RibbonTFSSpec)Globals.Ribbons.GetRibbon(typeof(RibbonTFSSpec));
               
                r.btnAddModele.Enabled = true;
                r.btnInsert.Enabled = true;
                r.btnPublish.Enabled = true;
                r.btnRefrech.Enabled = true;
                cbbTypeWorkitem.Enabled = true;
                Globals.ThisDocument.taskPanel.ActiveCompoment(true);
                txtProjet.Text = TFS.project.Name;
                txtServer.Text = TFS.tfsTP.Name;
                txtProjet.ScreenTip = TFS.project.Name;
                txtServer.ScreenTip = TFS.tfsTP.Name;
                

              
            }
        }

        private void cbbTypeWorkitem_TextChanged(object sender, RibbonControlEventArgs e)
        {
            
            // Finds the drop-down item whose label equals the typed text; free text that matches
            // no type does nothing.
            var s = from RibbonDropDownItem t in cbbTypeWorkitem.Items where t.Label == cbbTypeWorkitem.Text select t;
            if (s.Count() > 0)
            {
                // A new instance still sees the static connection set by the connect button.
                TFS tfs = new TFS();
              
                tfs.CreateWI((WorkItemType)s.First().Tag);
            }
        }

       

        private void btnRefrech_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisDocument.taskPanel.Actualise();
        }

        private void btnAddModele_Click(object sender, RibbonControlEventArgs e)
        {
            using (frmModele frm = new frmModele())
            {
                frm.ShowDialog();
            }
        }

        private void btnPublish_Click(object sender, RibbonControlEventArgs e)
        {
            foreach (Microsoft.Office.Interop.Word.ContentControl c in Globals.ThisDocument.ContentControls)
            {
                // Tagged controls have titles of the form identifier|id|referenceName, for example
                // "X|42|System.Title" with X equal to IdentifiantContent, which targets field
                // System.Title of work item 42.
                if (!string.IsNullOrEmpty(c.Title))
                {
                    var info = c.Title.Split('|');
                    if (info.Count() > 2)
                    {
                        if (info[0] == Globals.ThisDocument.IdentifiantContent)
                        {
                            // Only work items already loaded in the task panel are searched;
                            // int.Parse throws FormatException if the second part is not a whole
                            // number.
                            var wi = from WorkItem w in Globals.ThisDocument.taskPanel.WorkItems where w.Id == int.Parse(info[1]) select w;
                            if (wi.Count() > 0)
                            {
                                var f = from Field ff in wi.First().Fields where ff.ReferenceName == info[2] select ff;
                                if (f.Count() > 0)
                                {
                                    // A field is written only if its text differs and it is
                                    // editable, and each such field saves its work item right
                                    // away, one save per control.
                                    if (Convert.ToString(f.First().Value) != c.Range.Text)
                                    {
                                        if (f.First().IsEditable)
                                        {
                                            wi.First().Open();
                                            f.First().Value = c.Range.Text;
                                            wi.First().Save();
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        private void btnInsert_Click(object sender, RibbonControlEventArgs e)
        {
            AddContents.AddContentBlock();
        }
      
    }
}
