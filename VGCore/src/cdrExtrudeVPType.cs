/*
 * What an extrusion vanishing point is locked to: the shape, the page, or shared.
 */
namespace VGCore
{
    public enum cdrExtrudeVPType
    {
        cdrVPLockedToShape = 0,
        cdrVPLockedToPage = 1,
        cdrVPShared = 2,
    }
}
