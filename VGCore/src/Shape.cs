/*
 * The Shape coclass interface: IVGShape under the name that callers use.
 */
namespace VGCore
{
    public interface Shape : IVGShape
    {
    }
}
