/*
 * Lists content control kinds; with no explicit values they run 0 to 8 in this order, so rich text
 * is 0, the default for ContentControls.Add.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdContentControlType")]
    public enum WdContentControlType
    {
        wdContentControlRichText,
        wdContentControlText,
        wdContentControlPicture,
        wdContentControlComboBox,
        wdContentControlDropdownList,
        wdContentControlBuildingBlockGallery,
        wdContentControlDate,
        wdContentControlGroup,
        wdContentControlCheckBox,
    }
}
