/*
 * The HatchFills coclass interface: IVGHatchFills under the name that callers use, created as
 * HatchFillsClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(HatchFillsClass))]
    public interface HatchFills : IVGHatchFills
    {
    }
}
