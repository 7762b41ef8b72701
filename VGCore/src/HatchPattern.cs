/*
 * The HatchPattern coclass interface: IVGHatchPattern under the name that callers use, created as
 * HatchPatternClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(HatchPatternClass))]
    public interface HatchPattern : IVGHatchPattern
    {
    }
}
