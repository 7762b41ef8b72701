/*
 * The GMSProject coclass interface: IVGGMSProject under the name that callers use, created as
 * GMSProjectClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(GMSProjectClass))]
    public interface GMSProject : IVGGMSProject
    {
    }
}
