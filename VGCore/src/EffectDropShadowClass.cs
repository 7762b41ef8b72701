/*
 * Wraps a drop shadow effect as a creatable COM class whose one member sets the shadow offset,
 * passing both coordinates as doubles in a single call.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("4BBE0032-BB70-4076-A7A4-B57024E9BD71")]
    public class EffectDropShadowClass : IVGEffectDropShadow, EffectDropShadow
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020018)]
        public virtual extern void SetOffset([In] double OffsetX, [In] double OffsetY);
    }
}
