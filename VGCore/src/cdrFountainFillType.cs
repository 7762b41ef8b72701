/*
 * Fountain fill shapes, valued from 1, so no member has value 0.
 */
namespace VGCore
{
    public enum cdrFountainFillType
    {
        cdrLinearFountainFill = 1,
        cdrRadialFountainFill = 2,
        cdrConicalFountainFill = 3,
        cdrSquareFountainFill = 4,
    }
}
