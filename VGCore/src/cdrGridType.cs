/*
 * Grid display style: dots (0) or lines (1).
 */
namespace VGCore
{
    public enum cdrGridType
    {
        cdrGridDot = 0,
        cdrGridLine = 1,
    }
}
