/*
 * Wraps a generic effect as a creatable COM class that can clear the effect or separate it into a
 * ShapeRange.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE002C-BB70-4076-A7A4-B57024E9BD71")]
    public class EffectClass : IVGEffect, Effect
    {
        [DispId(0x6002000f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// The ShapeRange is returned as a COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ShapeRange Separate();
    }
}
