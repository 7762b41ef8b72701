/*
 * Corner styles: round, scallop and chamfer, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrCornerType
    {
        cdrCornerTypeRound = 0,
        cdrCornerTypeScallop = 1,
        cdrCornerTypeChamfer = 2,
    }
}
