/*
 * The Ellipse coclass interface: IVGEllipse under the name that callers use, created as
 * EllipseClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EllipseClass))]
    public interface Ellipse : IVGEllipse
    {
    }
}
