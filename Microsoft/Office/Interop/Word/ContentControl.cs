using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Embedded interop view of a Word content control with only the members this add-in uses.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("EE95AFE3-3026-4172-B078-0E79DAB5CC3D")]
    public interface ContentControl
    {
        Range Range { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        string Title { [DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Free text kept with the control; AddElement stores the Guid of its element here.
        /// </summary>
        string Tag { [DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Identifier that Word gives the control; it stays the same while the document is open.
        /// </summary>
        string ID { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// When true the control's contents cannot be edited.
        /// </summary>
        bool LockContents { [DispId(6)] get; [DispId(6)] [param: In] set; }

        /// <summary>
        /// For a gallery control, limits which building block type the gallery lists.
        /// </summary>
        WdBuildingBlockTypes BuildingBlockType { [DispId(21)] get; [DispId(21)] [param: In] set; }

        /// <summary>
        /// Category filter for the gallery; it must equal a Category Name to list the entries.
        /// </summary>
        string BuildingBlockCategory { [DispId(22)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(22)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport]
    [Guid("804CD967-F83B-432D-9446-C61A45CFEFF0")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface ContentControls : IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();

        int Count { [DispId(103)] get; }

        /// <summary>
        /// Type defaults to rich text. Range is optional; AddContents passes Type.Missing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        ContentControl Add([Optional][DefaultParameterValue(WdContentControlType.wdContentControlRichText)][In] WdContentControlType Type, [Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Range);
    }
}
