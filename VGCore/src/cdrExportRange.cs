/*
 * What an export covers: all pages, the current page, or the selection.
 */
namespace VGCore
{
    public enum cdrExportRange
    {
        cdrAllPages = 0,
        cdrCurrentPage = 1,
        cdrSelection = 2,
    }
}
