/*
 * Node kinds: cusp, smooth, symmetrical, and mixed at 3.
 */
namespace VGCore
{
    public enum cdrNodeType
    {
        cdrCuspNode = 0,
        cdrSmoothNode = 1,
        cdrSymmetricalNode = 2,
        cdrMixedNodes = 3,
    }
}
