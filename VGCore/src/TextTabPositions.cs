/*
 * The TextTabPositions coclass interface: IVGTextTabPositions under the name that callers use, created as
 * TextTabPositionsClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(TextTabPositionsClass))]
    public interface TextTabPositions : IVGTextTabPositions
    {
    }
}
