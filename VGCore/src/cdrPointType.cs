/*
 * Point kinds. The visible snap members are single bits from 1 to 32, so they can be combined with
 * OR.
 */
using System.Runtime.InteropServices;

namespace VGCore
{
    public enum cdrPointType
    {
        /// <summary>
        /// These two members are hidden by TypeLibVarFlags.FHidden (64), and cdrFreePoint shares 1
        /// with cdrSnapPointUser.
        /// </summary>
        [TypeLibVar(64)]
        cdrSnapPoint = 0,
        [TypeLibVar(64)]
        cdrFreePoint = 1,
        cdrSnapPointUser = 1,
        cdrSnapPointObject = 2,
        cdrSnapPointBBox = 4,
        cdrSnapPointEdge = 8,
        cdrSnapPointFree = 16,
        cdrSnapPointAuto = 32,
    }
}
