/*
 * Cursor shapes by numeric id. The Win-prefixed shapes take 0 to 12, and the others take scattered
 * ids from 301 upward, so the values are not a running count.
 */
namespace VGCore
{
    public enum cdrCursorShape
    {
        cdrCursorWinAppStarting = 0,
        cdrCursorWinArrow = 1,
        cdrCursorWinCross = 2,
        cdrCursorWinHelp = 3,
        cdrCursorWinIbeam = 4,
        cdrCursorWinNo = 5,
        cdrCursorWinSizeAll = 6,
        cdrCursorWinSizeNeSw = 7,
        cdrCursorWinSizeNs = 8,
        cdrCursorWinSizeNwSe = 9,
        cdrCursorWinSizeWe = 10,
        cdrCursorWinUpArrow = 11,
        cdrCursorWinWait = 12,
        cdrCursorSmallcrosshair = 301,
        cdrCursorPick = 305,
        cdrCursorNodeEdit = 306,
        cdrCursorEyeDrop = 326,
        cdrCursorExtPick = 351,
        /// <summary>
        /// This has the same value as cdrCursorPick, so converting 305 back to a name may give
        /// either member.
        /// </summary>
        cdrCursorPickNone = 305,
        cdrCursorPenJoin = 380,
        cdrCursorPickOvertarget = 396,
        cdrCursorTrimSingle = 428,
        cdrCursorWeldSingle = 430,
        cdrCursorIntersectSingle = 432,
    }
}
