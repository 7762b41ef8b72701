/*
 * Wraps a lens effect as a creatable COM class that can freeze or unfreeze the lens and ungroup it
 * into a ShapeRange.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE0035-BB70-4076-A7A4-B57024E9BD71"), ClassInterface(ClassInterfaceType.None)]
    public class EffectLensClass : IVGEffectLens, EffectLens
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern void Freeze();
        [DispId(0x60020003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Unfreeze();
        /// <summary>
        /// Ungroup returns the resulting shapes as a ShapeRange COM interface.
        /// </summary>
        [DispId(0x60020004), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ShapeRange Ungroup();
    }
}
