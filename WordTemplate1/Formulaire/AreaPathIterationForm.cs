using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;

namespace WordTemplate1.Formulaire
{
    public partial class AreaPathIterationForm : Form
    {
        #region Champs
        // classe permettant d'accè au projet de la Team Foundational
        private TfsTeamProjectCollection server;
        // interface permettant de récupérer des informations depuis le server TFS
        private ICommonStructureService css;
        // nom du projet
        private string projectName = null;
        // node qui permet de savoir dans quel node à ajouter des nodes
        private TreeNode editingNode = null;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public AreaPathIterationForm()
        {
            // Permet d'initialiser les composants graphiques
            InitializeComponent();
            // récuperation du nom du team foudation project
            projectName = TFS.project.Name;
            // récupération du server TFS courant
            server = TFS.tfsTP;
            // affiche le nom du server dans le label correspondant
            lblTeamProjectCollection.Text = server.Name;
            // affiche le nom du team foundation project dans le label correspondant
            lblTeamProjectName.Text = projectName;

        }

        #endregion

        #region Form

        /// <summary>
        /// Charge les données des treeview
        /// </summary>
        /// <param name="sender">Le formulaire</param>
        /// <param name="e">Arguments</param>
        private void AreaPathIterationForm_Load(object sender, EventArgs e)
        {
            // récuperation des données qui concerne le system
            css = (ICommonStructureService)server.GetService(typeof(ICommonStructureService));
            // récuperation des informations correspondant au projet courant
            ProjectInfo info = css.GetProjectFromName(projectName);
            // récupération des nodes du projet courant
            NodeInfo[] ns = css.ListStructures(info.Uri);
            // récupération des arbres des Area Paths et Iterations du projet courant
            // XmlElement correspond à la structure de l'arbre des Area Path (chaque node est rangé suivant son node père)
            XmlElement areaTree = css.GetNodesXml(new string[] { ns[1].Uri }, true);
            // The code treats ns[1] as the area structure and ns[0] as the iteration structure.
            // Swapping them would load each tree into the wrong tab.
            XmlElement iterationTree = css.GetNodesXml(new string[] { ns[0].Uri }, true);
            // suppression des treeviews pour ne pas avoir de doubles
            tvArea.Nodes.Clear();
            // Clearing first prevents duplicate entries if the form loads again.
            tvIteration.Nodes.Clear();
            // ajout de la racine "Area" et "Iteration" commun à tous les projets de TFS
            TreeNode rootArea = tvArea.Nodes.Add("Area");
            // The root text is fixed, while the structure itself is identified by the URI stored
            // in Tag.
            TreeNode rootIteration = tvIteration.Nodes.Add("Iteration");
            // ajout de la valeur pour ces racines
            rootArea.Tag = ns[1].Uri;
            // The roots carry their structure URI so that nodes added directly under a root can be
            // created with a parent URI, and so that a node outdented to the top level gets a
            // valid MoveBranch target.
            rootIteration.Tag = ns[0].Uri;
            // l'arbre est déclaré sous la forme :
            // racine > projet > areas/iterations du projet
            // noeuds des areas et iterations
            XmlNode areaNodes = areaTree.ChildNodes[0];
            // The first child of the returned element is the project-level node. MakeList then
            // reads that node's first child as the container for its children.
            XmlNode iterationNodes = iterationTree.ChildNodes[0];
            // ajout des nodes dans leur treeview correspondant (area ou iteration)
            MakeList(rootArea, areaNodes, StructureType.Area);
            MakeList(rootIteration, iterationNodes, StructureType.Iteration);
            // permet l'affichage de tous les nodes
            tvArea.ExpandAll();
            // Expanding happens after both trees are filled, so that every level is expanded.
            tvIteration.ExpandAll();
        }

