/*
 * The HatchLibraries coclass interface: IVGHatchLibraries under the name that callers use, created as
 * HatchLibrariesClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(HatchLibrariesClass))]
    public interface HatchLibraries : IVGHatchLibraries
    {
    }
}
