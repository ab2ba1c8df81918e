// Stand-in for the Office runtime of document-level customizations (Microsoft.Office.Tools,
// Microsoft.Office.Tools.Word): the base class of ThisDocument over the in-memory WordDocument,
// its factory, actions pane, picture controls and document events. Only what the program calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using WordHost;

// Named by the program's using directives; nothing in it is called.
namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
}

namespace Microsoft.Office.Tools
{
    /// <summary>The task pane beside the document; controls added to it are stacked top to bottom.</summary>
    public class ActionsPane : FlowLayoutPanel
    {
        public ActionsPane()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
        }
    }
}

namespace Microsoft.Office.Tools.Word
{
    public class Factory
    {
        private readonly Microsoft.Office.Tools.Ribbon.RibbonFactory ribbonFactory = new Microsoft.Office.Tools.Ribbon.RibbonFactory();

        public Microsoft.Office.Tools.Ribbon.RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }

    /// <summary>A picture content control; its Image is shown in the document.</summary>
    public class PictureContentControl
    {
        internal PictureContentControl(WordContentControl inner)
        {
            InnerObject = inner;
        }

        public ContentControl InnerObject { get; private set; }

        public Image Image
        {
            get { return ((WordContentControl)InnerObject).Image; }
            set { ((WordContentControl)InnerObject).Image = value; ((WordContentControl)InnerObject).Text = string.Empty; }
        }
    }

    public class ControlCollection
    {
        private readonly WordDocument document;

        internal ControlCollection(WordDocument document)
        {
            this.document = document;
        }

        /// <summary>Adds a picture content control named name (its title) to the document.</summary>
        public PictureContentControl AddPictureContentControl(Range range, string name)
        {
            WordContentControl cc = document.Add(WdContentControlType.wdContentControlPicture);
            cc.Title = name;
            return new PictureContentControl(cc);
        }
    }

    public abstract class DocumentBase
    {
        private readonly WordDocument document = new WordDocument();

        protected DocumentBase(Factory factory, IServiceProvider serviceProvider)
        {
            Controls = new ControlCollection(document);
            ActionsPane = new Microsoft.Office.Tools.ActionsPane();
        }

        /// <summary>The in-memory document behind this customization (the host's side).</summary>
        public WordDocument Document { get { return document; } }

        public ContentControls ContentControls { get { return new WordContentControls(document, document.Controls); } }

        public _Application Application { get { return document; } }

        public object CustomDocumentProperties { get { return document.Properties; } }

        public object AttachedTemplate { get { return document.Template; } }

        public Microsoft.Office.Tools.ActionsPane ActionsPane { get; private set; }

        public ControlCollection Controls { get; private set; }

        public event EventHandler Startup;

        public event DocumentEvents2_ContentControlOnExitEventHandler ContentControlOnExit;

        public event DocumentEvents2_ContentControlBeforeDeleteEventHandler ContentControlBeforeDelete;

        protected virtual void Initialize()
        {
        }

        /// <summary>What the host does when it opens the document: initialize, then raise Startup.</summary>
        public void RunStartup()
        {
            Initialize();
            if (Startup != null) Startup(this, EventArgs.Empty);
        }

        /// <summary>The cursor leaves a control (after its text was edited in the view).</summary>
        public void ExitContentControl(ContentControl cc)
        {
            bool cancel = false;
            if (ContentControlOnExit != null) ContentControlOnExit(cc, ref cancel);
        }

        /// <summary>Deletes a control, raising ContentControlBeforeDelete first.</summary>
        public void DeleteContentControl(ContentControl cc)
        {
            if (ContentControlBeforeDelete != null) ContentControlBeforeDelete(cc, false);
            document.Remove((WordContentControl)cc);
        }
    }
}