        /// <summary>
        /// Ajoute les autres nodes fils d'un node parent (dans notre cas les nodes Area ou Iteration)
        /// </summary>
        /// <param name="parentNode">node auquel on va ajouter des nodes fils</param>
        /// <param name="tree">arbre xml de tous les nodes</param>
        /// <param name="type">permet de savoir si on est dans un arbre d'area ou d'iteration</param>
        private void MakeList(TreeNode parentNode, XmlNode tree, StructureType type)
        {
            // si il y a des enfants
            if (tree.FirstChild != null)
            {
                // pour chaque fils
                for (int i = 0, n = tree.FirstChild.ChildNodes.Count; i < n; i++)
                {
                    // récupération du node fils
                    XmlNode node = tree.ChildNodes[0].ChildNodes[i];
                    // At every level the children sit inside the XML node's first child, which is
                    // why the recursion passes the node itself and not its children.
                    TreeNode currentNode = null;
                    // si c'est un node d'area
                    if (type == StructureType.Area) currentNode = parentNode.Nodes.Add(node.Attributes["Name"].Value);
                    // si c'est un node d'iteration
                    else currentNode = parentNode.Nodes.Add(node.Attributes["Name"].Value);
                    // ajout de la valeur du node
                    currentNode.Tag = node.Attributes["NodeID"].Value;
                    // ajout des autres nodes qui sont liés à ce node
                    if (node.ChildNodes != null && node.ChildNodes.Count > 0) MakeList(currentNode, node, type);
                }
            }
        }
        #endregion

        #region Iteration

        /// <summary>
        /// edécle le process pour ajouter un node dans un node parent dans l'arbre des Iterations
        /// </summary>
        /// <param name="sender">Add button</param>
        /// <param name="e">Arguments</param>
        private void btnAddIteration_Click(object sender, EventArgs e)
        {
            // ajoute un node qui va être en mode edition
            editingNode = (tvIteration.SelectedNode ?? tvIteration.Nodes[0]).Nodes.Add("Iteration N");
            // Selecting the new node refreshes the buttons through AfterSelect. BeginEdit works
            // because LabelEdit is enabled on the tree, and the node is saved only once
            // AfterLabelEdit runs.
            tvIteration.SelectedNode = editingNode;
            // permet l'edition du nouveau node
            editingNode.BeginEdit();
        }

        /// <summary>
        /// quand l'édition d'un node est terminée
        /// </summary>
        /// <param name="sender">TreeView</param>
        /// <param name="e">Arguments</param>
        private void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // fin de l'edition
            e.Node.EndEdit(false);
            // e.Label is null when the edit is cancelled or the text is left unchanged, so the
            // node keeps its current text.
            if (e.Label != null) e.Node.Text = e.Label;
            // si le node courant à déjà été ajouté dans TFS
            if (e.Node.Tag != null)
            {
                // A null label means nothing changed, so no rename is sent to the server.
                if (e.Label != null) css.RenameNode(e.Node.Tag.ToString(), e.Label);
            }
            // si le node courant n'a pas encore été ajouté dans TFS
            else
            {
                // The node has no Tag only when it was just added with the Add button, so it is
                // created on the server here under its parent's URI. This also happens when the
                // edit is cancelled: e.Label is then null and the node is created with its default
                // text, such as "Iteration N".
                string uri = css.CreateNode(e.Node.Text, e.Node.Parent.Tag.ToString());
                // Storing the returned URI makes the node count as saved, so a later F2 edit
                // renames it instead of creating it a second time.
                e.Node.Tag = uri;
            }
        }

        /// <summary>
        /// permet de supprimer le node selected dans l'arbre des iterations
        /// </summary>
        /// <param name="sender">Delete button</param>
        /// <param name="e">Arguments</param>
        private void btnDeleteIteration_Click(object sender, EventArgs e)
        {
            // The server branch is deleted before the node is removed from the tree, so a failed
            // call leaves the node in place. The node's children go with it.
            DeleteSelectedNode(tvIteration);
        }

        /// <summary>
        /// permet de mettre le node selected au dessus
        /// </summary>
        /// <param name="sender">Up button</param>
        /// <param name="e">Arguments</param>
        private void btnUpIteration_Click(object sender, EventArgs e)
        {
            // The index is taken before removal. For a node at index 2 the target is 1; after
            // removal the previous sibling is still at 1, so inserting at 1 puts the node just
            // before it. The server is told -1 first, so a failure leaves the tree unchanged.
            UpSelectedNode(tvIteration);
        }

