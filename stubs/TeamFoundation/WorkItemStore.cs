// Stand-in for the Team Foundation Server client, namespace Microsoft.TeamFoundation.WorkItemTracking.Client:
// the real client needs a TFS server, which can't be had here. The work item store, its projects, work
// item types and stored queries, over the in-memory store (CollectionData.cs). Queries are evaluated on
// the store (Wiql.cs) and give fresh WorkItem objects holding the store's current data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using TeamFoundationStandIn;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    /// <summary>
    /// Imitates the client's WorkItemStore, projects, work item types and stored queries over the
    /// in-memory store. Each Query or GetWorkItem call runs under the store's lock and returns new
    /// WorkItem copies, so objects from earlier calls keep the older data.
    /// </summary>
    public class WorkItemStore
    {
        private readonly CollectionData data;
        private readonly ProjectCollection projects;

        internal WorkItemStore(CollectionData data)
        {
            this.data = data;
            List<Project> list = new List<Project>();
            foreach (ProjectData p in data.Projects) list.Add(new Project(this, p));
            projects = new ProjectCollection(list);
        }

        internal CollectionData Data
        {
            get { return data; }
        }

        public ProjectCollection Projects
        {
            get { return projects; }
        }

        // context: the values of the @parameters, keyed by name without '@' (for example "project").
        public WorkItemCollection Query(string wiql, IDictionary context)
        {
            lock (data.Sync)
            {
                List<WorkItem> items = new List<WorkItem>();
                foreach (ItemData item in Wiql.Run(data, wiql, context)) items.Add(new WorkItem(item));
                return new WorkItemCollection(items);
            }
        }

        public WorkItemCollection Query(string wiql)
        {
            return Query(wiql, null);
        }

        public WorkItem GetWorkItem(int id)
        {
            lock (data.Sync)
            {
                return new WorkItem(data.FindItem(id));
            }
        }
    }

    /// <summary>What the collections of this stand-in share: a list read by index and enumerated.</summary>
    public abstract class StandInCollection<T> : IEnumerable<T>
    {
        internal readonly List<T> list;

        internal StandInCollection(List<T> list)
        {
            this.list = list;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public T this[int index]
        {
            get { return list[index]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ProjectCollection : StandInCollection<Project>
    {
        internal ProjectCollection(List<Project> list) : base(list)
        {
        }

        public Project this[string projectName]
        {
            get
            {
                foreach (Project p in list)
                    if (string.Equals(p.Name, projectName, StringComparison.OrdinalIgnoreCase)) return p;
                throw new KeyNotFoundException("The team project " + projectName + " does not exist.");
            }
        }
    }

    public class Project
    {
        private readonly WorkItemStore store;
        private readonly ProjectData data;
        private readonly WorkItemTypeCollection types;
        private readonly QueryHierarchy queries;

        internal Project(WorkItemStore store, ProjectData data)
        {
            this.store = store;
            this.data = data;
            List<WorkItemType> list = new List<WorkItemType>();
            foreach (TypeData t in data.Types) list.Add(new WorkItemType(this, t));
            types = new WorkItemTypeCollection(list);
            queries = new QueryHierarchy(data.Name, data.Queries);
        }

        public string Name
        {
            get { return data.Name; }
        }

        public Uri Uri
        {
            get { return new Uri(data.Uri); }
        }

        public WorkItemStore Store
        {
            get { return store; }
        }

        public WorkItemTypeCollection WorkItemTypes
        {
            get { return types; }
        }

        public QueryHierarchy QueryHierarchy
        {
            get { return queries; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class WorkItemTypeCollection : StandInCollection<WorkItemType>
    {
        internal WorkItemTypeCollection(List<WorkItemType> list) : base(list)
        {
        }

        public WorkItemType this[string typeName]
        {
            get
            {
                foreach (WorkItemType t in list)
                    if (string.Equals(t.Name, typeName, StringComparison.OrdinalIgnoreCase)) return t;
                throw new KeyNotFoundException("The work item type " + typeName + " does not exist.");
            }
        }
    }

    public class WorkItemType
    {
        private readonly Project project;
        private readonly TypeData data;

        internal WorkItemType(Project project, TypeData data)
        {
            this.project = project;
            this.data = data;
            data.Facade = this;
        }

        internal TypeData Data
        {
            get { return data; }
        }

        public string Name
        {
            get { return data.Name; }
        }

        public string Description
        {
            get { return data.Description; }
        }

        public Project Project
        {
            get { return project; }
        }

        // The type definition: <WITD><WORKITEMTYPE name=".."><DESCRIPTION/><FIELDS/><WORKFLOW>..<TRANSITIONS>
        // <TRANSITION from="" to="initial state"/>..</TRANSITIONS></WORKFLOW><FORM/></WORKITEMTYPE></WITD>
        public XmlDocument Export(bool includeGlobalListsFlag)
        {
            // includeGlobalListsFlag is ignored, whereas the real Export adds the global lists the
            // type uses when the flag is true.
            XmlDocument doc = new XmlDocument();
            XmlElement witd = doc.CreateElement("WITD");
            witd.SetAttribute("application", "Work item type editor");
            witd.SetAttribute("version", "1.0");
            doc.AppendChild(witd);
            XmlElement type = doc.CreateElement("WORKITEMTYPE");
            type.SetAttribute("name", data.Name);
            witd.AppendChild(type);
            XmlElement description = doc.CreateElement("DESCRIPTION");
            description.InnerText = data.Description ?? "";
            type.AppendChild(description);
            foreach (XmlNode n in data.Definition.ChildNodes)
                if (n is XmlElement) type.AppendChild(doc.ImportNode(n, true));
            return doc;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public abstract class QueryItem
    {
        private readonly string name;

        internal QueryItem(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class QueryDefinition : QueryItem
    {
        private readonly string queryText;

        public QueryDefinition(string name, string queryText) : base(name)
        {
            this.queryText = queryText;
        }

        public string QueryText
        {
            get { return queryText; }
        }
    }

    public class QueryFolder : QueryItem, IEnumerable<QueryItem>
    {
        private readonly List<QueryItem> items = new List<QueryItem>();

        internal QueryFolder(string name, QueryData data) : base(name)
        {
            foreach (QueryData child in data.Children)
            {
                if (child.IsFolder) items.Add(new QueryFolder(child.Name, child));
                else items.Add(new QueryDefinition(child.Name, child.Text));
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IEnumerator<QueryItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class QueryHierarchy : QueryFolder
    {
        internal QueryHierarchy(string name, QueryData data) : base(name, data)
        {
        }
    }

    public class WorkItemCollection : StandInCollection<WorkItem>
    {
        internal WorkItemCollection(List<WorkItem> list) : base(list)
        {
        }
    }
}
