/*
 * The GMSManager coclass interface: IVGGMSManager under the name that callers use, created as
 * GMSManagerClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(GMSManagerClass))]
    public interface GMSManager : IVGGMSManager
    {
    }
}
