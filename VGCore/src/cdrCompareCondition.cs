/*
 * Five comparison conditions, valued 0 to 4 in declaration order.
 */
namespace VGCore
{
    public enum cdrCompareCondition
    {
        cdrCompareEquals,
        cdrCompareGreater,
        cdrCompareLess,
        cdrCompareAtLeast,
        cdrCompareAtMost,
    }
}
