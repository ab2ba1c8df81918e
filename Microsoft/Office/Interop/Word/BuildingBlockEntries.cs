/*
 * Declares the COM view of a building block collection. It gives a Count, looks up an entry by a
 * variant index passed by reference, and has Add. Add stores a document Range as a new entry under
 * a name, type and category; Description is optional and InsertOptions defaults to inserting the
 * content alone.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport]
    [Guid("39709229-56A0-4E29-9112-B31DD067EBFD")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface BuildingBlockEntries
    {
        int Count { [DispId(1)] get; }

        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        BuildingBlock Item([In][MarshalAs(UnmanagedType.Struct)] ref object Index);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(101)]
        BuildingBlock Add([In][MarshalAs(UnmanagedType.BStr)] string Name, [In] WdBuildingBlockTypes Type, [In][MarshalAs(UnmanagedType.BStr)] string Category, [In][MarshalAs(UnmanagedType.Interface)] Range Range, [Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Description, [In] WdDocPartInsertOptions InsertOptions = WdDocPartInsertOptions.wdInsertContent);
    }
}
