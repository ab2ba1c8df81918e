// Stand-in for the Team Foundation Server client, namespace Microsoft.TeamFoundation.Server: the real
// client needs a TFS server, which can't be had here. The common structure service lists the projects
// and edits their area and iteration trees in the in-memory store (CollectionData.cs).
using System;
using System.Collections.Generic;
using System.Xml;
using TeamFoundationStandIn;

namespace Microsoft.TeamFoundation.Server
{
    /// <summary>
    /// This interface declares only part of the library's ICommonStructureService, which also has
    /// other members such as GetNode and GetNodeFromPath.
    /// </summary>
    public interface ICommonStructureService
    {
        ProjectInfo[] ListAllProjects();
        ProjectInfo GetProjectFromName(string projectName);
        // The project's structures: the iteration structure at [0], the area structure at [1].
        NodeInfo[] ListStructures(string projectUri);
        // <Nodes><Node Name=".." NodeID="uri" ..><Children><Node ../>..</Children></Node></Nodes>
        XmlElement GetNodesXml(string[] nodeUris, bool childNodes);
        string CreateNode(string nodeName, string parentNodeUri);
        void RenameNode(string nodeUri, string newNodeName);
        void MoveBranch(string nodeUri, string newParentNodeUri);
        void ReorderNode(string nodeUri, int moveBy);
        void DeleteBranches(string[] nodeUris, string reclassifyUri);
    }

    public class ProjectInfo
    {
        public ProjectInfo()
        {
        }

        public ProjectInfo(string uri, string name)
        {
            Uri = uri;
            Name = name;
        }

        public string Uri { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// This NodeInfo carries only a URI, a name and a structure type, whereas the library class
    /// also gives the node's path, its parent URI and its project URI.
    /// </summary>
    public class NodeInfo
    {
        public NodeInfo()
        {
        }

        public NodeInfo(string uri, string name, string structureType)
        {
            Uri = uri;
            Name = name;
            StructureType = structureType;
        }

        public string Uri { get; set; }
        public string Name { get; set; }
        // "ProjectLifecycle" for iterations, "ProjectModelHierarchy" for areas.
        public string StructureType { get; set; }
    }
}

namespace TeamFoundationStandIn
{
    using Microsoft.TeamFoundation.Server;

    internal class CommonStructureService : ICommonStructureService
    {
        private readonly CollectionData data;

        public CommonStructureService(CollectionData data)
        {
            this.data = data;
        }

        public ProjectInfo[] ListAllProjects()
        {
            lock (data.Sync)
            {
                List<ProjectInfo> list = new List<ProjectInfo>();
                foreach (ProjectData p in data.Projects) list.Add(new ProjectInfo(p.Uri, p.Name));
                return list.ToArray();
            }
        }

        public ProjectInfo GetProjectFromName(string projectName)
        {
            lock (data.Sync)
            {
                foreach (ProjectData p in data.Projects)
                    if (string.Equals(p.Name, projectName, StringComparison.OrdinalIgnoreCase))
                        return new ProjectInfo(p.Uri, p.Name);
            }
            throw new ArgumentException("The team project " + projectName + " does not exist.");
        }

        public NodeInfo[] ListStructures(string projectUri)
        {
            lock (data.Sync)
            {
                foreach (ProjectData p in data.Projects)
                    if (string.Equals(p.Uri, projectUri, StringComparison.OrdinalIgnoreCase))
                        return new NodeInfo[]
                        {
                            new NodeInfo(p.IterationRoot.Uri, p.IterationRoot.Name, p.IterationRoot.StructureType),
                            new NodeInfo(p.AreaRoot.Uri, p.AreaRoot.Name, p.AreaRoot.StructureType)
                        };
            }
            throw new ArgumentException("No team project has the URI " + projectUri);
        }

        public XmlElement GetNodesXml(string[] nodeUris, bool childNodes)
        {
            lock (data.Sync)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement nodes = doc.CreateElement("Nodes");
                doc.AppendChild(nodes);
                foreach (string uri in nodeUris)
                    nodes.AppendChild(NodeXml(doc, data.FindNode(uri), childNodes));
                return nodes;
            }
        }

