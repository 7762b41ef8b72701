/*
 * Table outline import choices: none, table only, cells only, or both at 3.
 */
using System.Runtime.InteropServices;

namespace VGCore
{
    /// <summary>
    /// TypeLibTypeFlags.FHidden (16) hides this enum in the type library.
    /// </summary>
    [TypeLibType(16)]
    public enum cdrImportTableOutline
    {
        cdrImportNoOutline = 0,
        cdrImportTableOnly = 1,
        cdrImportCellsOnly = 2,
        cdrImportTableAndCells = 3,
    }
}
