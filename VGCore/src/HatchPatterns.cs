/*
 * The HatchPatterns coclass interface: IVGHatchPatterns under the name that callers use, created as
 * HatchPatternsClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(HatchPatternsClass))]
    public interface HatchPatterns : IVGHatchPatterns
    {
    }
}
