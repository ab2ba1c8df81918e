/*
 * COM view of Word's selection, giving read access to the Range object it covers.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [DefaultMember("Text")]
    [TypeIdentifier]
    [Guid("00020975-0000-0000-C000-000000000046")]
    public interface Selection
    {
        Range Range { [return: MarshalAs(UnmanagedType.Interface)] [DispId(400)] get; }
    }
}
