/*
 * The GMSProjects coclass interface: IVGGMSProjects under the name that callers use, created as
 * GMSProjectsClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(GMSProjectsClass))]
    public interface GMSProjects : IVGGMSProjects
    {
    }
}
