/*
 * Declares COM views of Office document properties. The collection returns a property for a
 * variant Index, adds new ones and can be walked with foreach. The property objects it hands out
 * have a Name and Value that can be read and written, and can be deleted. MsoDocProperties holds
 * the numeric type codes for the Type argument of Add.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoDocProperties")]
    public enum MsoDocProperties
    {
        msoPropertyTypeNumber = 1,
        msoPropertyTypeBoolean = 2,
        msoPropertyTypeDate = 3,
        msoPropertyTypeString = 4,
        msoPropertyTypeFloat = 5,
    }

    [TypeIdentifier]
    [Guid("2DF8D04D-5BFA-101B-BDE5-00AA0044DE52")]
    [ComImport]
    public interface DocumentProperties : IEnumerable
    {
        DocumentProperty this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            // The locale ID goes into the unmanaged argument after Index, so managed callers
            // supply only Index.
            [LCIDConversion(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [LCIDConversion(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DocumentProperty Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool LinkToContent, [Optional, MarshalAs(UnmanagedType.Struct), In] object Type, [Optional, MarshalAs(UnmanagedType.Struct), In] object Value, [Optional, MarshalAs(UnmanagedType.Struct), In] object LinkSource);

        /// <summary>
        /// The custom marshaler turns the COM enumerator into a .NET IEnumerator, which is what
        /// lets foreach walk the collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [DefaultMember("Value")]
    [TypeIdentifier]
    [Guid("2DF8D04E-5BFA-101B-BDE5-00AA0044DE52")]
    [ComImport]
    public interface DocumentProperty
    {
        string Name { [LCIDConversion(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [LCIDConversion(0)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        object Value { [LCIDConversion(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [LCIDConversion(0)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        void Delete();
    }
}
