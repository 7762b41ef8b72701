/*
 * Wraps a set of hatch fills that callers can walk with foreach or search by name. Find returns
 * the match as a Fill interface.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE004B-BB70-4076-A7A4-B57024E9BD71")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	public class HatchFillsClass : IVGHatchFills, HatchFills, IEnumerable
	{
		/// <summary>
		/// The custom marshaler adapts the COM enumerator, exposed at the standard new-enumerator
		/// dispatch ID -4, to IEnumerator.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual IEnumerator GetEnumerator();

		[DispId(1610743811)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual Fill Find([In][MarshalAs(UnmanagedType.BStr)] string Name);
	}
}
