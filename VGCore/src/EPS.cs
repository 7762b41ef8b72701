/*
 * The EPS coclass interface: IVGEPS under the name that callers use, created as
 * EPSClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EPSClass))]
    public interface EPS : IVGEPS
    {
    }
}
