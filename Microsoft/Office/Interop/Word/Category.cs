/*
 * COM view of a building block category, whose Name can only be read.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [Guid("ECFBDB5E-ACD2-4530-AD79-4560B7FF055C")]
    [TypeIdentifier]
    public interface Category
    {
        string Name { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
