/*
 * Delegate shape for Word's event after a content control is added, receiving the new control and
 * an InUndoRedo flag.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.DocumentEvents2_ContentControlAfterAddEventHandler")]
    public delegate void DocumentEvents2_ContentControlAfterAddEventHandler([In][MarshalAs(UnmanagedType.Interface)] ContentControl NewContentControl, [In] bool InUndoRedo);
}
