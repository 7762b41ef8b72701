/*
 * Extrusion styles: small or big, back or front, plus two parallel forms, valued 0 to 5.
 */
namespace VGCore
{
    public enum cdrExtrudeType
    {
        cdrExtrudeSmallBack = 0,
        cdrExtrudeSmallFront = 1,
        cdrExtrudeBigBack = 2,
        cdrExtrudeBigFront = 3,
        cdrExtrudeBackParallel = 4,
        cdrExtrudeFrontParallel = 5,
    }
}
