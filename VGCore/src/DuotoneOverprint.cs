/*
 * The DuotoneOverprint coclass interface: IVGDuotoneOverprint under the name that callers use, created as
 * DuotoneOverprintClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(DuotoneOverprintClass))]
    public interface DuotoneOverprint : IVGDuotoneOverprint
    {
    }
}
