/*
 * Wraps the application's collection of macro projects. Callers can walk the projects with
 * foreach, load a project from a file, or create a new one. Load and Create both hand back the
 * project as a GMSProject interface.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[ComImport]
	[Guid("4BBE00BB-BB70-4076-A7A4-B57024E9BD71")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(2)]
	public class GMSProjectsClass : IVGGMSProjects, GMSProjects, IEnumerable
	{
		/// <summary>
		/// Dispatch ID -4 is the standard COM new-enumerator slot. The custom marshaler turns the
		/// IEnumVARIANT it returns into a .NET IEnumerator.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual IEnumerator GetEnumerator();

		/// <summary>
		/// CopyFile and ForAllUsers both default to false when the caller leaves them out.
		/// </summary>
		[DispId(1610743811)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual GMSProject Load([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][Optional][DefaultParameterValue(false)] bool CopyFile, [In][Optional][DefaultParameterValue(false)] bool ForAllUsers);

		[DispId(1610743812)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual GMSProject Create([In][MarshalAs(UnmanagedType.BStr)] string Name, [In][Optional][DefaultParameterValue(false)] bool ForAllUsers, [In][Optional][MarshalAs(UnmanagedType.BStr)] string FileName);
	}
}
