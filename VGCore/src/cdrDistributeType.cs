/*
 * Distribution modes as bits, with the horizontal ones on 1 to 4 and the vertical ones on 8 to 32.
 */
namespace VGCore
{
    public enum cdrDistributeType
    {
        cdrDistributeLeft = 1,
        cdrDistributeRight = 2,
        /// <summary>
        /// 3 is Left plus Right (1 | 2).
        /// </summary>
        cdrDistributeHCenter = 3,
        cdrDistributeHSpacing = 4,
        cdrDistributeTop = 8,
        cdrDistributeBottom = 16,
        /// <summary>
        /// 24 is Top plus Bottom (8 | 16).
        /// </summary>
        cdrDistributeVCenter = 24,
        cdrDistributeVSpacing = 32,
    }
}
