/*
 * Wraps the patterns of a hatch fill. The collection can be walked with foreach, and its Reset
 * call, which takes no arguments, is forwarded to the application.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE004F-BB70-4076-A7A4-B57024E9BD71")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	public class HatchPatternsClass : IVGHatchPatterns, HatchPatterns, IEnumerable
	{
		/// <summary>
		/// Dispatch ID -4 is the COM enumerator slot, and the custom marshaler wraps it as an
		/// IEnumerator.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual IEnumerator GetEnumerator();

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Reset();
	}
}
