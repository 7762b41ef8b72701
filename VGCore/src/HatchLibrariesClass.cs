/*
 * Wraps the set of hatch libraries, so callers can look one up by name or walk all of them with
 * foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE004C-BB70-4076-A7A4-B57024E9BD71")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	public class HatchLibrariesClass : IVGHatchLibraries, HatchLibraries, IEnumerable
	{
		/// <summary>
		/// The match comes back as a HatchLibrary interface marshaled from COM.
		/// </summary>
		[DispId(1610743810)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual HatchLibrary Find([In][MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// Dispatch ID -4 marks the COM enumerator that foreach uses through the custom marshaler.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual IEnumerator GetEnumerator();
	}
}
