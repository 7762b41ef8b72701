/*
 * Document page layouts, from full page to tri-fold brochure, valued 0 to 6.
 */
namespace VGCore
{
    public enum cdrDocLayout
    {
        cdrDocFullPage = 0,
        cdrDocBook = 1,
        cdrDocBooklet = 2,
        cdrDocTentCard = 3,
        cdrDocSideFoldCard = 4,
        cdrDocTopFoldCard = 5,
        cdrDocTriFoldBrochure = 6,
    }
}
