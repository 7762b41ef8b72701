/*
 * The ExtrudeVanishingPoint coclass interface: IVGExtrudeVanishingPoint under the name that callers use, created as
 * ExtrudeVanishingPointClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(ExtrudeVanishingPointClass))]
    public interface ExtrudeVanishingPoint : IVGExtrudeVanishingPoint
    {
    }
}
