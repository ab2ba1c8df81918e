/*
 * Delegate for Word's content control exit event; a handler can set the by-reference Cancel flag
 * to cancel the exit.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.DocumentEvents2_ContentControlOnExitEventHandler")]
    public delegate void DocumentEvents2_ContentControlOnExitEventHandler([In][MarshalAs(UnmanagedType.Interface)] ContentControl ContentControl, [Out][In] ref bool Cancel);
}
