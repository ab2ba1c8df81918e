namespace WordTemplate1
{
    /// <summary>
    /// The generated half of the document class: the host creates it with its factory, and
    /// Initialize makes it the document that Globals hands to the rest of the program.
    /// </summary>
    public sealed partial class ThisDocument : Microsoft.Office.Tools.Word.DocumentBase
    {
        public ThisDocument(global::Microsoft.Office.Tools.Word.Factory factory, global::System.IServiceProvider serviceProvider)
            : base(factory, serviceProvider)
        {
            Globals.Factory = factory;
        }

        protected override void Initialize()
        {
            base.Initialize();
            Globals.ThisDocument = this;
            this.InternalStartup();
        }
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(global::Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }
    }

    internal sealed partial class Globals
    {
        private static global::WordTemplate1.ThisDocument _ThisDocument;

        private static global::Microsoft.Office.Tools.Word.Factory _factory;

        private static global::WordTemplate1.ThisRibbonCollection _ThisRibbonCollection;
    }
}
