// Stand-in for the Team Foundation Server client (Microsoft.TeamFoundation.*): the real client needs a
// TFS server, which can't be had here. This file is the in-memory store behind the stand-in types: one
// store per collection URI (a file: URI of an XML data file), loaded once per process. Saves change the
// store in memory only; the data file is never written.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace TeamFoundationStandIn
{
    internal class FieldDef
    {
        public string RefName;
        public string Name;
        public bool Editable;
    }

    internal class TypeData
    {
        public ProjectData Project;
        public string Name;
        public string Description;
        public List<FieldDef> Fields = new List<FieldDef>();
        public string FormXml;
        public XmlElement Definition;
        public string InitialState;
        public WorkItemType Facade;

        public FieldDef FindField(string name)
        {
            foreach (FieldDef f in Fields)
                if (string.Equals(f.RefName, name, StringComparison.OrdinalIgnoreCase)) return f;
            foreach (FieldDef f in Fields)
                if (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }
    }

    internal class AttachmentData
    {
        public string Path;
        public string Comment;
    }

    internal class ItemData
    {
        public int Id;
        public int Rev;
        public TypeData Type;
        public Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<AttachmentData> Attachments = new List<AttachmentData>();
        public List<int> Related = new List<int>();
        public List<int> Children = new List<int>();

        // The value of a field by reference name; the four system fields come from the item itself.
        public string GetValue(string refName)
        {
            if (string.Equals(refName, "System.Id", StringComparison.OrdinalIgnoreCase)) return Id.ToString();
            if (string.Equals(refName, "System.Rev", StringComparison.OrdinalIgnoreCase)) return Rev.ToString();
            if (string.Equals(refName, "System.WorkItemType", StringComparison.OrdinalIgnoreCase)) return Type.Name;
            if (string.Equals(refName, "System.TeamProject", StringComparison.OrdinalIgnoreCase)) return Type.Project.Name;
            string value;
            return Values.TryGetValue(refName, out value) ? value : null;
        }

        public static bool IsSystemField(string refName)
        {
            return string.Equals(refName, "System.Id", StringComparison.OrdinalIgnoreCase)
                || string.Equals(refName, "System.Rev", StringComparison.OrdinalIgnoreCase)
                || string.Equals(refName, "System.WorkItemType", StringComparison.OrdinalIgnoreCase)
                || string.Equals(refName, "System.TeamProject", StringComparison.OrdinalIgnoreCase);
        }
    }

    internal class NodeData
    {
        public const string AreaType = "ProjectModelHierarchy";
        public const string IterationType = "ProjectLifecycle";

        public string Uri;
        public string Name;
        public string StructureType;
        public ProjectData Project;
        public NodeData Parent;
        public List<NodeData> Children = new List<NodeData>();

        // The path work items carry in System.AreaPath / System.IterationPath: "Project\Node\Child".
        public string ItemPath
        {
            get { return Parent == null ? Project.Name : Parent.ItemPath + "\\" + Name; }
        }

        // The path the structure service shows: "\Project\Area\Node".
        public string CssPath
        {
            get { return Parent == null ? "\\" + Project.Name + "\\" + Name : Parent.CssPath + "\\" + Name; }
        }

        public string PathField
        {
            get { return StructureType == AreaType ? "System.AreaPath" : "System.IterationPath"; }
        }

        public bool IsInside(NodeData other)
        {
            for (NodeData n = this; n != null; n = n.Parent)
                if (n == other) return true;
            return false;
        }
    }

    internal class QueryData
    {
        public string Name;
        public string Text;
        public bool IsFolder;
        public List<QueryData> Children = new List<QueryData>();
    }

    internal class ProjectData
    {
        public CollectionData Collection;
        public string Name;
        public string Uri;
        public List<TypeData> Types = new List<TypeData>();
        public QueryData Queries = new QueryData { Name = "", IsFolder = true };
        public NodeData AreaRoot;
        public NodeData IterationRoot;
    }

    internal class CollectionData
    {
        public const string SettingKey = "TfsCollection";
        private static readonly Dictionary<string, CollectionData> loaded = new Dictionary<string, CollectionData>();

        public readonly object Sync = new object();
        public string Name;
        public string FilePath;
        public string BaseDirectory;
        public List<ProjectData> Projects = new List<ProjectData>();
        public SortedDictionary<int, ItemData> Items = new SortedDictionary<int, ItemData>();
        public Dictionary<string, NodeData> Nodes = new Dictionary<string, NodeData>(StringComparer.OrdinalIgnoreCase);
        public int NextId = 1;
        public WorkItemStore Store;
        public ICommonStructureService Css;

        // The collection the picker shows: the appSettings value "TfsCollection" (a path or a file: URI),
        // else stubs/TeamFoundation/SampleCollection.xml next to the program (the folder of its assembly,
        // also when another process, such as a test runner, loads it).
        public static Uri DefaultCollectionUri()
        {
            string folder = Path.GetDirectoryName(typeof(CollectionData).Assembly.Location);
            string value = ConfigurationManager.AppSettings[SettingKey];
            if (string.IsNullOrEmpty(value))
                value = Path.Combine(folder, "stubs", "TeamFoundation", "SampleCollection.xml");
            if (value.StartsWith("file:", StringComparison.OrdinalIgnoreCase) || value.Contains("://"))
                return new Uri(value);
            if (!Path.IsPathRooted(value))
                value = Path.Combine(folder, value);
            return new Uri(Path.GetFullPath(value));
        }

        public static CollectionData Get(Uri uri)
        {
            if (uri == null) throw new ArgumentNullException("uri");
            if (!uri.IsAbsoluteUri || !uri.IsFile)
                throw new ArgumentException("There is no TFS server here: the collection must be the file: URI of a collection data file, not " + uri);
            string path = Path.GetFullPath(uri.LocalPath);
            lock (loaded)
            {
                CollectionData data;
                if (!loaded.TryGetValue(path, out data))
                {
                    data = Load(path);
                    loaded.Add(path, data);
                }
                return data;
            }
        }

        public NodeData FindNode(string uri)
        {
            NodeData node;
            if (uri == null || !Nodes.TryGetValue(uri, out node))
                throw new ArgumentException("No area or iteration node has the URI " + uri);
            return node;
        }

        public ItemData FindItem(int id)
        {
            ItemData item;
            if (!Items.TryGetValue(id, out item))
                throw new ArgumentException("Work item " + id + " does not exist.");
            return item;
        }

        // True when some work item type of the collection has the field (reference or display name);
        // gives back the reference name.
        public string ResolveField(string name)
        {
            foreach (ProjectData p in Projects)
                foreach (TypeData t in p.Types)
                {
                    FieldDef f = t.FindField(name);
                    if (f != null) return f.RefName;
                }
            if (ItemData.IsSystemField(name)) return name;
            return null;
        }

        // After a node is renamed, moved or deleted, the work items classified under it follow.
        public void ReplacePaths(NodeData node, string oldPath, string newPath, bool keepSubPath)
        {
            string field = node.PathField;
            foreach (ItemData item in Items.Values)
            {
                if (item.Type.Project != node.Project) continue;
                string value;
                if (!item.Values.TryGetValue(field, out value) || value == null) continue;
                if (string.Equals(value, oldPath, StringComparison.OrdinalIgnoreCase))
                    item.Values[field] = newPath;
                else if (value.StartsWith(oldPath + "\\", StringComparison.OrdinalIgnoreCase))
                    item.Values[field] = keepSubPath ? newPath + value.Substring(oldPath.Length) : newPath;
            }
        }

        public NodeData AddNode(ProjectData project, NodeData parent, string name, string structureType)
        {
            NodeData node = new NodeData
            {
                Uri = "vstfs:///Classification/Node/" + Guid.NewGuid().ToString(),
                Name = name,
                StructureType = structureType,
                Project = project,
                Parent = parent
            };
            if (parent != null) parent.Children.Add(node);
            Nodes.Add(node.Uri, node);
            return node;
        }

        #region Loading the data file

        private static CollectionData Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlReaderSettings settings = new XmlReaderSettings { IgnoreComments = true, IgnoreWhitespace = true };
            using (XmlReader reader = XmlReader.Create(path, settings))
                doc.Load(reader);

            XmlElement root = doc.DocumentElement;
            if (root.Name != "Collection") throw new FormatException(path + ": the root element must be <Collection>.");
            CollectionData data = new CollectionData();
            data.FilePath = path;
            data.BaseDirectory = Path.GetDirectoryName(path);
            data.Name = Attr(root, "Name", Path.GetFileNameWithoutExtension(path));

            foreach (XmlElement pe in Elements(root, "Project"))
                data.Projects.Add(LoadProject(data, pe));

            // Links are read once every item exists.
            foreach (XmlElement pe in Elements(root, "Project"))
                foreach (XmlElement ie in Elements(pe, "WorkItems", "WorkItem"))
                {
                    ItemData item = data.Items[int.Parse(ie.GetAttribute("Id"))];
                    foreach (XmlElement le in Elements(ie, "RelatedLink"))
                    {
                        ItemData other = data.FindItem(int.Parse(le.GetAttribute("Id")));
                        if (!item.Related.Contains(other.Id)) item.Related.Add(other.Id);
                        if (!other.Related.Contains(item.Id)) other.Related.Add(item.Id);
                    }
                    foreach (XmlElement ce in Elements(ie, "Child"))
                        item.Children.Add(data.FindItem(int.Parse(ce.GetAttribute("Id"))).Id);
                }

            data.Store = new WorkItemStore(data);
            data.Css = new CommonStructureService(data);
            return data;
        }

        private static ProjectData LoadProject(CollectionData data, XmlElement pe)
        {
            ProjectData project = new ProjectData();
            project.Collection = data;
            project.Name = Attr(pe, "Name", null);
            project.Uri = "vstfs:///Classification/TeamProject/" + Guid.NewGuid().ToString();

            foreach (XmlElement te in Elements(pe, "WorkItemType"))
                project.Types.Add(LoadType(project, te));

            project.Queries = LoadQueries(First(pe, "Queries"));
            project.Queries.Name = "";

            project.AreaRoot = data.AddNode(project, null, "Area", NodeData.AreaType);
            LoadNodes(data, project, First(pe, "Areas"), project.AreaRoot);
            project.IterationRoot = data.AddNode(project, null, "Iteration", NodeData.IterationType);
            LoadNodes(data, project, First(pe, "Iterations"), project.IterationRoot);

            foreach (XmlElement ie in Elements(pe, "WorkItems", "WorkItem"))
            {
                ItemData item = new ItemData();
                item.Id = int.Parse(ie.GetAttribute("Id"));
                item.Rev = ie.HasAttribute("Rev") ? int.Parse(ie.GetAttribute("Rev")) : 1;
                item.Type = project.Types.Find(t => t.Name == ie.GetAttribute("Type"));
                if (item.Type == null) throw new FormatException("Work item " + item.Id + ": unknown type '" + ie.GetAttribute("Type") + "'.");
                foreach (XmlElement fe in Elements(ie, "Field"))
                {
                    FieldDef def = item.Type.FindField(fe.GetAttribute("Ref"));
                    if (def == null) throw new FormatException("Work item " + item.Id + ": the type " + item.Type.Name + " has no field '" + fe.GetAttribute("Ref") + "'.");
                    if (!ItemData.IsSystemField(def.RefName)) item.Values[def.RefName] = fe.InnerText;
                }
                foreach (XmlElement ae in Elements(ie, "Attachment"))
                    item.Attachments.Add(new AttachmentData
                    {
                        Path = Path.GetFullPath(Path.Combine(data.BaseDirectory, ae.GetAttribute("File"))),
                        Comment = ae.GetAttribute("Comment")
                    });
                data.Items.Add(item.Id, item);
                if (item.Id >= data.NextId) data.NextId = item.Id + 1;
            }
            return project;
        }

        private static TypeData LoadType(ProjectData project, XmlElement te)
        {
            TypeData type = new TypeData();
            type.Project = project;
            type.Name = Attr(te, "Name", null);
            type.Description = te.GetAttribute("Description");
            type.Definition = te;
            foreach (XmlElement fe in Elements(te, "FIELDS", "FIELD"))
            {
                string refName = fe.GetAttribute("refname");
                type.Fields.Add(new FieldDef
                {
                    RefName = refName,
                    Name = fe.HasAttribute("name") ? fe.GetAttribute("name") : refName,
                    Editable = !ItemData.IsSystemField(refName) && fe.GetAttribute("editable") != "false"
                });
            }
            XmlElement form = First(te, "FORM");
            type.FormXml = form == null ? "<FORM><Layout /></FORM>" : form.OuterXml;
            foreach (XmlElement tr in Elements(First(te, "WORKFLOW"), "TRANSITIONS", "TRANSITION"))
                if (tr.GetAttribute("from") == "")
                {
                    type.InitialState = tr.GetAttribute("to");
                    break;
                }
            return type;
        }

        private static QueryData LoadQueries(XmlElement folder)
        {
            QueryData result = new QueryData { Name = folder == null ? "" : folder.GetAttribute("Name"), IsFolder = true };
            if (folder == null) return result;
            foreach (XmlNode n in folder.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e == null) continue;
                if (e.Name == "Folder") result.Children.Add(LoadQueries(e));
                else if (e.Name == "Query") result.Children.Add(new QueryData { Name = e.GetAttribute("Name"), Text = e.InnerText.Trim() });
            }
            return result;
        }

        private static void LoadNodes(CollectionData data, ProjectData project, XmlElement parentElement, NodeData parent)
        {
            if (parentElement == null) return;
            foreach (XmlElement ne in Elements(parentElement, "Node"))
            {
                NodeData node = data.AddNode(project, parent, Attr(ne, "Name", null), parent.StructureType);
                LoadNodes(data, project, ne, node);
            }
        }

        private static string Attr(XmlElement e, string name, string fallback)
        {
            if (e.HasAttribute(name)) return e.GetAttribute(name);
            if (fallback != null) return fallback;
            throw new FormatException("<" + e.Name + "> needs the attribute " + name + ".");
        }

        private static XmlElement First(XmlElement parent, string name)
        {
            if (parent == null) return null;
            foreach (XmlNode n in parent.ChildNodes)
                if (n is XmlElement && n.Name == name) return (XmlElement)n;
            return null;
        }

        // The child elements named name (or, with a second name, the children of the first such child).
        private static List<XmlElement> Elements(XmlElement parent, string name, string childName = null)
        {
            List<XmlElement> list = new List<XmlElement>();
            if (childName != null)
            {
                parent = First(parent, name);
                name = childName;
            }
            if (parent == null) return list;
            foreach (XmlNode n in parent.ChildNodes)
                if (n is XmlElement && n.Name == name) list.Add((XmlElement)n);
            return list;
        }

        #endregion
    }
}
