/*
 * Declares a COM view of a Word building block, whose Category can be read but not set.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [DefaultMember("Value")]
    [TypeIdentifier]
    [Guid("BFD3FC23-F763-4FF8-826E-1AFBF598A4E7")]
    public interface BuildingBlock
    {
        Category Category
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