        /// <summary>
        /// permet de mettre le node selected en dessous
        /// </summary>
        /// <param name="sender">Down button</param>
        /// <param name="e">Arguments</param>
        private void btnDownIteration_Click(object sender, EventArgs e)
        {
            // For a node at index 1 the target is 2; after removal the next sibling moves down to
            // 1, so inserting at 2 puts the node just after it. The server is told +1 first.
            DownSelectedNode(tvIteration);
        }

        /// <summary>
        /// permet de gérer l'activation et la desactivation des bouttons
        /// </summary>
        /// <param name="sender">TreeView</param>
        /// <param name="e">Arguments</param>
        private void tvIteration_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Setting SelectedNode from code raises AfterSelect with Unknown as the action, so the
            // buttons are refreshed after moves and adds as well as after user clicks.
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.Unknown)
            {
                // Roots have no parent, so they can never be moved or deleted. A node can move
                // down only when it has a next sibling.
                btnDownIteration.Enabled = e.Node != null && e.Node.Parent != null && e.Node.NextNode != null;
                btnUpIteration.Enabled = e.Node != null && e.Node.Parent != null && e.Node.PrevNode != null;
                btnDeleteIteration.Enabled = e.Node != null && e.Node.Parent != null;
                // Outdenting needs a grandparent, so direct children of the root cannot be
                // outdented.
                btnLeftIteration.Enabled = e.Node != null && e.Node.Parent != null && e.Node.Parent.Parent != null;
                // Indenting needs a previous sibling to become the new parent, which is the same
                // rule MoveRightSelectedNode checks.
                btnRightIteration.Enabled = e.Node != null && e.Node.Parent != null && e.Node.PrevNode != null;
            }
        }

        #endregion

        #region Area

        /// <summary>
        /// quand un node est selected
        /// </summary>
        /// <param name="sender">TreeView</param>
        /// <param name="e">Arguments</param>
        private void tvArea_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.Unknown)
            {
                // These rules match the iteration tree, and the checks in the move methods enforce
                // the same rules.
                btnDownArea.Enabled = e.Node != null && e.Node.Parent != null && e.Node.NextNode != null;
                btnUpArea.Enabled = e.Node != null && e.Node.Parent != null && e.Node.PrevNode != null;
                btnDeleteArea.Enabled = e.Node != null && e.Node.Parent != null;
                // Outdenting needs a grandparent, and indenting needs a previous sibling.
                btnLeftArea.Enabled = e.Node != null && e.Node.Parent != null && e.Node.Parent.Parent != null;
                btnRightArea.Enabled = e.Node != null && e.Node.Parent != null && e.Node.PrevNode != null;
            }
        }

        /// <summary>
        /// edécle le process pour ajouter un node dans un node parent dans l'arbre des Areas
        /// </summary>
        /// <param name="sender">Add button</param>
        /// <param name="e">Arguments</param>
        private void btnAddArea_Click(object sender, EventArgs e)
        {
            // ajoute un node qui va être en mode edition
            editingNode = (tvArea.SelectedNode ?? tvArea.Nodes[0]).Nodes.Add("Area N");
            // The new node has no Tag until its edit ends, which is how AfterLabelEdit knows to
            // create it instead of renaming it.
            tvArea.SelectedNode = editingNode;
            // permet l'edition du nouveau node
            editingNode.BeginEdit();
        }

        /// <summary>
        /// permet de supprimer le node selected dans l'arbre des Areas
        /// </summary>
        /// <param name="sender">Delete button</param>
        /// <param name="e">Arguments</param>
        private void btnDeleteArea_Click(object sender, EventArgs e)
        {
            DeleteSelectedNode(tvArea);
        }

        /// <summary>
        /// permet de mettre le node selected au dessus dans l'arbre des Areas
        /// </summary>
        /// <param name="sender">Up button</param>
        /// <param name="e">Arguments</param>
        private void btnUpArea_Click(object sender, EventArgs e)
        {
            UpSelectedNode(tvArea);
        }

        /// <summary>
        /// permet de mettre le node selected en dessous dans l'arbre des Areas
        /// </summary>
        /// <param name="sender">Down bouton</param>
        /// <param name="e">Arguments</param>
        private void btnDownArea_Click(object sender, EventArgs e)
        {
            DownSelectedNode(tvArea);
        }

        /// <summary>
        /// permet de mettre le node selectionner au niveau du node parent dans l'arbre des Areas
        /// </summary>
        /// <param name="sender">bouton Left</param>
        /// <param name="e">Arguments</param>
        private void btnLeftArea_Click(object sender, EventArgs e)
        {
            // The move is sent to the server before the tree is changed.
            MoveLeftSelectedNode(tvArea);
        }

        /// <summary>
        /// permet de mettre le node selectionner au niveau du node précédent dans l'arbre des Areas
        /// </summary>
        /// <param name="sender">bouton RightArea</param>
        /// <param name="e">Arguments</param>
        private void btnRightArea_Click(object sender, EventArgs e)
        {
            // The selected node becomes the last child of its previous sibling.
            MoveRightSelectedNode(tvArea);
        }

        /// <summary>
        /// permet de mettre le node selectionner au niveau du node parent dans l'arbre des Iterations
        /// </summary>
        /// <param name="sender">bouton Left</param>
        /// <param name="e">Arguments</param>
        private void btnLeftIteration_Click(object sender, EventArgs e)
        {
            // The node becomes the last child of its former grandparent.
            MoveLeftSelectedNode(tvIteration);
        }

        /// <summary>
        /// permet de mettre le node selectionner au niveau du node précédent dans l'arbre des Iterations
        /// </summary>
        /// <param name="sender">bouton Right</param>
        /// <param name="e">Arguments</param>
        private void btnRightIteration_Click(object sender, EventArgs e)
        {
            // The node becomes the last child of its previous sibling.
            MoveRightSelectedNode(tvIteration);
        }

        /// <summary>
        /// permet de passer le node selectionné en mode edition avec la touche F2 dans l'arbre des Iterations
        /// </summary>
        /// <param name="sender">TreeView</param>
        /// <param name="e">Arguments</param>
        private void tvIteration_KeyUp(object sender, KeyEventArgs e)
        {
            // F2 editing is limited to non-root nodes; the rename reaches the server through
            // AfterLabelEdit.
            // si F2 est appuyé et que le node selectionné n'est pas une racine
            if (e.KeyCode == Keys.F2 && tvIteration.SelectedNode != null && tvIteration.SelectedNode.Parent != null)
            {
                tvIteration.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// permet de passer le node selectionné en mode edition avec la touche F2 dans l'arbre des Areas
        /// </summary>
        /// <param name="sender">TreeView</param>
        /// <param name="e">Arguments</param>
        private void tvArea_KeyUp(object sender, KeyEventArgs e)
        {
            // Roots are excluded, so the fixed root labels are never renamed.
            // si F2 est appuyé et que le node selectionné n'est pas une racine
            if (e.KeyCode == Keys.F2 && tvArea.SelectedNode != null && tvArea.SelectedNode.Parent != null)
            {
                tvArea.SelectedNode.BeginEdit();
            }
        }

        #endregion

        #region MoveNode

        /// <summary>
        /// Permet de déplace le node selectionner au niveau du parent si il est possible de le faire
        /// </summary>
        /// <param name="treeview">TreeView</param>
        private void MoveLeftSelectedNode(TreeView treeview)
        {
            // In both move methods the server call comes before the tree change, so if MoveBranch
            // throws, the tree is left as it was. The new parent is taken from the node before it
            // is removed.
            TreeNode currentNode = treeview.SelectedNode;
            // si le node selection n'est pas null, a bien un node parent et qu'il pas parent du node parent (c'est une racine)
            if (currentNode != null && currentNode.Parent != null && currentNode.Parent.Parent != null)
            {
                // met à jour dans TFS le noeud
                css.MoveBranch(currentNode.Tag.ToString(), currentNode.Parent.Parent.Tag.ToString());
                // recupère le node parent de node parent
                TreeNode newParent = currentNode.Parent.Parent;
                // supprime le node sélectionner de son parent
                currentNode.Remove();
                // met le node sélectionner dans le node parent de son parent
                newParent.Nodes.Add(currentNode);
                // sélectionne le node
                treeview.SelectedNode = currentNode;
            }
        }

        /// <summary>
        /// Permet de déplace le node selectionner à la suite du node précédent si il est possible de le faire
        /// </summary>
        /// <param name="treeview">TreeView</param>
        private void MoveRightSelectedNode(TreeView treeview)
        {
            TreeNode currentNode = treeview.SelectedNode;
            // si le node selection n'est pas null, a bien un node parent et qu'il a un node qui a un index avant lui
            if (currentNode != null && currentNode.Parent != null && currentNode.PrevNode != null)
            {
                // met à jour dans TFS le noeud
                css.MoveBranch(currentNode.Tag.ToString(), currentNode.PrevNode.Tag.ToString());
                // The previous sibling is read before Remove, because once the node is detached
                // PrevNode no longer points to the sibling that becomes the new parent.
                TreeNode newParent = currentNode.PrevNode;
                // supprime le node sélectionner de son parent
                currentNode.Remove();
                // met le node sélectionner dans le node du node précédent
                newParent.Nodes.Add(currentNode);
                // sélectionne le node
                treeview.SelectedNode = currentNode;
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// Permet de déplacer le node premier node vers le haut si il est possible de le faire
        /// </summary>
        /// <param name="treeview">TreeView</param>
        private void UpSelectedNode(TreeView treeview)
        {
            // récupération du node selectionné
            TreeNode currentNode = treeview.SelectedNode;
            // si le node selection n'est pas null, a bien un node parent et qu'il n'est pas en première position
            if (currentNode != null && currentNode.Parent != null && currentNode.PrevNode != null)
            {
                // met à jour dans TFS le noeud
                css.ReorderNode(currentNode.Tag.ToString(), -1);
                // récupère le node parent du node selection
                TreeNode parentNode = currentNode.Parent;
                // garde en mémoire son index
                int index = currentNode.Index - 1;
                // supprime le node selection des fils de son parent
                parentNode.Nodes.Remove(currentNode);
                // ajoute le node selection dans les fils de son parent à sa nouvelle position
                parentNode.Nodes.Insert(index, currentNode);
                // selection du node
                treeview.SelectedNode = currentNode;
            }
        }

        /// <summary>
        /// Permet de déplacer le node premier node vers le bas si il est possible de le faire
        /// </summary>
        /// <param name="treeview">TreeView</param>
        private void DownSelectedNode(TreeView treeview)
        {
            // récupération du node selectionné
            TreeNode currentNode = treeview.SelectedNode;
            // si le node selection n'est pas null, a bien un node parent et qu'il n'est pas en dernière position
            if (currentNode != null && currentNode.Parent != null && currentNode.NextNode != null)
            {
                // met à jour dans TFS le noeud
                css.ReorderNode(currentNode.Tag.ToString(), 1);
                // récupère le node parent du node selection
                TreeNode parentNode = currentNode.Parent;
                // garde en mémoire son index
                int index = currentNode.Index + 1;
                // supprime le node selection des fils de son parent
                parentNode.Nodes.Remove(currentNode);
                // ajoute le node selection dans les fils de son parent à sa nouvelle position
                parentNode.Nodes.Insert(index, currentNode);
                // selection du node
                treeview.SelectedNode = currentNode;
            }
        }

        /// <summary>
        /// Permet de supprimer le node selection
        /// </summary>
        /// <param name="treeview">TreeView</param>
        private void DeleteSelectedNode(TreeView treeview)
        {
            // récupération du node selectionné
            TreeNode currentNode = treeview.SelectedNode;
            // si le node selection n'est pas null et a bien un node parent
            if (currentNode != null && currentNode.Parent != null)
            {
                String parentUri = "";

                // Roots get their structure URI as Tag on load, so the parent normally has a Tag.
                // If it has none, parentUri stays as the initial value.
                if (currentNode.Parent.Tag != null)
                {
                    parentUri = currentNode.Parent.Tag.ToString();
                }
                // met à jour dans TFS le noeud
                css.DeleteBranches(new string[] { currentNode.Tag.ToString() }, parentUri);
                // The parent is selected first: Mono leaves no node selected when the removed one is
                // the last shown, so the buttons would keep the deleted node's state.
                treeview.SelectedNode = currentNode.Parent;
                // supprime le node selection
                currentNode.Remove();
            }
        }

        /// <summary>
        /// permet de savoir si on traite le treeview des Iteration ou des Areas
        /// </summary>
        private enum StructureType
        {
            Iteration,
            Area
        }

        #endregion
    }

}
