// Stand-in for the Team Foundation Server client, namespace Microsoft.TeamFoundation.WorkItemTracking.Client:
// the real client needs a TFS server, which can't be had here. A work item is a copy of the store's data
// (CollectionData.cs) taken when it was queried; edits stay on the object until Save writes the changed
// fields, attachments and related links into the store and raises System.Rev.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TeamFoundationStandIn;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    /// <summary>
    /// Imitates the Team Foundation Server client's work item classes over an in-memory store. A
    /// WorkItem keeps the values read from the store beside the edited ones, and Close drops the
    /// edits. Save runs under the store's lock: it checks the title, the attachment files and the
    /// related ids, then writes only the changed fields, the attachment and related-link
    /// differences, and both ends of each related link. It then raises the revision and reloads the
    /// item.
    /// </summary>
    public class WorkItem
    {
        private readonly WorkItemType type;
        private readonly CollectionData data;
        private readonly FieldCollection fields;
        private int id;
        private Dictionary<string, string> original;
        private Dictionary<string, string> values;
        private List<Attachment> originalAttachments = new List<Attachment>();
        private List<Link> originalLinks = new List<Link>();
        private AttachmentCollection attachments;
        private LinkCollection links;
        private WorkItemLinkCollection workItemLinks = new WorkItemLinkCollection(new List<WorkItemLink>());
        private bool isOpen;

        // A new, unsaved work item (Id 0) of the type, in the workflow's initial state.
        public WorkItem(WorkItemType type)
        {
            if (type == null) throw new ArgumentNullException("type");
            this.type = type;
            this.data = type.Project.Store.Data;
            TypeData t = type.Data;
            original = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (FieldDef f in t.Fields) original[f.RefName] = null;
            original["System.Id"] = "0";
            original["System.Rev"] = "0";
            original["System.WorkItemType"] = t.Name;
            original["System.TeamProject"] = t.Project.Name;
            if (t.FindField("System.State") != null) original["System.State"] = t.InitialState;
            if (t.FindField("System.AreaPath") != null) original["System.AreaPath"] = t.Project.Name;
            if (t.FindField("System.IterationPath") != null) original["System.IterationPath"] = t.Project.Name;
            fields = new FieldCollection(this, t.Fields);
            Revert();
            isOpen = true;
        }

        // A copy of a stored item; the caller holds the store's lock.
        internal WorkItem(ItemData item)
        {
            this.type = item.Type.Facade;
            this.data = item.Type.Project.Collection;
            fields = new FieldCollection(this, item.Type.Fields);
            Load(item);
        }

        private void Load(ItemData item)
        {
            id = item.Id;
            original = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (FieldDef f in item.Type.Fields) original[f.RefName] = item.GetValue(f.RefName);
            foreach (string name in new string[] { "System.Id", "System.Rev", "System.WorkItemType", "System.TeamProject" })
                original[name] = item.GetValue(name);
            originalAttachments = new List<Attachment>();
            foreach (AttachmentData a in item.Attachments) originalAttachments.Add(new Attachment(a));
            originalLinks = new List<Link>();
            foreach (int other in item.Related) originalLinks.Add(new RelatedLink(other));
            List<WorkItemLink> hierarchy = new List<WorkItemLink>();
            // Hierarchy links carry no link type end here, so a parent link and a child link
            // differ only in which id is TargetId; the real WorkItemLink has a LinkTypeEnd, and
            // the real WorkItemLinks also holds related links.
            foreach (int child in item.Children) hierarchy.Add(new WorkItemLink(item.Id, child));
            foreach (ItemData parent in data.Items.Values)
                if (parent.Children.Contains(item.Id)) hierarchy.Add(new WorkItemLink(item.Id, parent.Id));
            workItemLinks = new WorkItemLinkCollection(hierarchy);
            Revert();
            isOpen = false;
        }

        private void Revert()
        {
            values = new Dictionary<string, string>(original, StringComparer.OrdinalIgnoreCase);
            attachments = new AttachmentCollection(this, new List<Attachment>(originalAttachments));
            links = new LinkCollection(this, new List<Link>(originalLinks));
        }

        public int Id
        {
            get { return id; }
        }

        public bool IsNew
        {
            get { return id == 0; }
        }

        public WorkItemType Type
        {
            get { return type; }
        }

        public Project Project
        {
            get { return type.Project; }
        }

        public string Title
        {
            get { return GetValue("System.Title"); }
            set { Fields["System.Title"].Value = value; }
        }

        public string Description
        {
            get { return GetValue("System.Description"); }
            set { Fields["System.Description"].Value = value; }
        }

        public string State
        {
            get { return GetValue("System.State"); }
            set { Fields["System.State"].Value = value; }
        }

        public FieldCollection Fields
        {
            get { return fields; }
        }

        public AttachmentCollection Attachments
        {
            get { return attachments; }
        }

        // Related links only (RelatedLink objects).
        public LinkCollection Links
        {
            get { return links; }
        }

        // Hierarchy links: SourceId is this item, TargetId its parent or child.
        public WorkItemLinkCollection WorkItemLinks
        {
            get { return workItemLinks; }
        }

        // The form layout of the type: <FORM><Layout><Group Label=".."><Column><Control FieldName=".."/>..
        public string DisplayForm
        {
            get { return type.Data.FormXml; }
        }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public void Open()
        {
            isOpen = true;
        }

        // Closes the item and drops the edits not saved.
        public void Close()
        {
            Revert();
            isOpen = false;
        }

        public bool IsValid()
        {
            // Only a non-blank title counts as valid here, whereas the real IsValid checks every
            // field against the type's rules; the real Save throws a ValidationException, not an
            // InvalidOperationException.
            return !string.IsNullOrWhiteSpace(GetValue("System.Title"));
        }

        public void Save()
        {
            if (!IsValid()) throw new InvalidOperationException("The work item cannot be saved: the field Title (System.Title) is empty.");
            lock (data.Sync)
            {
                ItemData item = IsNew ? null : data.FindItem(id);
                if (item != null && !IsDirty())
                {
                    isOpen = false;
                    return;
                }
                foreach (Attachment a in attachments)
                    if (a.Data == null && !File.Exists(a.Path))
                        throw new FileNotFoundException("The attachment file does not exist: " + a.Path, a.Path);
                List<int> related = RelatedIds(links);
                foreach (int other in related)
                    if ((item != null && other == item.Id) || !data.Items.ContainsKey(other))
                        throw new InvalidOperationException("The related work item " + other + " does not exist or is this item.");

                if (item == null)
                {
                    item = new ItemData { Id = data.NextId++, Rev = 0, Type = type.Data };
                    data.Items.Add(item.Id, item);
                }
                foreach (KeyValuePair<string, string> kv in values)
                {
                    if (ItemData.IsSystemField(kv.Key)) continue;
                    if (IsNew || kv.Value != original[kv.Key])
                    {
                        if (kv.Value == null) item.Values.Remove(kv.Key);
                        else item.Values[kv.Key] = kv.Value;
                    }
                }
                foreach (Attachment a in originalAttachments)
                    if (!attachments.Contains(a)) item.Attachments.Remove(a.Data);
                foreach (Attachment a in attachments)
                    if (a.Data == null) item.Attachments.Add(new AttachmentData { Path = a.Path, Comment = a.Comment });
                List<int> before = RelatedIds(originalLinks);
                foreach (int other in before)
                    if (!related.Contains(other))
                    {
                        item.Related.Remove(other);
                        data.Items[other].Related.Remove(item.Id);
                    }
                foreach (int other in related)
                    if (!before.Contains(other))
                    {
                        if (!item.Related.Contains(other)) item.Related.Add(other);
                        if (!data.Items[other].Related.Contains(item.Id)) data.Items[other].Related.Add(item.Id);
                    }
                // Among the system fields, only System.Rev and System.Id change here, whereas the
                // real server also sets fields such as System.ChangedDate and System.ChangedBy on
                // each save.
                item.Rev++;
                Load(item);
            }
        }

        internal bool IsDirty()
        {
            foreach (KeyValuePair<string, string> kv in values)
                if (kv.Value != original[kv.Key]) return true;
            if (attachments.Count != originalAttachments.Count) return true;
            foreach (Attachment a in attachments)
                if (!originalAttachments.Contains(a)) return true;
            List<int> now = RelatedIds(links);
            List<int> before = RelatedIds(originalLinks);
            if (now.Count != before.Count) return true;
            foreach (int other in now)
                if (!before.Contains(other)) return true;
            return false;
        }

        private static List<int> RelatedIds(IEnumerable<Link> list)
        {
            List<int> ids = new List<int>();
            foreach (Link l in list)
            {
                RelatedLink r = l as RelatedLink;
                if (r != null && !ids.Contains(r.RelatedWorkItemId)) ids.Add(r.RelatedWorkItemId);
            }
            return ids;
        }

        internal string GetValue(string refName)
        {
            string value;
            return values.TryGetValue(refName, out value) ? value : null;
        }

        internal void SetValue(string refName, string value)
        {
            values[refName] = value;
            isOpen = true;
        }

        internal void Touch()
        {
            isOpen = true;
        }

        public override string ToString()
        {
            return Id + " " + Title;
        }
    }

    public class FieldCollection : StandInCollection<Field>
    {
        internal FieldCollection(WorkItem workItem, List<FieldDef> defs) : base(defs.Select(def => new Field(workItem, def)).ToList())
        {
        }

        // By reference name ("System.Title") or display name ("Title").
        public Field this[string name]
        {
            get
            {
                Field f = Find(name);
                if (f == null) throw new KeyNotFoundException("The work item has no field " + name + ".");
                return f;
            }
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        private Field Find(string name)
        {
            foreach (Field f in list)
                if (string.Equals(f.ReferenceName, name, StringComparison.OrdinalIgnoreCase)) return f;
            foreach (Field f in list)
                if (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }
    }

    public class Field
    {
        private readonly WorkItem workItem;
        private readonly FieldDef def;

        internal Field(WorkItem workItem, FieldDef def)
        {
            this.workItem = workItem;
            this.def = def;
        }

        public string Name
        {
            get { return def.Name; }
        }

        public string ReferenceName
        {
            get { return def.RefName; }
        }

        public bool IsEditable
        {
            get { return def.Editable; }
        }

        public WorkItem WorkItem
        {
            get { return workItem; }
        }

        // A string (null when the field has no value); System.Id and System.Rev are ints.
        public object Value
        {
            get
            {
                string value = workItem.GetValue(def.RefName);
                if (value != null && (string.Equals(def.RefName, "System.Id", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(def.RefName, "System.Rev", StringComparison.OrdinalIgnoreCase)))
                    return int.Parse(value, CultureInfo.InvariantCulture);
                // Every other field gives its stored string, whereas the real client gives a value
                // typed by the field, such as a DateTime or an int.
                return value;
            }
            set
            {
                if (!def.Editable) throw new InvalidOperationException("The field " + def.RefName + " cannot be changed.");
                workItem.SetValue(def.RefName, value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class Attachment
    {
        private readonly string path;
        private readonly string comment;

        // path: the file to attach; it must exist when the work item is saved.
        public Attachment(string path, string comment)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("An attachment needs a file path.", "path");
            this.path = System.IO.Path.GetFullPath(path);
            this.comment = comment ?? "";
        }

        internal Attachment(AttachmentData data) : this(data.Path, data.Comment)
        {
            Data = data;
        }

        internal AttachmentData Data;

        internal string Path
        {
            get { return path; }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(path); }
        }

        // With the leading dot, for example ".png".
        public string Extension
        {
            get { return System.IO.Path.GetExtension(path); }
        }

        // The file: URI of the attached file.
        public Uri Uri
        {
            // For a saved attachment the real client gives the server's download address, not the
            // local file path.
            get { return new Uri(path); }
        }

        public string Comment
        {
            get { return comment; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class AttachmentCollection : StandInCollection<Attachment>
    {
        private readonly WorkItem owner;

        internal AttachmentCollection(WorkItem owner, List<Attachment> list) : base(list)
        {
            this.owner = owner;
        }

        public int Add(Attachment attachment)
        {
            if (attachment == null) throw new ArgumentNullException("attachment");
            if (list.Contains(attachment)) throw new ArgumentException("The attachment is already in the collection.");
            list.Add(attachment);
            owner.Touch();
            return list.Count - 1;
        }

        public void Remove(Attachment attachment)
        {
            if (list.Remove(attachment)) owner.Touch();
        }

        internal bool Contains(Attachment attachment)
        {
            return list.Contains(attachment);
        }
    }

    public enum BaseLinkType
    {
        RelatedLink,
        Hyperlink,
        ExternalLink,
        WorkItemLink
    }

    public abstract class Link
    {
        internal Link()
        {
        }

        public abstract BaseLinkType BaseType { get; }
    }

    public class RelatedLink : Link
    {
        private readonly int relatedWorkItemId;

        public RelatedLink(int relatedWorkItemId)
        {
            this.relatedWorkItemId = relatedWorkItemId;
        }

        public int RelatedWorkItemId
        {
            get { return relatedWorkItemId; }
        }

        public override BaseLinkType BaseType
        {
            get { return BaseLinkType.RelatedLink; }
        }
    }

    public class LinkCollection : StandInCollection<Link>
    {
        private readonly WorkItem owner;

        internal LinkCollection(WorkItem owner, List<Link> list) : base(list)
        {
            this.owner = owner;
        }

        // Only related links can be added here.
        public int Add(Link link)
        {
            // The real LinkCollection also accepts Hyperlink and ExternalLink objects.
            RelatedLink related = link as RelatedLink;
            if (related == null) throw new NotSupportedException("Only a RelatedLink can be added to the links of a work item.");
            foreach (Link l in list)
                if (((RelatedLink)l).RelatedWorkItemId == related.RelatedWorkItemId)
                    throw new ArgumentException("The work item is already linked to work item " + related.RelatedWorkItemId + ".");
            list.Add(link);
            owner.Touch();
            return list.Count - 1;
        }

        public void Remove(Link link)
        {
            if (list.Remove(link)) owner.Touch();
        }
    }

    public class WorkItemLink : Link
    {
        private readonly int sourceId;
        private readonly int targetId;

        internal WorkItemLink(int sourceId, int targetId)
        {
            this.sourceId = sourceId;
            this.targetId = targetId;
        }

        public int SourceId
        {
            get { return sourceId; }
        }

        public int TargetId
        {
            get { return targetId; }
        }

        public override BaseLinkType BaseType
        {
            get { return BaseLinkType.WorkItemLink; }
        }
    }

    public class WorkItemLinkCollection : StandInCollection<WorkItemLink>
    {
        internal WorkItemLinkCollection(List<WorkItemLink> list) : base(list)
        {
        }
    }
}
