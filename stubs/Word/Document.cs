// Stand-in for Microsoft Word (the host program): an in-memory document that implements the
// Word interop interfaces declared in Microsoft/Office, with only the members the program calls.
// It keeps the content controls (ID, title, tag, lock, text, type, gallery settings), the
// selection, the custom document properties and the attached template with its building blocks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;

namespace WordHost
{
    /// <summary>The document's content: its content controls, selection, properties and template.</summary>
    public class WordDocument : _Application, Selection
    {
        /// <summary>
        /// Imitates the Word object model in memory for the program's calls: the document holds its
        /// content controls and selection, raises Changed after edits, and serves its custom
        /// properties and template building blocks.
        /// </summary>
        private int nextId = 1;
        public readonly List<WordContentControl> Controls = new List<WordContentControl>();
        public readonly List<WordContentControl> Selected = new List<WordContentControl>();
        public readonly WordProperties Properties = new WordProperties();
        public readonly WordTemplate Template = new WordTemplate();

        /// <summary>Raised after any change the view must show.</summary>
        public event EventHandler Changed;

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        internal WordContentControl Add(WdContentControlType type)
        {
            // IDs here count up from 1, whereas Word gives each control a large numeric ID.
            WordContentControl cc = new WordContentControl(this, (nextId++).ToString(), type);
            Controls.Add(cc);
            OnChanged();
            return cc;
        }

        internal void Remove(WordContentControl cc)
        {
            Controls.Remove(cc);
            Selected.Remove(cc);
            OnChanged();
        }

        /// <summary>Removes every control and property (tests start each case from an empty document).</summary>
        public void Clear()
        {
            Controls.Clear();
            Selected.Clear();
            Properties.Items.Clear();
            Template.Entries.Clear();
            OnChanged();
        }

        public Selection Selection { get { return this; } }

        Range Selection.Range { get { return new WordRange(this, Selected); } }
    }

    public class WordContentControl : ContentControl, Range
    {
        private readonly WordDocument document;
        private string text = string.Empty;

        internal WordContentControl(WordDocument document, string id, WdContentControlType type)
        {
            this.document = document;
            ID = id;
            Type = type;
        }

        public string ID { get; private set; }
        public WdContentControlType Type { get; private set; }
        public string Title { get; set; }
        public string Tag { get; set; }
        public bool LockContents { get; set; }
        public WdBuildingBlockTypes BuildingBlockType { get; set; }
        public string BuildingBlockCategory { get; set; }
        /// <summary>The picture of a picture control.</summary>
        public System.Drawing.Image Image { get; set; }

        public Range Range { get { return this; } }

        /// <summary>Word refuses to change the contents of a locked control.</summary>
        public string Text
        {
            get { return text; }
            set
            {
                if (LockContents)
                    throw new InvalidOperationException("This content control's contents are locked.");
                text = value ?? string.Empty;
                document.OnChanged();
            }
        }

        ContentControls Range.ContentControls { get { return new WordContentControls(document, new WordContentControl[0]); } }
    }

    /// <summary>A range over some of the document's controls (the selection).</summary>
    public class WordRange : Range
    {
        private readonly WordDocument document;
        private readonly List<WordContentControl> controls;

        internal WordRange(WordDocument document, IEnumerable<WordContentControl> controls)
        {
            this.document = document;
            this.controls = controls.ToList();
        }

        public string Text
        {
            get { return string.Join("\r", controls.Select(c => c.Text)); }
            // Word lets the selection's text be replaced; here the write throws.
            set { throw new NotSupportedException("Only a content control's own range can be written here."); }
        }

        public ContentControls ContentControls { get { return new WordContentControls(document, controls); } }
    }

    public class WordContentControls : ContentControls
    {
        private readonly WordDocument document;
        private readonly IList<WordContentControl> controls;

        internal WordContentControls(WordDocument document, IList<WordContentControl> controls)
        {
            this.document = document;
            this.controls = controls;
        }

        public int Count { get { return controls.Count; } }

        public IEnumerator GetEnumerator()
        {
            return controls.ToList().GetEnumerator();
        }

        /// <summary>New controls are added at the end of the document.</summary>
        public ContentControl Add(WdContentControlType Type, ref object Range)
        {
            // The Range argument is ignored here, whereas Word places the new control at that
            // range.
            return document.Add(Type);
        }
    }

    public class WordProperties : DocumentProperties
    {
        public readonly List<WordProperty> Items = new List<WordProperty>();

        public DocumentProperty this[object Index]
        {
            get
            {
                WordProperty p = Index is int ? Items[(int)Index - 1] : Items.FirstOrDefault(i => i.Name == Index as string);
                if (p == null) throw new ArgumentException("No document property named " + Index);
                return p;
            }
        }

        public DocumentProperty Add(string Name, bool LinkToContent, object Type, object Value, object LinkSource)
        {
            WordProperty p = new WordProperty(this) { Name = Name, Value = Value };
            Items.Add(p);
            return p;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }
    }

    public class WordProperty : DocumentProperty
    {
        private readonly WordProperties owner;

        internal WordProperty(WordProperties owner)
        {
            this.owner = owner;
        }

        public string Name { get; set; }
        public object Value { get; set; }

        public void Delete()
        {
            owner.Items.Remove(this);
        }
    }

    public class WordTemplate : Template, BuildingBlockEntries
    {
        public readonly List<WordBuildingBlock> Entries = new List<WordBuildingBlock>();

        public BuildingBlockEntries BuildingBlockEntries { get { return this; } }

        public int Count { get { return Entries.Count; } }

        public BuildingBlock Item(ref object Index)
        {
            object index = Index;
            return Index is int ? Entries[(int)Index - 1] : Entries.First(e => e.Name == index as string);
        }

        /// <summary>Keeps the entry with the text of the range it is made from.</summary>
        public BuildingBlock Add(string Name, WdBuildingBlockTypes Type, string Category, Range Range, ref object Description, WdDocPartInsertOptions InsertOptions)
        {
            // Description is ignored and only plain text is kept, whereas Word stores the range's
            // formatted content and the description.
            WordBuildingBlock entry = new WordBuildingBlock { Name = Name, Type = Type, CategoryName = Category, Value = Range.Text, InsertOptions = InsertOptions };
            Entries.Add(entry);
            return entry;
        }
    }

    public class WordBuildingBlock : BuildingBlock, Category
    {
        public string Name { get; set; }
        public WdBuildingBlockTypes Type { get; set; }
        public string CategoryName { get; set; }
        public string Value { get; set; }
        public WdDocPartInsertOptions InsertOptions { get; set; }

        public Category Category { get { return this; } }

        string Category.Name { get { return CategoryName; } }
    }
}
