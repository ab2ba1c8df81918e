/*
 * COM view of a Word range; Text, its default member, reads or replaces the range's text, and
 * ContentControls lists the controls within it.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [DefaultMember("Text")]
    [TypeIdentifier]
    [Guid("0002095E-0000-0000-C000-000000000046")]
    public interface Range
    {
        string Text { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        ContentControls ContentControls { [DispId(424)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
