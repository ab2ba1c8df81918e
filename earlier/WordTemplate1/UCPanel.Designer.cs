using Microsoft.Office.Tools.Word;
namespace WordTemplate1
{
	partial class UCPanel : System.Windows.Forms.UserControl
	{
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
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
            this.dataRepeater = new Microsoft.VisualBasic.PowerPacks.DataRepeater();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtID = new System.Windows.Forms.MaskedTextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.trvListWiDoc = new System.Windows.Forms.TreeView();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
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
            ((System.Windows.Forms.Control)this.dataRepeater.ItemTemplate).SuspendLayout();
            ((System.Windows.Forms.Control)this.dataRepeater).SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnActualiser
            // 
            this.btnActualiser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnActualiser.Location = new System.Drawing.Point(202, 0);
            this.btnActualiser.Name = "btnActualiser";
            this.btnActualiser.Size = new System.Drawing.Size(54, 23);
            this.btnActualiser.TabIndex = 1;
            this.btnActualiser.Text = "Actualiser";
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
            this.trvWI.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.contextMenuStrip1.Size = new System.Drawing.Size(194, 48);
            // 
            // ouvrirLeWorkitemToolStripMenuItem
            // 
            this.ouvrirLeWorkitemToolStripMenuItem.Name = "ouvrirLeWorkitemToolStripMenuItem";
            this.ouvrirLeWorkitemToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.ouvrirLeWorkitemToolStripMenuItem.Text = "Ouvrir le Workitem";
            this.ouvrirLeWorkitemToolStripMenuItem.Click += new System.EventHandler(this.ouvrirLeWorkitemToolStripMenuItem_Click);
            // 
            // appliquerLeWorkitemToolStripMenuItem
            // 
            this.appliquerLeWorkitemToolStripMenuItem.Name = "appliquerLeWorkitemToolStripMenuItem";
            this.appliquerLeWorkitemToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.appliquerLeWorkitemToolStripMenuItem.Text = "Appliquer le Workitem";
            this.appliquerLeWorkitemToolStripMenuItem.ToolTipText = "Appliquer les information du Workitem à l\'élément sélectionné";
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
            this.tabPage1.Text = "Gestion des workitems";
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
            this.tabPage2.Controls.Add(this.dataRepeater);
            this.tabPage2.Controls.Add(this.btnSearch);
            this.tabPage2.Controls.Add(this.txtID);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(262, 440);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Chercher un WI";
            this.tabPage2.ToolTipText = "Search WI";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dataRepeater
            // 
            this.dataRepeater.Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)this.dataRepeater.ItemTemplate).Controls.Add(this.label2);
            ((System.Windows.Forms.Control)this.dataRepeater.ItemTemplate).Controls.Add(this.label1);
            ((System.Windows.Forms.Control)this.dataRepeater.ItemTemplate).Size = new System.Drawing.Size(254, 44);
            ((System.Windows.Forms.Control)this.dataRepeater.ItemTemplate).DoubleClick += new System.EventHandler(this.dataRepeater_ItemTemplate_DoubleClick);
            ((System.Windows.Forms.Control)this.dataRepeater).Location = new System.Drawing.Point(0, 43);
            ((System.Windows.Forms.Control)this.dataRepeater).Name = "dataRepeater";
            ((System.Windows.Forms.Control)this.dataRepeater).Size = new System.Drawing.Size(262, 397);
            ((System.Windows.Forms.Control)this.dataRepeater).TabIndex = 2;
            ((System.Windows.Forms.Control)this.dataRepeater).Text = "dataRepeater1";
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
            this.label2.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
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
            this.label1.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSearch.Location = new System.Drawing.Point(0, 20);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(262, 23);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Lancer la recherche";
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
            this.tabPage3.Controls.Add(this.trvListWiDoc);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(262, 440);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Contenu Document";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // trvListWiDoc
            // 
            this.trvListWiDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvListWiDoc.Location = new System.Drawing.Point(0, 0);
            this.trvListWiDoc.Name = "trvListWiDoc";
            this.trvListWiDoc.Size = new System.Drawing.Size(262, 440);
            this.trvListWiDoc.TabIndex = 0;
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
            ((System.Windows.Forms.Control)this.dataRepeater.ItemTemplate).ResumeLayout(false);
            ((System.Windows.Forms.Control)this.dataRepeater).ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal System.Windows.Forms.TreeView trvWI;
        private System.Windows.Forms.Button btnActualiser;
        private System.Windows.Forms.ComboBox cbxQueries;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel txtCountWI;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ouvrirLeWorkitemToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtDetail;
        internal System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TabPage tabPage2;
        private Microsoft.VisualBasic.PowerPacks.DataRepeater dataRepeater;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.MaskedTextBox txtID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem appliquerLeWorkitemToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPage3;
        internal System.Windows.Forms.TreeView trvListWiDoc;
        #endregion
    }
}
