/*
 * File format versions. Each numbered member's value equals its number, and cdrCurrentVersion is
 * 0.
 */
namespace VGCore
{
    public enum cdrFileVersion
    {
        cdrCurrentVersion = 0,
        cdrVersion5 = 5,
        cdrVersion6 = 6,
        cdrVersion7 = 7,
        cdrVersion8 = 8,
        cdrVersion9 = 9,
        cdrVersion10 = 10,
        cdrVersion11 = 11,
        cdrVersion12 = 12,
        cdrVersion13 = 13,
        /// <summary>
        /// Members are not declared in numeric order: 1 to 4 and 105 come after 13. Use the values,
        /// not the declaration position, when ordering versions.
        /// </summary>
        cdrVersion1 = 1,
        cdrVersion2 = 2,
        cdrVersion3 = 3,
        cdrVersion4 = 4,
        cdrVersion105 = 105,
        cdrVersion14 = 14,
        cdrVersion15 = 15,
        cdrVersion16 = 16,
        cdrVersion17 = 17,
        cdrVersion18 = 18,
        cdrVersion19 = 19,
        cdrVersion20 = 20,
        cdrVersion21 = 21,
        cdrVersion22 = 22,
        cdrVersion23 = 23,
        cdrVersion24 = 24,
        cdrVersion25 = 25,
        cdrVersion26 = 26,
        cdrVersion27 = 27,
    }
}
