/*
 * COM view of Word's application object, exposing the current Selection so callers can reach its
 * range.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [Guid("00020970-0000-0000-C000-000000000046")]
    [DefaultMember("Name")]
    [TypeIdentifier]
    [ComImport]
    public interface _Application
    {
        Selection Selection { [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
