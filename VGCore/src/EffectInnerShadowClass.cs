/*
 * Wraps an inner shadow effect as a creatable COM class whose one member sets the offset from two
 * doubles. It has the same signature as the drop shadow's SetOffset but a different dispatch id.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE00CC-BB70-4076-A7A4-B57024E9BD71")]
    public class EffectInnerShadowClass : IVGEffectInnerShadow, EffectInnerShadow
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern void SetOffset([In] double OffsetX, [In] double OffsetY);
    }
}
