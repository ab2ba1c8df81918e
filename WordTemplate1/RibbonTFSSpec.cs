/*
 * Reacts to the ribbon's buttons, mostly by handing work to the TFS helper, the task panel or
 * modal forms. The connect handler drives the main flow: TFS.ActualiserWI connects and loads work
 * items, GetWorkitemType fills the type combo, and once TFS.tfsTP is set the other controls are
 * enabled and the project and server names are shown. Handlers pass state through TFS's static
 * connection fields and the document property named Query.
 */
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Windows.Forms;
using System.Linq;

using System.Data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Tools;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Microsoft.Office.Interop.Word;
using WordTemplate1.Methodes;
using WordTemplate1.Objets;
using WordTemplate1.Formulaire;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
namespace WordTemplate1
{
    public partial class RibbonTFSSpec
    {

        private void RibbonTFSSpec_Load(object sender, RibbonUIEventArgs e)
        {

        }

        /// <summary>
        /// A new TFS object on each click is enough because the connection lives in TFS's static
        /// fields. ActualiserWI must set those fields before GetWorkitemType and the enabling block
        /// below read them.
        /// </summary>
        private void brnConexion_Click(object sender, RibbonControlEventArgs e)
        {
            TFS tfs = new TFS();

           Globals.ThisDocument.taskPanel.cbxQueries.Text = String.Empty;  

            //Si queryName existe on l'exécute
            if (Globals.ThisDocument.ReadDocumentProperty("Query") != null) {
                // Looks up the saved query name in the task panel's list as it was loaded before
                // this click; a name with no match falls back to ActualiserWI(false, null).
                QueryItem query = (from q in Globals.ThisDocument.taskPanel.ListeQuery
                                    where q.Name == Globals.ThisDocument.ReadDocumentProperty("Query")
                                    select q).FirstOrDefault();


                if (query != null) {
                    Globals.ThisDocument.taskPanel.cbxQueries.Text = Globals.ThisDocument.ReadDocumentProperty("Query");
                    tfs.ActualiserWI(false, query);
                }
                else tfs.ActualiserWI(false, null);
            }
            else
            {
                tfs.ActualiserWI(false, null);
            }

            //Type de worktiem
            List<WorkItemType> workItemTypes = tfs.GetWorkitemType();

            // Cleared before refilling so repeated connects do not duplicate entries; when
            // GetWorkitemType returns null the combo stays empty and no control is enabled.
            cbbTypeWorkitem.Items.Clear();

            if (workItemTypes != null)
            {
                foreach (var wType in workItemTypes)
                {
                    RibbonDropDownItem ribbonDropDownItem1 = Factory.CreateRibbonDropDownItem();
                    ribbonDropDownItem1.Label = wType.Name;
                    // The WorkItemType is kept in Tag so btnCreate_Click can pass it to
                    // TFS.CreateWI after matching the label.
                    ribbonDropDownItem1.Tag = wType;
                    ribbonDropDownItem1.SuperTip = wType.Description;
                    cbbTypeWorkitem.Items.Add(ribbonDropDownItem1);
                }


                // A non-null type list already means TFS.project was non-null, so the reads of
                // TFS.project.Name below have a value.
                if (TFS.tfsTP != null)
                {
                    var ribbon = ((RibbonTFSSpec)Globals.Ribbons.GetRibbon(typeof(RibbonTFSSpec)));

                    //Gestion de activation des boutons
                    ribbon.btnAddModele.Enabled = true;
                    ribbon.btnInsert.Enabled = true;
                    ribbon.btnPublish.Enabled = true;
                    ribbon.btnRefrech.Enabled = true;
                    cbbTypeWorkitem.Enabled = true;
                    ribbon.cbxSynchro.Enabled = true;
                    ribbon.btnCreate.Enabled = true;
                    ribbon.btnIteration.Enabled = true;

                    Globals.ThisDocument.taskPanel.ActiveCompoment(true);


                    //Information Activate
                    txtProjet.Text = TFS.project.Name;
                    txtServer.Text = TFS.tfsTP.Name;

                    txtProjet.ScreenTip = TFS.project.Name;
                    txtServer.ScreenTip = TFS.tfsTP.Name;

                }

            }


        }

        private void btnRefrech_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisDocument.taskPanel.Actualise();
        }

 
        private void btnAddModele_Click(object sender, RibbonControlEventArgs e)
        {
            using (frmModele frmmodele = new frmModele())
            {
                frmmodele.ShowDialog();
            }
        }

        private void btnPublish_Click(object sender, RibbonControlEventArgs e)
        {
            // Only modified Field elements are saved; the foreach casts each match to EField, so
            // such elements must be EField instances or the loop throws InvalidCastException.
            var elements = Globals.ThisDocument.taskPanel.ListElement.Where(search => search.IsModify && search.Type == TypeElement.Field);

            foreach (EField element in elements)
            {
                element.Save();
            }

            Globals.ThisDocument.taskInformation.ActualiseInformation();
        }

        private void btnInsert_Click(object sender, RibbonControlEventArgs e)
        {
            Contents.AddContentBlock();
        }

        private void btnCreate_Click(object sender, RibbonControlEventArgs e)
        {
            // Matches the combo's text against item labels; free text or an empty box matches
            // nothing and no work item is created, and with duplicate labels the first one is
            // used.
            var wi = from item in cbbTypeWorkitem.Items
                     where item.Label == cbbTypeWorkitem.Text
                     select item;

            if (wi.Count() > 0)
            {
                TFS tfs = new TFS();
                tfs.CreateWI(((WorkItemType)wi.First().Tag));
            }
        }

        private void btnIteration_Click(object sender, RibbonControlEventArgs e)
        {
            using (AreaPathIterationForm frm = new AreaPathIterationForm())
            {
                frm.ShowDialog();
            }

        }

        private void button1_Click(object sender, RibbonControlEventArgs e)
        {
            using (Form1 f = new Form1())
            {
                f.ShowDialog();
            }
        }


    }

}
