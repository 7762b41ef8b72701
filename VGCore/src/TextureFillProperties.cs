/*
 * The TextureFillProperties coclass interface: IVGTextureFillProperties under the name that callers use, created as
 * TextureFillPropertiesClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(TextureFillPropertiesClass))]
    public interface TextureFillProperties : IVGTextureFillProperties
    {
    }
}
