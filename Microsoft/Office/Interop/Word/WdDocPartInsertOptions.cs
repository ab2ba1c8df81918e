/*
 * Insert modes for BuildingBlockEntries.Add, numbered 0 to 2 in order; 0, content only, is the
 * default for Add.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdDocPartInsertOptions")]
    public enum WdDocPartInsertOptions
    {
        wdInsertContent,
        wdInsertParagraph,
        wdInsertPage,
    }
}
