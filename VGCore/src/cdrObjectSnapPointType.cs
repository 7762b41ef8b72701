/*
 * Object snap point sides: top, bottom, left or right, valued from 1.
 */
namespace VGCore
{
    public enum cdrObjectSnapPointType
    {
        cdrObjectPointTop = 1,
        cdrObjectPointBottom = 2,
        cdrObjectPointLeft = 3,
        cdrObjectPointRight = 4,
    }
}
