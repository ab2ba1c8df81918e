/*
 * COM view of a Word template, through which its building block entries can be listed and added
 * to.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [TypeIdentifier]
    [Guid("0002096A-0000-0000-C000-000000000046")]
    [DefaultMember("Name")]
    public interface Template
    {
        BuildingBlockEntries BuildingBlockEntries { [DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
