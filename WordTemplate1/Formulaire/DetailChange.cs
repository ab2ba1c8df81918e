/*
 * Shows the details of one changed field in a dialog: the work item's title and ID, the field
 * name, the value held in TFS and the value typed in the document. The caller must set Changement
 * before the form loads, because the Load handler reads it and its Workitem without a null check.
 * UCInformation does this with an object initializer and then calls ShowDialog.
 */
namespace WordTemplate1.Formulaire
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using WordTemplate1.Objets;

    public class DetailChange : Form
    {
        private TextBox txtTitre;
        private Label lblTitre;
        private Label label1;
        private TextBox txtChange;
        private Label label2;
        private TextBox txtID;
        private Label label3;
        private TextBox txtAncienValeur;
        private Label label4;
        private TextBox txtNouvelleValeur;
        private Button btnFermer;
        private EField _Changement;

        /// <summary>
        /// The EField whose values are displayed. Changing it after the form has loaded does not
        /// refresh the text boxes.
        /// </summary>
        public EField Changement
        {
            get { return _Changement; }
            set { _Changement = value; }
        }



        private IContainer components = null;

        public DetailChange()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Closing the form is the only action it offers, since the values are only displayed.
        /// </summary>
        private void btnFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs once, on first display. ValueTFS goes in the "Value in TFS" box and ValueDocument
        /// goes in the "Value in the document" box.
        /// </summary>
        private void DetailChange_Load(object sender, EventArgs e)
        {
            this.txtTitre.Text = this.Changement.Workitem.Title;
            this.txtChange.Text = this.Changement.Name;
            this.txtID.Text = this.Changement.Workitem.Id.ToString();
            this.txtAncienValeur.Text = this.Changement.ValueTFS;
            this.txtNouvelleValeur.Text = this.Changement.ValueDocument;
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
            this.txtTitre = new System.Windows.Forms.TextBox();
            this.lblTitre = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtChange = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAncienValeur = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNouvelleValeur = new System.Windows.Forms.TextBox();
            this.btnFermer = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtTitre
            // 
            this.txtTitre.Location = new System.Drawing.Point(90, 13);
            this.txtTitre.Name = "txtTitre";
            this.txtTitre.Size = new System.Drawing.Size(411, 20);
            this.txtTitre.TabIndex = 0;
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Location = new System.Drawing.Point(8, 16);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(27, 13);
            this.lblTitre.TabIndex = 1;
            this.lblTitre.Text = "Title";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Changed fields";
            // 
            // txtChange
            // 
            this.txtChange.Location = new System.Drawing.Point(90, 40);
            this.txtChange.Name = "txtChange";
            this.txtChange.Size = new System.Drawing.Size(163, 20);
            this.txtChange.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(260, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "ID Workitem";
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(338, 40);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(163, 20);
            this.txtID.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Value in TFS";
            // 
            // txtAncienValeur
            // 
            this.txtAncienValeur.Location = new System.Drawing.Point(138, 97);
            this.txtAncienValeur.Multiline = true;
            this.txtAncienValeur.Name = "txtAncienValeur";
            this.txtAncienValeur.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAncienValeur.Size = new System.Drawing.Size(363, 68);
            this.txtAncienValeur.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Value in the document ";
            // 
            // txtNouvelleValeur
            // 
            this.txtNouvelleValeur.Location = new System.Drawing.Point(138, 171);
            this.txtNouvelleValeur.Multiline = true;
            this.txtNouvelleValeur.Name = "txtNouvelleValeur";
            this.txtNouvelleValeur.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNouvelleValeur.Size = new System.Drawing.Size(363, 68);
            this.txtNouvelleValeur.TabIndex = 8;
            // 
            // btnFermer
            // 
            this.btnFermer.Location = new System.Drawing.Point(426, 245);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(75, 23);
            this.btnFermer.TabIndex = 14;
            this.btnFermer.Text = "Close";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // DetailChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 278);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNouvelleValeur);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAncienValeur);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtChange);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.txtTitre);
            this.Name = "DetailChange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detail of the change ";
            this.Load += new System.EventHandler(this.DetailChange_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
