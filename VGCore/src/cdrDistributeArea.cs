/*
 * The region to distribute within: the selection, the page, or a rectangle.
 */
namespace VGCore
{
    public enum cdrDistributeArea
    {
        cdrDistributeToSelection = 0,
        cdrDistributeToPage = 1,
        cdrDistributeToRect = 2,
    }
}
