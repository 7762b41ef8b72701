/*
 * The TextureFill coclass interface: IVGTextureFill under the name that callers use, created as
 * TextureFillClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(TextureFillClass))]
    public interface TextureFill : IVGTextureFill
    {
    }
}