        // A node with children has a single child element, <Children>, holding its <Node> elements;
        // a node without children has no child nodes at all.
        private static XmlElement NodeXml(XmlDocument doc, NodeData node, bool childNodes)
        {
            XmlElement e = doc.CreateElement("Node");
            e.SetAttribute("Name", node.Name);
            e.SetAttribute("NodeID", node.Uri);
            if (node.Parent != null) e.SetAttribute("ParentID", node.Parent.Uri);
            e.SetAttribute("Path", node.CssPath);
            e.SetAttribute("ProjectID", node.Project.Uri);
            e.SetAttribute("StructureType", node.StructureType);
            if (childNodes && node.Children.Count > 0)
            {
                XmlElement children = doc.CreateElement("Children");
                foreach (NodeData child in node.Children) children.AppendChild(NodeXml(doc, child, true));
                e.AppendChild(children);
            }
            return e;
        }

        public string CreateNode(string nodeName, string parentNodeUri)
        {
            lock (data.Sync)
            {
                NodeData parent = data.FindNode(parentNodeUri);
                CheckName(nodeName, parent, null);
                return data.AddNode(parent.Project, parent, nodeName, parent.StructureType).Uri;
            }
        }

        public void RenameNode(string nodeUri, string newNodeName)
        {
            lock (data.Sync)
            {
                NodeData node = data.FindNode(nodeUri);
                if (node.Parent == null) throw new InvalidOperationException("The root of a structure cannot be renamed.");
                CheckName(newNodeName, node.Parent, node);
                string oldPath = node.ItemPath;
                node.Name = newNodeName;
                data.ReplacePaths(node, oldPath, node.ItemPath, true);
            }
        }

        public void MoveBranch(string nodeUri, string newParentNodeUri)
        {
            lock (data.Sync)
            {
                NodeData node = data.FindNode(nodeUri);
                NodeData parent = data.FindNode(newParentNodeUri);
                if (node.Parent == null) throw new InvalidOperationException("The root of a structure cannot be moved.");
                if (parent.Project != node.Project || parent.StructureType != node.StructureType)
                    throw new InvalidOperationException("A node can only move inside its own structure.");
                if (parent.IsInside(node)) throw new InvalidOperationException("A node cannot move under itself.");
                if (parent == node.Parent) return;
                CheckName(node.Name, parent, node);
                string oldPath = node.ItemPath;
                node.Parent.Children.Remove(node);
                parent.Children.Add(node);
                node.Parent = parent;
                data.ReplacePaths(node, oldPath, node.ItemPath, true);
            }
        }

        public void ReorderNode(string nodeUri, int moveBy)
        {
            lock (data.Sync)
            {
                NodeData node = data.FindNode(nodeUri);
                if (node.Parent == null) throw new InvalidOperationException("The root of a structure cannot be reordered.");
                List<NodeData> siblings = node.Parent.Children;
                int index = siblings.IndexOf(node) + moveBy;
                if (index < 0 || index >= siblings.Count)
                    throw new ArgumentOutOfRangeException("moveBy", "The node cannot move " + moveBy + " places.");
                siblings.Remove(node);
                siblings.Insert(index, node);
            }
        }

        public void DeleteBranches(string[] nodeUris, string reclassifyUri)
        {
            lock (data.Sync)
            {
                NodeData target = data.FindNode(reclassifyUri);
                List<NodeData> nodes = new List<NodeData>();
                foreach (string uri in nodeUris)
                {
                    NodeData node = data.FindNode(uri);
                    if (node.Parent == null) throw new InvalidOperationException("The root of a structure cannot be deleted.");
                    if (target.IsInside(node)) throw new InvalidOperationException("Work items cannot be reclassified into a deleted node.");
                    if (target.Project != node.Project || target.StructureType != node.StructureType)
                        throw new InvalidOperationException("Work items can only be reclassified inside the same structure.");
                    nodes.Add(node);
                }
                foreach (NodeData node in nodes)
                {
                    if (!data.Nodes.ContainsKey(node.Uri)) continue;  // already gone with an ancestor
                    data.ReplacePaths(node, node.ItemPath, target.ItemPath, false);
                    node.Parent.Children.Remove(node);
                    node.Parent = null;
                    Forget(node);
                }
            }
        }

        private void Forget(NodeData node)
        {
            data.Nodes.Remove(node.Uri);
            foreach (NodeData child in node.Children) Forget(child);
        }

        private static void CheckName(string name, NodeData parent, NodeData self)
        {
            if (string.IsNullOrWhiteSpace(name) || name.IndexOf('\\') >= 0)
                throw new ArgumentException("'" + name + "' is not a valid node name.");
            foreach (NodeData sibling in parent.Children)
                if (sibling != self && string.Equals(sibling.Name, name, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("The node " + parent.ItemPath + " already has a child named " + name + ".");
        }
    }
}
