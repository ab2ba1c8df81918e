namespace WordTemplate1.Formulaire
{
    partial class AreaPathIterationForm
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaPathIterationForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tvArea = new System.Windows.Forms.TreeView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAddArea = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteArea = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUpArea = new System.Windows.Forms.ToolStripButton();
            this.btnDownArea = new System.Windows.Forms.ToolStripButton();
            this.btnLeftArea = new System.Windows.Forms.ToolStripButton();
            this.btnRightArea = new System.Windows.Forms.ToolStripButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tvIteration = new System.Windows.Forms.TreeView();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnAddIteration = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteIteration = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUpIteration = new System.Windows.Forms.ToolStripButton();
            this.btnDownIteration = new System.Windows.Forms.ToolStripButton();
            this.btnLeftIteration = new System.Windows.Forms.ToolStripButton();
            this.btnRightIteration = new System.Windows.Forms.ToolStripButton();
            this.lblTeamProjectCollection = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblTeamProjectName = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(13, 79);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(371, 302);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tvArea);
            this.tabPage1.Controls.Add(this.toolStrip1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(363, 276);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Area";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tvArea
            // 
            this.tvArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvArea.LabelEdit = true;
            this.tvArea.Location = new System.Drawing.Point(3, 28);
            this.tvArea.Name = "tvArea";
            this.tvArea.Size = new System.Drawing.Size(357, 245);
            this.tvArea.TabIndex = 3;
            this.tvArea.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeView_AfterLabelEdit);
            this.tvArea.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvArea_AfterSelect);
            this.tvArea.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvArea_KeyUp);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddArea,
            this.btnDeleteArea,
            this.toolStripSeparator1,
            this.btnUpArea,
            this.btnDownArea,
            this.btnLeftArea,
            this.btnRightArea});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(357, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAddArea
            // 
            this.btnAddArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddArea.Image = ((System.Drawing.Image)(resources.GetObject("btnAddArea.Image")));
            this.btnAddArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddArea.Name = "btnAddArea";
            this.btnAddArea.Size = new System.Drawing.Size(23, 22);
            this.btnAddArea.Text = "toolStripButton6";
            this.btnAddArea.Click += new System.EventHandler(this.btnAddArea_Click);
            // 
            // btnDeleteArea
            // 
            this.btnDeleteArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteArea.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteArea.Image")));
            this.btnDeleteArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteArea.Name = "btnDeleteArea";
            this.btnDeleteArea.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteArea.Text = "toolStripButton7";
            this.btnDeleteArea.Click += new System.EventHandler(this.btnDeleteArea_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUpArea
            // 
            this.btnUpArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUpArea.Image = ((System.Drawing.Image)(resources.GetObject("btnUpArea.Image")));
            this.btnUpArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpArea.Name = "btnUpArea";
            this.btnUpArea.Size = new System.Drawing.Size(23, 22);
            this.btnUpArea.Text = "toolStripButton8";
            this.btnUpArea.Click += new System.EventHandler(this.btnUpArea_Click);
            // 
            // btnDownArea
            // 
            this.btnDownArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDownArea.Image = ((System.Drawing.Image)(resources.GetObject("btnDownArea.Image")));
            this.btnDownArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownArea.Name = "btnDownArea";
            this.btnDownArea.Size = new System.Drawing.Size(23, 22);
            this.btnDownArea.Text = "toolStripButton9";
            this.btnDownArea.Click += new System.EventHandler(this.btnDownArea_Click);
            // 
            // btnLeftArea
            // 
            this.btnLeftArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLeftArea.Image = ((System.Drawing.Image)(resources.GetObject("btnLeftArea.Image")));
            this.btnLeftArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLeftArea.Name = "btnLeftArea";
            this.btnLeftArea.Size = new System.Drawing.Size(23, 22);
            this.btnLeftArea.Text = "toolStripButton10";
            this.btnLeftArea.Click += new System.EventHandler(this.btnLeftArea_Click);
            // 
            // btnRightArea
            // 
            this.btnRightArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRightArea.Image = ((System.Drawing.Image)(resources.GetObject("btnRightArea.Image")));
            this.btnRightArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRightArea.Name = "btnRightArea";
            this.btnRightArea.Size = new System.Drawing.Size(23, 22);
            this.btnRightArea.Text = "toolStripButton11";
            this.btnRightArea.Click += new System.EventHandler(this.btnRightArea_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tvIteration);
            this.tabPage2.Controls.Add(this.toolStrip2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(363, 276);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Iteration";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tvIteration
            // 
            this.tvIteration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvIteration.LabelEdit = true;
            this.tvIteration.Location = new System.Drawing.Point(3, 28);
            this.tvIteration.Name = "tvIteration";
            this.tvIteration.Size = new System.Drawing.Size(357, 245);
            this.tvIteration.TabIndex = 2;
            this.tvIteration.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeView_AfterLabelEdit);
            this.tvIteration.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvIteration_AfterSelect);
            this.tvIteration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvIteration_KeyUp);
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddIteration,
            this.btnDeleteIteration,
            this.toolStripSeparator2,
            this.btnUpIteration,
            this.btnDownIteration,
            this.btnLeftIteration,
            this.btnRightIteration});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(357, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btnAddIteration
            // 
            this.btnAddIteration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddIteration.Image = ((System.Drawing.Image)(resources.GetObject("btnAddIteration.Image")));
            this.btnAddIteration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddIteration.Name = "btnAddIteration";
            this.btnAddIteration.Size = new System.Drawing.Size(23, 22);
            this.btnAddIteration.Text = "toolStripButton6";
            this.btnAddIteration.Click += new System.EventHandler(this.btnAddIteration_Click);
            // 
            // btnDeleteIteration
            // 
            this.btnDeleteIteration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteIteration.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteIteration.Image")));
            this.btnDeleteIteration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteIteration.Name = "btnDeleteIteration";
            this.btnDeleteIteration.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteIteration.Text = "toolStripButton7";
            this.btnDeleteIteration.Click += new System.EventHandler(this.btnDeleteIteration_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUpIteration
            // 
            this.btnUpIteration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUpIteration.Image = ((System.Drawing.Image)(resources.GetObject("btnUpIteration.Image")));
            this.btnUpIteration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpIteration.Name = "btnUpIteration";
            this.btnUpIteration.Size = new System.Drawing.Size(23, 22);
            this.btnUpIteration.Text = "toolStripButton8";
            this.btnUpIteration.Click += new System.EventHandler(this.btnUpIteration_Click);
            // 
            // btnDownIteration
            // 
            this.btnDownIteration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDownIteration.Image = ((System.Drawing.Image)(resources.GetObject("btnDownIteration.Image")));
            this.btnDownIteration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownIteration.Name = "btnDownIteration";
            this.btnDownIteration.Size = new System.Drawing.Size(23, 22);
            this.btnDownIteration.Text = "toolStripButton9";
            this.btnDownIteration.Click += new System.EventHandler(this.btnDownIteration_Click);
            // 
            // btnLeftIteration
            // 
            this.btnLeftIteration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLeftIteration.Image = ((System.Drawing.Image)(resources.GetObject("btnLeftIteration.Image")));
            this.btnLeftIteration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLeftIteration.Name = "btnLeftIteration";
            this.btnLeftIteration.Size = new System.Drawing.Size(23, 22);
            this.btnLeftIteration.Text = "toolStripButton10";
            this.btnLeftIteration.Click += new System.EventHandler(this.btnLeftIteration_Click);
            // 
            // btnRightIteration
            // 
            this.btnRightIteration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRightIteration.Image = ((System.Drawing.Image)(resources.GetObject("btnRightIteration.Image")));
            this.btnRightIteration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRightIteration.Name = "btnRightIteration";
            this.btnRightIteration.Size = new System.Drawing.Size(23, 22);
            this.btnRightIteration.Text = "toolStripButton11";
            this.btnRightIteration.Click += new System.EventHandler(this.btnRightIteration_Click);
            // 
            // lblTeamProjectCollection
            // 
            this.lblTeamProjectCollection.AutoSize = true;
            this.lblTeamProjectCollection.Location = new System.Drawing.Point(151, 11);
            this.lblTeamProjectCollection.Name = "lblTeamProjectCollection";
            this.lblTeamProjectCollection.Size = new System.Drawing.Size(123, 13);
            this.lblTeamProjectCollection.TabIndex = 10;
            this.lblTeamProjectCollection.Text = "lblTeamProjectCollection";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Team Project :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Team Project Collection : ";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(309, 387);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // lblTeamProjectName
            // 
            this.lblTeamProjectName.AutoSize = true;
            this.lblTeamProjectName.Location = new System.Drawing.Point(151, 39);
            this.lblTeamProjectName.Name = "lblTeamProjectName";
            this.lblTeamProjectName.Size = new System.Drawing.Size(105, 13);
            this.lblTeamProjectName.TabIndex = 11;
            this.lblTeamProjectName.Text = "lblTeamProjectName";
            // 
            // AreaPathIterationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 420);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblTeamProjectCollection);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblTeamProjectName);
            this.Name = "AreaPathIterationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Area Path Iteration";
            this.Load += new System.EventHandler(this.AreaPathIterationForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TreeView tvArea;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAddArea;
        private System.Windows.Forms.ToolStripButton btnDeleteArea;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnUpArea;
        private System.Windows.Forms.ToolStripButton btnDownArea;
        private System.Windows.Forms.ToolStripButton btnLeftArea;
        private System.Windows.Forms.ToolStripButton btnRightArea;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TreeView tvIteration;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnAddIteration;
        private System.Windows.Forms.ToolStripButton btnDeleteIteration;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnUpIteration;
        private System.Windows.Forms.ToolStripButton btnDownIteration;
        private System.Windows.Forms.ToolStripButton btnLeftIteration;
        private System.Windows.Forms.ToolStripButton btnRightIteration;
        private System.Windows.Forms.Label lblTeamProjectCollection;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblTeamProjectName;
    }
}
