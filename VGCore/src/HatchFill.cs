/*
 * The HatchFill coclass interface: IVGHatchFill under the name that callers use, created as
 * HatchFillClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(HatchFillClass))]
    public interface HatchFill : IVGHatchFill
    {
    }
}
