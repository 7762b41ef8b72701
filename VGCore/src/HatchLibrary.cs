/*
 * The HatchLibrary coclass interface: IVGHatchLibrary under the name that callers use, created as
 * HatchLibraryClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(HatchLibraryClass))]
    public interface HatchLibrary : IVGHatchLibrary
    {
    }
}
