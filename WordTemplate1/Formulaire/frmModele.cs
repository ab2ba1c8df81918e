namespace WordTemplate1.Formulaire
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Word = Microsoft.Office.Interop.Word;

    /// <summary>
    /// Saves the document's current selection as a Quick Part of the category CATEGORIE1 in the
    /// attached template, under the name given in the form.
    /// </summary>
    public class frmModele : Form
    {
        private Label lblNom;
        private TextBox txtNom;
        private Button btnOK;
        private Button btnAnnuler;

        private IContainer components = null;

        public frmModele()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            object missing = System.Type.Missing;
            Word.Template template = (Word.Template)Globals.ThisDocument.AttachedTemplate;
            template.BuildingBlockEntries.Add(this.txtNom.Text.Trim(), Word.WdBuildingBlockTypes.wdTypeQuickParts, Globals.ThisDocument.CATEGORIE1, Globals.ThisDocument.Application.Selection.Range, ref missing, Word.WdDocPartInsertOptions.wdInsertContent);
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
            this.lblNom = new System.Windows.Forms.Label();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblNom
            // 
            this.lblNom.AutoSize = true;
            this.lblNom.Location = new System.Drawing.Point(8, 16);
            this.lblNom.Name = "lblNom";
            this.lblNom.Size = new System.Drawing.Size(35, 13);
            this.lblNom.TabIndex = 0;
            this.lblNom.Text = "Name";
            // 
            // txtNom
            // 
            this.txtNom.Location = new System.Drawing.Point(60, 13);
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(250, 20);
            this.txtNom.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(154, 45);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(235, 45);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "Cancel";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // frmModele
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(322, 80);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtNom);
            this.Controls.Add(this.lblNom);
            this.Name = "frmModele";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New template";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
