/*
 * Delegate shape for Word's event before a content control is deleted, receiving the old control
 * and an InUndoRedo flag.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.DocumentEvents2_ContentControlBeforeDeleteEventHandler")]
    public delegate void DocumentEvents2_ContentControlBeforeDeleteEventHandler([In][MarshalAs(UnmanagedType.Interface)] ContentControl OldContentControl, [In] bool InUndoRedo);
}
