/*
 * Wraps one line pattern of a hatch fill. Callers can move its origin, read the origin back
 * through out parameters, change several properties in one call, reset it or delete it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE004E-BB70-4076-A7A4-B57024E9BD71")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	public class HatchPatternClass : IVGHatchPattern, HatchPattern
	{
		[DispId(1610743822)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Delete();

		/// <summary>
		/// SetOrigin and its GetOrigin counterpart use the same coordinate pair, X first and then
		/// Y.
		/// </summary>
		[DispId(1610743823)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SetOrigin([In] double OriginX, [In] double OriginY);

		[DispId(1610743824)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void GetOrigin(out double OriginX, out double OriginY);

		/// <summary>
		/// Unlike in AddPattern, Angle, Shift, OriginX and OriginY are VARIANTs rather than
		/// doubles, so they carry no numeric default. Spacing defaults to zero, Width and
		/// DashDotLength default to -1, and PenWidth defaults to zero.
		/// </summary>
		[DispId(1610743825)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SetProperties([In][Optional][MarshalAs(UnmanagedType.Struct)] object Angle, [In][Optional][DefaultParameterValue(0.0)] double Spacing, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Shift, [In][Optional][MarshalAs(UnmanagedType.Struct)] object OriginX, [In][Optional][MarshalAs(UnmanagedType.Struct)] object OriginY, [In][Optional][DefaultParameterValue(-1.0)] double Width, [In][Optional][MarshalAs(UnmanagedType.Interface)] Color Color, [In][Optional][MarshalAs(UnmanagedType.Interface)] OutlineStyle Style, [In][Optional][DefaultParameterValue(-1.0)] double DashDotLength, [In][Optional][DefaultParameterValue(0.0)] double PenWidth);

		[DispId(1610743826)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Reset();
	}
}
