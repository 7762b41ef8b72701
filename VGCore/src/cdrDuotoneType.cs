/*
 * Duotone image kinds, from monotone to quadtone, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrDuotoneType
    {
        cdrMonotone = 0,
        cdrDuotone = 1,
        cdrTritone = 2,
        cdrQuadtone = 3,
    }
}
