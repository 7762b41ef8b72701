/*
 * The TextVariableAxes coclass interface: IVGTextVariableAxes under the name that callers use, created as
 * TextVariableAxesClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(TextVariableAxesClass))]
    public interface TextVariableAxes : IVGTextVariableAxes
    {
    }
}
