/*
 * Light positions for extrusion. The front positions take 0 to 8 row by row, and the back
 * positions continue from 9.
 */
namespace VGCore
{
    public enum cdrExtrudeLightPosition
    {
        cdrLightFrontTopLeft = 0,
        cdrLightFrontTop = 1,
        cdrLightFrontTopRight = 2,
        cdrLightFrontLeft = 3,
        cdrLightFrontCenter = 4,
        cdrLightFrontRight = 5,
        cdrLightFrontBottomLeft = 6,
        cdrLightFrontBottom = 7,
        cdrLightFrontBottomRight = 8,
        cdrLightBackTopLeft = 9,
        cdrLightBackTop = 10,
        cdrLightBackTopRight = 11,
        /// <summary>
        /// Only some back positions exist, so the values jump from 11 to 14 and then 17, and not
        /// every number from 9 to 17 is a member.
        /// </summary>
        cdrLightBackRight = 14,
        cdrLightBackBottomRight = 17,
    }
}
