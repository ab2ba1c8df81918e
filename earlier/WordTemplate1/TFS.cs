/*
 * Connects to a TFS team project collection and loads work item data into the document's task
 * panel. The collection and project come from document properties when saved, or else from a
 * TeamProjectPicker dialog whose choice is then saved into those properties. Connection state
 * lives in static fields shared by every instance, while each instance holds its own query list
 * and query results. Loading always runs GetQuery, hands the flattened queries to the panel, runs
 * ExecuteQuery, clears the tree and then gives the panel the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.Office.Interop.Word;




namespace WordTemplate1
{
    public class TFS
    {
       /// <summary>
       /// Kept static so Connexion can read the selection made in ActualiserWI.
       /// </summary>
       internal static TeamProjectPicker dp ;        
        public TFS()
        {

            
        }
        /// <summary>
        /// With actualise true the current connection is reused and only queries and results are
        /// reloaded; otherwise the connection is first taken from the document or from the picker.
        /// </summary>
        public void ActualiserWI(bool actualise = false, QueryItem query = null)
        {
            Query = query;

            if (actualise)
            {
                GetQuery();
                Globals.ThisDocument.taskPanel.ListeQuery = choices;
                ExecuteQuery(Query);
                Globals.ThisDocument.taskPanel.trvWI.Nodes.Clear();
                Globals.ThisDocument.taskPanel.ListWorkItem = workItems;
            }
            else
            {
                
            if (Globals.ThisDocument.ReadDocumentProperty("TFS") ==null)
           {
               
               
                 dp = new TeamProjectPicker();

                DialogResult result = dp.ShowDialog();
              
                 if (result == DialogResult.OK)
                 {
                     if (dp.SelectedTeamProjectCollection != null)
                     {
                         

                         tfsTP = dp.SelectedTeamProjectCollection;
                         // Only the first selected project is used and saved, with its collection.
                         if (dp.SelectedProjects.Count()>0)
                         {
                             // Saving the collection URI and project name lets a later call skip
                             // the dialog and rebuild the connection through the else branch
                             // below.
                             Globals.ThisDocument.AddProperties("TFS",@dp.SelectedTeamProjectCollection.Uri.ToString(),true);
                             project = dp.SelectedProjects[0];
                             Globals.ThisDocument.AddProperties("Project", project.Name, true);
                             Connexion();

                             GetQuery();
                             Globals.ThisDocument.taskPanel.ListeQuery = choices;
                             ExecuteQuery(Query);
                             Globals.ThisDocument.taskPanel.trvWI.Nodes.Clear();
                             Globals.ThisDocument.taskPanel.ListWorkItem = workItems;
                         }
                     }
                 }
           }
           else
           {
               // Rebuilds the collection from the saved URI and looks up the saved project by
               // name; First throws InvalidOperationException if that project is no longer listed.
               tfsTP = new TfsTeamProjectCollection(new Uri(Globals.ThisDocument.ReadDocumentProperty("TFS")));
               ICommonStructureService css = (ICommonStructureService)tfsTP.GetService(typeof(ICommonStructureService));
               ProjectInfo[] projects = css.ListAllProjects();
                                 

               var p = projects.Where(pl => pl.Name == Globals.ThisDocument.ReadDocumentProperty("Project"));
               project = p.First();
               GetQuery();
               Globals.ThisDocument.taskPanel.ListeQuery = choices;
               ExecuteQuery(Query);
               Globals.ThisDocument.taskPanel.trvWI.Nodes.Clear();
               Globals.ThisDocument.taskPanel.ListWorkItem = workItems;
           }
        }


           

        }

        /// <summary>
        /// Static so that every TFS instance, including those made by ribbon handlers, sees the
        /// same connection.
        /// </summary>
        internal static TfsTeamProjectCollection tfsTP = null;
        internal static ProjectInfo project = null;
       



        /// <summary>
        /// Per-instance results, filled by ExecuteQuery and GetQuery.
        /// </summary>
        internal WorkItemCollection workItems = null;
        internal List<QueryItem> choices = new List<QueryItem>();
        internal QueryItem Query = null;
        internal static string projectName = null;


       private  void Connexion()
       {
           if (dp.SelectedTeamProjectCollection != null)
           {


               tfsTP = dp.SelectedTeamProjectCollection;
               if (dp.SelectedProjects.Count() > 0)
               {
                   project = dp.SelectedProjects[0];
                   
               }
           }


       }

       /// <summary>
       /// Appends to choices without clearing it and returns it, even when no project matched;
       /// returns null when not connected. Only projects with a non-empty query hierarchy are
       /// searched.
       /// </summary>
       private List<QueryItem> GetQuery()
       {
           
           if (tfsTP != null && project != null)
           {
               WorkItemStore workItemStore = tfsTP.GetService<WorkItemStore>();

               var pro = from Project p in workItemStore.Projects where p.QueryHierarchy.Count > 0 where project.Name == p.Name select p;

               if (pro.Count() > 0)
               {   RenderQueryMenu(pro.First().QueryHierarchy, ref choices, 0);
               }

              return choices;
           
           }
         else return null;
      
       }

       /// <summary>
       /// Returns every work item type of the connected project, or null when not connected or the
       /// project name is not found.
       /// </summary>
       public List<WorkItemType> GetWorkitemType()
       {

           if (tfsTP != null && project != null)
           {
               WorkItemStore workItemStore = tfsTP.GetService<WorkItemStore>();

               var pro = from Project p in workItemStore.Projects where project.Name == p.Name select p;
               if (pro.Count() > 0)
                   return pro.First().WorkItemTypes.Cast<WorkItemType>().ToList();
               else return null;

           }
           else return null;
          
       }


       /// <summary>
       /// Opens the creation form for a new work item of the given type, then refreshes the task
       /// panel whatever the form's result.
       /// </summary>
       public void CreateWI(WorkItemType wt)
       {

           if (tfsTP != null && project != null)
           {
               WorkItemStore workItemStore = tfsTP.GetService<WorkItemStore>();


               WorkItem wi = new WorkItem(wt);
               using (Formulaire.CreateWorkitem frm = new Formulaire.CreateWorkitem())
               {
                   frm.WorkItem = wi;
                   frm.ShowDialog();
               }
               Globals.ThisDocument.taskPanel.Actualise();
           }

       }

       /// <summary>
       /// Flattens the query tree depth-first: folders are walked recursively and every plain query
       /// is appended to choices in tree order.
       /// </summary>
       private void RenderQueryMenu(IEnumerable<QueryItem> queries, ref List<QueryItem> choices, int depth = 0)
       {
           foreach (QueryItem query in queries)
           {

               if (query is QueryFolder)
               {
                   RenderQueryMenu(query as QueryFolder, ref choices, depth + 1);
               }
               else
               {
                   choices.Add(query);
               }
           }
       }


       public void ExecuteQuery(QueryItem query = null)
       {
           if (tfsTP != null && project != null)
           {

               WorkItemStore workItemStore = tfsTP.GetService<WorkItemStore>();

               string query1 = "Select [System.ID] from WorkItem WHERE [System.TeamProject] = @project";
               if (query!=null)
               {
                   System.Collections.Hashtable queryParams = new System.Collections.Hashtable
                                        {
                                                { "project", project.Name }

                                        };


                   workItems = workItemStore.Query((query as QueryDefinition).QueryText, queryParams);
               }
               else
               {
                   workItems = workItemStore.Query(query1, new System.Collections.Hashtable { { "project", project.Name } });
               }
           }
       }

       /// <summary>
       /// Returns null when not connected, and also when GetWorkItem throws for any reason, such as
       /// an unknown ID.
       /// </summary>
       public WorkItem GetWorkitemByID(int ID)
       {
           if (tfsTP != null && project != null)
           {
               WorkItemStore workItemStore = tfsTP.GetService<WorkItemStore>();

               try
               {
                   return workItemStore.GetWorkItem(ID);
               }
               catch 
               {
                   return null;
                   
               }
              
           }
           else return null;
          
       }

    }
}
