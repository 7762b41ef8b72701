/*
 * Wraps a distortion effect as a creatable COM class with one member, CenterDistortion, which
 * takes no arguments and returns nothing; all of its work runs in the COM object.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE0031-BB70-4076-A7A4-B57024E9BD71")]
    public class EffectDistortionClass : IVGEffectDistortion, EffectDistortion
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000e)]
        public virtual extern void CenterDistortion();
    }
}
