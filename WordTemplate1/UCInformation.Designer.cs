namespace WordTemplate1
{
    using Microsoft.Office.Interop.Word;
    using Microsoft.TeamFoundation.Client;
    using Microsoft.TeamFoundation.WorkItemTracking.Client;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using WordTemplate1.Formulaire;
    using WordTemplate1.Methodes;
    using WordTemplate1.Objets;

    [ToolboxItem(false)]
    public class UCInformation : UserControl
    {
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuMAJWorkitem;
        private System.Windows.Forms.ToolStripMenuItem menuDetail;
        internal System.Windows.Forms.ListBox lstInformation;
        private System.Windows.Forms.ToolStripMenuItem menuMAJDocument;
        private System.Windows.Forms.ToolStripMenuItem actualiserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem annulerToolStripMenuItem;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.actualiserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.annulerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMAJDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMAJWorkitem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.lstInformation = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actualiserToolStripMenuItem,
            this.annulerToolStripMenuItem,
            this.menuMAJDocument,
            this.menuMAJWorkitem,
            this.menuDetail});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(194, 136);
            // 
            // actualiserToolStripMenuItem
            // 
            this.actualiserToolStripMenuItem.Name = "actualiserToolStripMenuItem";
            this.actualiserToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.actualiserToolStripMenuItem.Text = "Refresh";
            this.actualiserToolStripMenuItem.Click += new System.EventHandler(this.actualiserToolStripMenuItem_Click);
            // 
            // annulerToolStripMenuItem
            // 
            this.annulerToolStripMenuItem.Name = "annulerToolStripMenuItem";
            this.annulerToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.annulerToolStripMenuItem.Text = "Cancel";
            this.annulerToolStripMenuItem.Click += new System.EventHandler(this.annulerToolStripMenuItem_Click);
            // 
            // menuMAJDocument
            // 
            this.menuMAJDocument.Name = "menuMAJDocument";
            this.menuMAJDocument.Size = new System.Drawing.Size(193, 22);
            this.menuMAJDocument.Text = "Update the document ";
            this.menuMAJDocument.Click += new System.EventHandler(this.mettreÀJourLeDocumentToolStripMenuItem_Click);
            // 
            // menuMAJWorkitem
            // 
            this.menuMAJWorkitem.Name = "menuMAJWorkitem";
            this.menuMAJWorkitem.Size = new System.Drawing.Size(193, 22);
            this.menuMAJWorkitem.Text = "Update the WorkItem ";
            this.menuMAJWorkitem.Click += new System.EventHandler(this.MAJWorkitem_Click);
            // 
            // menuDetail
            // 
            this.menuDetail.Name = "menuDetail";
            this.menuDetail.Size = new System.Drawing.Size(193, 22);
            this.menuDetail.Text = "See the detail ";
            this.menuDetail.Click += new System.EventHandler(this.DetailChange_Click);
            // 
            // lstInformation
            // 
            this.lstInformation.ContextMenuStrip = this.contextMenuStrip1;
            this.lstInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstInformation.FormattingEnabled = true;
            this.lstInformation.Location = new System.Drawing.Point(0, 0);
            this.lstInformation.Name = "lstInformation";
            this.lstInformation.Size = new System.Drawing.Size(236, 211);
            this.lstInformation.TabIndex = 3;
            this.lstInformation.SelectedIndexChanged += new System.EventHandler(this.lstInformation_SelectedIndexChanged);
            // 
            // UCInformation
            // 
            this.Controls.Add(this.lstInformation);
            this.Name = "UCInformation";
            this.Size = new System.Drawing.Size(236, 211);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);


        }

        public void ActualiseInformation()
        {
            this.lstInformation.DataSource = Globals.ThisDocument.taskPanel.ListElement.Where(element => element.IsModify == true).ToList();
            this.lstInformation.DisplayMember = "Title";
        }

        public UCInformation()
        {
            this.InitializeComponent();
        }

        private void MAJWorkitem_Click(object sender, EventArgs e)
        {

            if (lstInformation.SelectedItem != null)
            {
                if (lstInformation.SelectedItem is Element)
                {
                    Element element = lstInformation.SelectedItem as Element;
                    if (element.Type == TypeElement.Field)
                    {
                        EField efield = element as EField;
                        try
                        {
                            efield.Save();
                        }
                        catch (Exception efie)
                        {
                            MessageBox.Show(efie.Message);
                        }
                        finally
                        {
                            if (efield.Workitem.IsOpen)
                            {
                                efield.Workitem.Close();
                            }
                            ActualiseInformation();
                        }
                    }
                }
            }
        }

        private void lstInformation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstInformation.Items.Count > 0)
            {

                if (lstInformation.SelectedItem != null)
                {
                    if (lstInformation.SelectedItem is Element)
                    {
                        this.menuDetail.Text = "See the detail";
                        this.menuMAJWorkitem.Text = "Update the WorkItem";
                        this.menuMAJDocument.Text = "Update the document";
                    }
                    else
                    {
                        this.menuDetail.Text = "Please select an item...";
                        this.menuMAJWorkitem.Text = "Please select an item...";
                        this.menuMAJDocument.Text = "Please select an item...";
                    }
                }

            }
            else
            {
                ActualiseInformation();
            }
        }

        private void DetailChange_Click(object sender, EventArgs e)
        {
            if (lstInformation.SelectedItem != null)
            {

                if (lstInformation.SelectedItem is EField)
                {
                    EField efield = lstInformation.SelectedItem as EField;
                    new DetailChange() { Changement = efield }.ShowDialog();

                }
            }
        }

        private void mettreÀJourLeDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstInformation.Items.Count > 0)
            {
                if (lstInformation.SelectedItem is EField)
                {
                    EField efield = lstInformation.SelectedItem as EField;
                    foreach (string cc in efield.ContentcontrolsId)
                    {
                        try
                        {
                            ContentControl content = Globals.ThisDocument.ContentControls.Cast<ContentControl>().Where(search => search.ID == cc).FirstOrDefault();

                            if (efield.ValueTFS != content.Range.Text)
                            {
                                content.Range.Text = efield.ValueTFS;
                                efield.IsModify = false;
                                ActualiseInformation();
                            }
                            else
                            {
                                efield.IsModify = false;
                                ActualiseInformation();
                            }
                        }
                        catch (Exception)
                        {

                            efield.IsModify = false;
                            ActualiseInformation();
                        }
                    }

                }
            }

        }

        private void actualiserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActualiseInformation();
        }

        private void annulerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lstInformation.Items.Count > 0)
            {
                Element element = lstInformation.SelectedItem as Element;
                if (element != null)
                {
                    element.IsModify = false;
                    ActualiseInformation();
                }
            }
        }
    }
}
