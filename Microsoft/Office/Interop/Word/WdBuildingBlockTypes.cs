/*
 * Lists the building block gallery types used by content controls and by BuildingBlockEntries.Add,
 * with values 1 to 35.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdBuildingBlockTypes")]
    public enum WdBuildingBlockTypes
    {
        /// <summary>
        /// These values cross the COM boundary as plain integers, so renumbering any of them would
        /// select a different gallery in Word.
        /// </summary>
        wdTypeQuickParts = 1,
        wdTypeCoverPage = 2,
        wdTypeEquations = 3,
        wdTypeFooters = 4,
        wdTypeHeaders = 5,
        wdTypePageNumber = 6,
        wdTypeTables = 7,
        wdTypeWatermarks = 8,
        wdTypeAutoText = 9,
        wdTypeTextBox = 10,
        wdTypePageNumberTop = 11,
        wdTypePageNumberBottom = 12,
        wdTypePageNumberPage = 13,
        wdTypeTableOfContents = 14,
        /// <summary>
        /// From 15 to 28 each Custom entry is its plain counterpart plus 14; for example,
        /// wdTypeQuickParts 1 plus 14 gives wdTypeCustomQuickParts 15, and TableOfContents 14 gives
        /// 28.
        /// </summary>
        wdTypeCustomQuickParts = 15,
        wdTypeCustomCoverPage = 16,
        wdTypeCustomEquations = 17,
        wdTypeCustomFooters = 18,
        wdTypeCustomHeaders = 19,
        wdTypeCustomPageNumber = 20,
        wdTypeCustomTables = 21,
        wdTypeCustomWatermarks = 22,
        wdTypeCustomAutoText = 23,
        wdTypeCustomTextBox = 24,
        wdTypeCustomPageNumberTop = 25,
        wdTypeCustomPageNumberBottom = 26,
        wdTypeCustomPageNumberPage = 27,
        wdTypeCustomTableOfContents = 28,
        wdTypeCustom1 = 29,
        wdTypeCustom2 = 30,
        wdTypeCustom3 = 31,
        wdTypeCustom4 = 32,
        wdTypeCustom5 = 33,
        /// <summary>
        /// Bibliography breaks the plus-14 pattern, since its custom form follows directly at 35.
        /// </summary>
        wdTypeBibliography = 34,
        wdTypeCustomBibliography = 35,
    }
}
