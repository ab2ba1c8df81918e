namespace WordTemplate1.Formulaire
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.TeamFoundation.WorkItemTracking.Client;

    /// <summary>
    /// Adds a file, with a comment, to Work as an attachment and saves the work item.
    /// </summary>
    public class AddElementInWork : Form
    {
        private Label label1;
        private TextBox txtFichier;
        private Button btnParcourir;
        private Label label2;
        private TextBox txtCommentaire;
        private Button btnOK;
        private Button btnAnnuler;
        private WorkItem _Work;

        public WorkItem Work
        {
            get { return _Work; }
            set { _Work = value; }
        }

        private IContainer components = null;

        public AddElementInWork()
        {
            this.InitializeComponent();
        }

        private void btnParcourir_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    this.txtFichier.Text = dialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Work.Open();
            this.Work.Attachments.Add(new Attachment(this.txtFichier.Text, this.txtCommentaire.Text));
            if (this.Work.IsValid())
                this.Work.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.txtFichier = new System.Windows.Forms.TextBox();
            this.btnParcourir = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCommentaire = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "File";
            // 
            // txtFichier
            // 
            this.txtFichier.Location = new System.Drawing.Point(80, 13);
            this.txtFichier.Name = "txtFichier";
            this.txtFichier.Size = new System.Drawing.Size(300, 20);
            this.txtFichier.TabIndex = 1;
            // 
            // btnParcourir
            // 
            this.btnParcourir.Location = new System.Drawing.Point(386, 11);
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.Size = new System.Drawing.Size(30, 23);
            this.btnParcourir.TabIndex = 2;
            this.btnParcourir.Text = "...";
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Comment";
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(80, 39);
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(336, 20);
            this.txtCommentaire.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(341, 70);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 6;
            this.btnAnnuler.Text = "Cancel";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // AddElementInWork
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(428, 104);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtCommentaire);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnParcourir);
            this.Controls.Add(this.txtFichier);
            this.Controls.Add(this.label1);
            this.Name = "AddElementInWork";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adding an attachment";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
