/*
 * Effect kinds that a shape can carry, valued 0 to 11 in declaration order with no gaps or
 * aliases.
 */
namespace VGCore
{
    public enum cdrEffectType
    {
        cdrBlend = 0,
        cdrExtrude = 1,
        cdrEnvelope = 2,
        cdrTextOnPath = 3,
        cdrControlPath = 4,
        cdrDropShadow = 5,
        cdrContour = 6,
        cdrDistortion = 7,
        cdrPerspective = 8,
        cdrLens = 9,
        cdrCustomEffect = 10,
        cdrInnerShadow = 11,
    }
}
