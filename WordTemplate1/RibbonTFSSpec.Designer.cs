namespace WordTemplate1
{
    partial class RibbonTFSSpec : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        [System.Diagnostics.DebuggerNonUserCode()]
        public RibbonTFSSpec()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonTab tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.btnConnexionMenu = this.Factory.CreateRibbonButton();
            this.brnConexion = this.Factory.CreateRibbonButton();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.btnPublish = this.Factory.CreateRibbonButton();
            this.btnRefrech = this.Factory.CreateRibbonButton();
            this.group3 = this.Factory.CreateRibbonGroup();
            this.btnAddModele = this.Factory.CreateRibbonButton();
            this.btnInsert = this.Factory.CreateRibbonButton();
            this.group4 = this.Factory.CreateRibbonGroup();
            this.cbbTypeWorkitem = this.Factory.CreateRibbonComboBox();
            this.txtServer = this.Factory.CreateRibbonEditBox();
            this.txtProjet = this.Factory.CreateRibbonEditBox();
            this.cbxSynchro = this.Factory.CreateRibbonCheckBox();
            this.btnCreate = this.Factory.CreateRibbonButton();
            this.btnIteration = this.Factory.CreateRibbonButton();
            this.button1 = this.Factory.CreateRibbonButton();
            this.group5 = this.Factory.CreateRibbonGroup();
            tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.group2.SuspendLayout();
            this.group3.SuspendLayout();
            this.group4.SuspendLayout();
            this.group5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            tab1.Label = "TabAddIns";
            tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.btnConnexionMenu);
            this.group1.Items.Add(this.brnConexion);
            this.group1.Label = "Connexion";
            this.group1.Name = "group1";
            // 
            // btnConnexionMenu
            // 
            this.btnConnexionMenu.Label = "Connexion";
            this.btnConnexionMenu.Name = "btnConnexionMenu";
            this.btnConnexionMenu.ShowLabel = false;
            // 
            // brnConexion
            // 
            this.brnConexion.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.brnConexion.Label = "TFS";
            this.brnConexion.Name = "brnConexion";
            this.brnConexion.ShowImage = true;
            this.brnConexion.Image = global::WordTemplate1.Properties.Resources.Reload;
            this.brnConexion.ScreenTip = "Connexion TFS";
            this.brnConexion.SuperTip = "Se connecter à TFS";
            this.brnConexion.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.brnConexion_Click);
            // 
            // group2
            // 
            this.group2.Items.Add(this.btnPublish);
            this.group2.Items.Add(this.btnRefrech);
            this.group2.Label = "Synchroniser";
            this.group2.Name = "group2";
            // 
            // btnPublish
            // 
            this.btnPublish.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnPublish.Label = "Publier";
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.ShowImage = true;
            this.btnPublish.Image = global::WordTemplate1.Properties.Resources.Publish;
            this.btnPublish.ScreenTip = "Publié";
            this.btnPublish.SuperTip = "Publié les modifications sur le serveur";
            this.btnPublish.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnPublish_Click);
            // 
            // btnRefrech
            // 
            this.btnRefrech.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnRefrech.Label = "Rafraîchir";
            this.btnRefrech.Name = "btnRefrech";
            this.btnRefrech.ShowImage = true;
            this.btnRefrech.Image = global::WordTemplate1.Properties.Resources.Refresh;
            this.btnRefrech.ScreenTip = "Actualiser";
            this.btnRefrech.SuperTip = "Actualiser les informations depuis le serveur";
            this.btnRefrech.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnRefrech_Click);
            // 
            // group3
            // 
            this.group3.Items.Add(this.btnAddModele);
            this.group3.Items.Add(this.btnInsert);
            this.group3.Label = "Modèle";
            this.group3.Name = "group3";
            // 
            // btnAddModele
            // 
            this.btnAddModele.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAddModele.Label = "Modèle";
            this.btnAddModele.Name = "btnAddModele";
            this.btnAddModele.ShowImage = true;
            this.btnAddModele.Image = global::WordTemplate1.Properties.Resources.Add;
            this.btnAddModele.ScreenTip = "Nouveau modèle";
            this.btnAddModele.SuperTip = "Créer un nouveau modèle à partir un effectuer une recherche à partir du Workitem ID";
            this.btnAddModele.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAddModele_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnInsert.Label = "Insertion";
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.ShowImage = true;
            this.btnInsert.Image = global::WordTemplate1.Properties.Resources.Insert;
            this.btnInsert.ScreenTip = "Insérer une information";
            this.btnInsert.SuperTip = "Insérer une information de TFS dans le document";
            this.btnInsert.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnInsert_Click);
            // 
            // group4
            // 
            this.group4.Items.Add(this.cbbTypeWorkitem);
            this.group4.Items.Add(this.txtServer);
            this.group4.Items.Add(this.txtProjet);
            this.group4.Items.Add(this.cbxSynchro);
            this.group4.Items.Add(this.btnCreate);
            this.group4.Items.Add(this.btnIteration);
            this.group4.Label = "Documentation";
            this.group4.Name = "group4";
            // 
            // cbbTypeWorkitem
            // 
            this.cbbTypeWorkitem.Enabled = false;
            this.cbbTypeWorkitem.Label = "Type:";
            this.cbbTypeWorkitem.Name = "cbbTypeWorkitem";
            this.cbbTypeWorkitem.ScreenTip = "Espace de travail";
            this.cbbTypeWorkitem.SuperTip = "Recupere l\'ensemble des espaces de travail disponible (Scrum ou CMMI)";
            // 
            // txtServer
            // 
            this.txtServer.Enabled = false;
            this.txtServer.Label = "Serveur";
            this.txtServer.Name = "txtServer";
            this.txtServer.ScreenTip = "Nom du serveur TFS";
            this.txtServer.SuperTip = "Nom du serveur TFS auquelle vous êtes connecté";
            this.txtServer.Text = null;
            // 
            // txtProjet
            // 
            this.txtProjet.Enabled = false;
            this.txtProjet.Label = "Projet";
            this.txtProjet.Name = "txtProjet";
            this.txtProjet.ScreenTip = "Nom du projet TFS";
            this.txtProjet.SuperTip = "Nom du projet  Team Foundation serveur auquelle vous êtes connecté";
            this.txtProjet.Text = null;
            // 
            // cbxSynchro
            // 
            this.cbxSynchro.Enabled = false;
            this.cbxSynchro.Label = "Synchro Manuel";
            this.cbxSynchro.Name = "cbxSynchro";
            this.cbxSynchro.SuperTip = "Synchronisation manuel sur les documentations à partir des modèles";
            this.cbxSynchro.Visible = false;
            // 
            // btnCreate
            // 
            this.btnCreate.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnCreate.Label = "Nouveau";
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.ShowImage = true;
            this.btnCreate.Image = global::WordTemplate1.Properties.Resources.TFS;
            this.btnCreate.ScreenTip = "Creer Workitem";
            this.btnCreate.SuperTip = "Créer un nouveau workitem vierge";
            this.btnCreate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnCreate_Click);
            // 
            // btnIteration
            // 
            this.btnIteration.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnIteration.Label = "Plan de projet";
            this.btnIteration.Name = "btnIteration";
            this.btnIteration.ShowImage = true;
            this.btnIteration.Image = global::WordTemplate1.Properties.Resources.branches;
            this.btnIteration.ScreenTip = "Espace de trajet et itération";
            this.btnIteration.SuperTip = "Consulter et mettre à jour les propriétés des espaces de travail et des itérations." +
    "";
            this.btnIteration.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnIteration_Click);
            // 
            // button1
            // 
            this.button1.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.button1.Label = "Flux de travail";
            this.button1.Name = "button1";
            this.button1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button1_Click);
            // 
            // group5
            // 
            this.group5.Items.Add(this.button1);
            this.group5.Label = "Autre";
            this.group5.Name = "group5";
            // 
            // RibbonTFSSpec
            // 
            this.Name = "RibbonTFSSpec";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.RibbonTFSSpec_Load);
            tab1.Groups.Add(this.group1);
            tab1.Groups.Add(this.group2);
            tab1.Groups.Add(this.group3);
            tab1.Groups.Add(this.group4);
            tab1.Groups.Add(this.group5);
            tab1.ResumeLayout(false);
            tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.group3.ResumeLayout(false);
            this.group3.PerformLayout();
            this.group4.ResumeLayout(false);
            this.group4.PerformLayout();
            this.group5.ResumeLayout(false);
            this.group5.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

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
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox cbxSynchro;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnCreate;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnIteration;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group5;
    }

    partial class ThisRibbonCollection
    {
        internal RibbonTFSSpec RibbonTFSSpec
        {
            get { return this.GetRibbon<RibbonTFSSpec>(); }
        }
    }
}
