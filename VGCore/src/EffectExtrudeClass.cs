/*
 * Wraps an extrusion effect as a creatable COM class. Its lights are read and set by index, either
 * one property at a time or all at once through SetLight. The extrusion can also be rotated,
 * bevelled, or copied from another extrusion.
 */
namespace VGCore
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4BBE0034-BB70-4076-A7A4-B57024E9BD71"), ClassInterface(ClassInterfaceType.None)]
    public class EffectExtrudeClass : IVGEffectExtrude, EffectExtrude
    {
        /// <summary>
        /// Each get_/set_ pair shares one dispatch id, 0x60020022 for position and 0x60020024 for
        /// intensity, so each pair acts as one indexed property; Index picks the light.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020022)]
        public virtual extern cdrExtrudeLightPosition get_LightPosition([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020022)]
        public virtual extern void set_LightPosition([In] int Index, [In, MarshalAs(UnmanagedType.I4)] cdrExtrudeLightPosition pVal);
        [DispId(0x60020024), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_LightIntensity([In] int Index);
        [DispId(0x60020024), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LightIntensity([In] int Index, [In] int pVal);
        [DispId(0x6002002c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Rotate([In] double AngleX, [In] double AngleY, [In] double AngleZ);
        [DispId(0x6002002d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBevel([In] double Depth, [In] double Angle, [In] bool ShowBevelOnly);
        /// <summary>
        /// Sets position and intensity for one light in a single call; the two indexed properties
        /// set the same values separately.
        /// </summary>
        [DispId(0x6002002e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLight([In] int Index, [In, MarshalAs(UnmanagedType.I4)] cdrExtrudeLightPosition Position, [In] int LightIntensity);
        [DispId(0x6002002f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface), In] EffectExtrude Source);
    }
}
