/*
 * Connects the add-in to a Team Foundation Server collection, loads the chosen project's stored
 * queries and work items, and hands them to the task panel. The collection, project and picker are
 * static, so the short-lived TFS instances made per click share one connection, while query lists
 * and results belong to each instance. Without a saved TFS document property, ActualiserWI shows
 * the picker and records the collection URI and project name; otherwise it reconnects from them.
 * Then GetQuery and ExecuteQuery fill the panel. The other server calls need tfsTP and project
 * set, else return null or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using System.Windows.Forms;
using System.Collections;
using WordTemplate1.Formulaire;

namespace WordTemplate1
{
    //Simplification du GAP avec Team Foundation serveur
    public class TFS
    {

        internal static TfsTeamProjectCollection tfsTP = null;
        internal static ProjectInfo project = null;
        internal static  TeamProjectPicker dp;
        internal static String projectName = null;
        /// <summary>
        /// Filled by ExecuteQuery; a failed query leaves the earlier value, which is null on a
        /// fresh instance.
        /// </summary>
        internal  WorkItemCollection workItems = null;
        /// <summary>
        /// GetQuery appends here without clearing, so each call on the same instance adds the query
        /// tree again.
        /// </summary>
        internal List<QueryItem> choices = new List<QueryItem>(); //Requete 
        internal QueryItem Query = null;

        //Actualise toutes la collection des workitems
        public void ActualiserWI(bool actualise = false, QueryItem query= null)
        {
            // In the picker path this is the query that ExecuteQuery runs; in the reconnect path
            // it is only the fallback when the saved query name is not found.
            Query = query;

            //Si Actualise est TRUE
            if (actualise == true)
            {
                // Refresh path: it assumes an existing connection and leaves the document
                // properties alone. Without a connection, GetQuery and ExecuteQuery do nothing, so
                // the panel gets this instance's empty choices list and a null work item list.
                GetQuery();
                Globals.ThisDocument.taskPanel.ListeQuery = choices;
                ExecuteQuery(Query);
                Globals.ThisDocument.taskPanel.trvWI.Nodes.Clear();
                Globals.ThisDocument.taskPanel.ListWorkItem = workItems;
            }
            else
            {
                //Si Server TFS connexion n'a pas été effectué
                if (Globals.ThisDocument.ReadDocumentProperty("TFS") == null)
                {
                    // dp is static, so the picker from an earlier connect is disposed before it is
                    // replaced.
                    if (dp != null) dp.Dispose();
                    dp = new TeamProjectPicker();                                                                   //Connexion au serveur                                         
                    DialogResult result = dp.ShowDialog();   

                    // Any result other than OK leaves the connection and the document properties
                    // unchanged, so the next click shows the picker again.
                    if (result == DialogResult.OK)                                                             
                    {
                        if (dp.SelectedTeamProjectCollection != null)
                        {
                            try
                            {
                                tfsTP = dp.SelectedTeamProjectCollection;
                            }
                            catch (Exception e)
                            {
                                tfsTP = null;
                                MessageBox.Show(e.Message);
                            }

                            // The TFS property is written only when at least one project was
                            // picked, so choosing only a collection keeps the document on the
                            // picker path.
                            if (tfsTP != null)
                            {
                                //Si au moins un projet sélectionné
                                if (dp.SelectedProjects.Count() > 0)
                                {
                                    //Ajout d'un paramètre au document
                                    Globals.ThisDocument.AddProperties("TFS", dp.SelectedTeamProjectCollection.Uri.ToString(), true);

                                    // Only the first selected project is used.
                                    project = dp.SelectedProjects[0];
                                  
                                    // M.A.J projet
                                    Globals.ThisDocument.AddProperties("Project", project.Name, true);

                                    //Connexion au serveur
                                    Connexion();

                                    //Recupere les notes du serveur
                                    GetQuery();

                                    //Assigne la liste des notes à queryList
                                    Globals.ThisDocument.taskPanel.ListeQuery = choices;
                                
                                    //Execution des requetes
                                    ExecuteQuery(Query);

                                    //Supprime les éléments de la liste work item
                                    Globals.ThisDocument.taskPanel.trvWI.Nodes.Clear();

                                    //Initialise list WI
                                    Globals.ThisDocument.taskPanel.ListWorkItem = workItems;
                                }
                            }
                        }
                    }
                }
                else  //Sinon
                {
                    //Connexion TFS
                    try
                    {
                        // The saved project name must match a project on the server; if it does
                        // not, First throws, the message is shown and nothing is connected.
                        tfsTP = new TfsTeamProjectCollection(new Uri(Globals.ThisDocument.ReadDocumentProperty("TFS")));
                        // Reconnect path: the collection is rebuilt from the saved URI, and the
                        // saved project name is matched against the projects that the common
                        // structure service lists.
                        ICommonStructureService css = (ICommonStructureService)tfsTP.GetService(typeof(ICommonStructureService));
                        ProjectInfo[] pInfo = css.ListAllProjects();

                        //Récupere le nom du projet
                        var searchProject = from search in pInfo
                                            where search.Name == Globals.ThisDocument.ReadDocumentProperty("Project")
                                            select search;
                        project = searchProject.First();
                    }
                    catch(Exception e)
                    {
                        MessageBox.Show(e.Message);
                        // On any failure, project is cleared and the method returns before
                        // touching the task panel; tfsTP may still hold the collection built
                        // above.
                        project = null;
                        return;
                    }
                   

                    //Recupere les notes du serveur
                    GetQuery();

                    //Récupere et affiche les informations dans le champs
                    Globals.ThisDocument.taskPanel.ListeQuery = choices;
                    // Cleared so the box shows a query name only when that query is found in the
                    // reloaded list.
                    Globals.ThisDocument.taskPanel.cbxQueries.Text = String.Empty;
                   

                    //Execution des requetes
                    if (Globals.ThisDocument.ReadDocumentProperty("Query") != null) {
                        // The saved query takes precedence over the query argument; the argument
                        // runs only when no loaded query has the saved name.
                        QueryItem savedQuery = (from q in Globals.ThisDocument.taskPanel.ListeQuery where q.Name == Globals.ThisDocument.ReadDocumentProperty("Query") select q).FirstOrDefault();
                        if (savedQuery != null)
                        {
                            Globals.ThisDocument.taskPanel.cbxQueries.Text = Globals.ThisDocument.ReadDocumentProperty("Query");

                            ExecuteQuery(savedQuery);
                           
                        }
                        else ExecuteQuery(Query);
                    }
                    else
                    {
                        ExecuteQuery(Query);
                    }

                    //Supprime les éléments de la liste work item
                    Globals.ThisDocument.taskPanel.trvWI.Nodes.Clear();

                    //Initialise list WI
                    Globals.ThisDocument.taskPanel.ListWorkItem = workItems;
                }
            }
        }

        //Connexion au serveur TFS
        private void Connexion()
        {
            // Reads dp, so it works only after the picker has been shown; it copies the same
            // collection and first project that the caller already took from dp.
            if (dp.SelectedTeamProjectCollection != null)
            {
                tfsTP = dp.SelectedTeamProjectCollection;

                if (dp.SelectedProjects.Count() > 0)
                {
                    project = dp.SelectedProjects[0];
                }
            }
        }

        //Recupere les noeuds des notes
        private List<QueryItem> GetQuery()
        {
            // Returns null when not connected; otherwise it returns choices, even when the lookup
            // threw and only a message was shown.
            if (tfsTP != null && project != null)
            {
                WorkItemStore store = tfsTP.GetService<WorkItemStore>();

                try
                {
                    //Recupere le projet sélectionné
                    IEnumerable<Project> enueProject = from Project p in store.Projects
                                                       where p.QueryHierarchy.Count > 0
                                                       where project.Name == p.Name
                                                       select p;

                         // Recupere les requetes du projet sélectionné
                         if (enueProject.Count() > 0)
                         {
                             // Only a project with the current name and a non-empty query
                             // hierarchy qualifies; otherwise choices is left as it was.
                             RenderQueryMenu(enueProject.First().QueryHierarchy, ref choices);
                         }
                }
                
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }

                return choices;
            }
            return null;
        }

        /// <summary>
        /// Returns null when not connected, when no server project has the current name, or when
        /// the lookup throws.
        /// </summary>
        public List<WorkItemType> GetWorkitemType()
        {
            if (tfsTP != null && project != null)
            {
                WorkItemStore store = tfsTP.GetService<WorkItemStore>();

                try
                {
                    //Recupere le projet sélectionné
                    IEnumerable<Project> enueProject = from    Project p in store.Projects
                                                       where     project.Name == p.Name
                                                       select p;

                    // Recupere les workitemType
                    if (enueProject.Count() > 0)
                    {
                        // Cast turns the type collection into a typed list for the ribbon's combo.
                        return enueProject.First().WorkItemTypes.Cast<WorkItemType>().ToList();
                    }
                }

                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            return null;
        }

        //Créer un Workitem
        public void CreateWI(WorkItemType wt)
        {

            if (tfsTP != null && project != null)
            {
                WorkItemStore store = tfsTP.GetService<WorkItemStore>();
                // The work item is built in memory from the type and given to the modal
                // CreateWorkitem form.
                WorkItem workItem = new WorkItem(wt);

                using (CreateWorkitem form = new CreateWorkitem(workItem, true))
                {
                   form.ShowDialog();
                }
                
            }
        }

        /// <summary>
        /// Flattens the query tree depth-first: folders are searched and not added, and leaves are
        /// appended in order. For a root holding folder A with Q1 and Q2, then Q3, choices gains
        /// Q1, Q2, Q3.
        /// </summary>
        private void RenderQueryMenu(IEnumerable<QueryItem> queries, ref List<QueryItem> choices, int depth = 0)
        {
            foreach (var childQuery in queries)
            {
                //Si le childquery est un queryFolder (typeFolder) génerer un nouveau menu 
                if (childQuery is QueryFolder)
                {
                    RenderQueryMenu(childQuery as QueryFolder, ref choices, depth + 1);
                }
                else
                {
                    //Sinon on ajoute le query
                    choices.Add(childQuery);
                }
            }
        }

        //Execute les requetes
        public void ExecuteQuery(QueryItem query = null)
        {
            if (tfsTP != null && project != null)
            {
                WorkItemStore store = tfsTP.GetService<WorkItemStore>();
                // Fallback WIQL that returns every item of the project ordered by title; @project
                // is bound to project.Name through the dictionary below.
                string allWorkItemsQuery = "Select [System.ID] from WorkItem WHERE [System.TeamProject] = @project Order by [System.Title]";


                if (query != null)
                { 
                    try { 
                        // A stored query is cast to QueryDefinition to get its text, and @project
                        // in that text is bound to the current project name; a failed cast or
                        // query is caught and shown.
                        workItems = store.Query(((QueryDefinition)query).QueryText, new System.Collections.Generic.Dictionary<string, string> { { "project", project.Name } });

                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }

                else
                {
                    try
                    {
                        workItems = store.Query(allWorkItemsQuery, new System.Collections.Generic.Dictionary<string, string> { { "project", project.Name } }); // all items in the team project
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
            }
        }

        //Recupere un workitem en fonction de son ID
        public WorkItem GetWorkitemByID(int ID)
        {
            // Looks in the task panel's cached WorkItems first and asks the server only on a miss;
            // a server error shows a message and yields null, as does having no connection.
            WorkItem workitem = (from search in Globals.ThisDocument.taskPanel.WorkItems where search.Id == ID select search).FirstOrDefault();

            if (workitem != null)
            {
                return workitem;
            }

            else {
                if (tfsTP != null && project != null)
                {
                    WorkItemStore store = tfsTP.GetService<WorkItemStore>();
                    try
                    {
                        return store.GetWorkItem(ID);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    } 
                }
            }
            return null;
        }
    }

}
