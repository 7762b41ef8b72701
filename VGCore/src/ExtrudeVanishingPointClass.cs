/*
 * Wraps an extrusion vanishing point as a creatable COM class. Its one member, Share, takes
 * another EffectExtrude as its source and returns a bool from the COM object.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE003F-BB70-4076-A7A4-B57024E9BD71"), ClassInterface(ClassInterfaceType.None)]
    public class ExtrudeVanishingPointClass : IVGExtrudeVanishingPoint, ExtrudeVanishingPoint
    {
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Share([In, MarshalAs(UnmanagedType.Interface)] EffectExtrude Source);
    }
}
