namespace WordTemplate1.Formulaire
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.TeamFoundation.WorkItemTracking.Client;

    /// <summary>
    /// Shows a work item's fields; when editable, the fields the server lets change can be edited
    /// and the item is saved to the server if it is valid. A new item gets its ID from the server.
    /// </summary>
    public class CreateWorkitem : Form
    {
        private Label lblTitre;
        private DataGridView dgvFields;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colValue;
        private Button btnSave;
        private Button btnFermer;
        private WorkItem _Work;
        private bool _Editable;

        private IContainer components = null;

        public CreateWorkitem(WorkItem work, bool editable)
        {
            this._Work = work;
            this._Editable = editable;
            this.InitializeComponent();
        }

        private void CreateWorkitem_Load(object sender, EventArgs e)
        {
            this.lblTitre.Text = this._Work.Id == 0 ? "New " + this._Work.Type.Name : this._Work.Type.Name + " " + this._Work.Id + " : " + this._Work.Title;
            foreach (Field field in this._Work.Fields)
            {
                int index = this.dgvFields.Rows.Add(field.Name, field.Value == null ? string.Empty : field.Value.ToString());
                this.dgvFields.Rows[index].Tag = field;
                this.dgvFields.Rows[index].Cells[1].ReadOnly = !this._Editable || !field.IsEditable;
            }
            this.btnSave.Enabled = this._Editable;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.dgvFields.EndEdit();
            this._Work.Open();
            foreach (DataGridViewRow row in this.dgvFields.Rows)
            {
                Field field = (Field)row.Tag;
                string value = row.Cells[1].Value == null ? string.Empty : row.Cells[1].Value.ToString();
                string old = field.Value == null ? string.Empty : field.Value.ToString();
                if (field.IsEditable && value != old)
                    field.Value = value;
            }
            if (this._Work.IsValid())
            {
                this._Work.Save();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("The WorkItem is not valid: fill in its title.");
            }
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
            this.lblTitre = new System.Windows.Forms.Label();
            this.dgvFields = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnFermer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFields)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Location = new System.Drawing.Point(8, 9);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(27, 13);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "Title";
            // 
            // dgvFields
            // 
            this.dgvFields.AllowUserToAddRows = false;
            this.dgvFields.AllowUserToDeleteRows = false;
            this.dgvFields.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colValue});
            this.dgvFields.Location = new System.Drawing.Point(11, 30);
            this.dgvFields.Name = "dgvFields";
            this.dgvFields.RowHeadersVisible = false;
            this.dgvFields.Size = new System.Drawing.Size(490, 300);
            this.dgvFields.TabIndex = 1;
            // 
            // colName
            // 
            this.colName.HeaderText = "Field";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colValue
            // 
            this.colValue.FillWeight = 200F;
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(345, 340);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnFermer
            // 
            this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFermer.Location = new System.Drawing.Point(426, 340);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(75, 23);
            this.btnFermer.TabIndex = 3;
            this.btnFermer.Text = "Close";
            this.btnFermer.UseVisualStyleBackColor = true;
            // 
            // CreateWorkitem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnFermer;
            this.ClientSize = new System.Drawing.Size(513, 372);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvFields);
            this.Controls.Add(this.lblTitre);
            this.Name = "CreateWorkitem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WorkItem";
            this.Load += new System.EventHandler(this.CreateWorkitem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFields)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
