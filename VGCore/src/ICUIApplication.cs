/*
 * Declares the COM interface through which add-ins register and remove named user interface data
 * sources. It also creates image lists, screen rectangles, bitmap images, status texts and data
 * source factories. Each member is reached by its dispatch ID. A factory returned by
 * CreateDataSourceFactory has the type that the Factory parameter of RegisterDataSource expects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VGCore
{
	[Guid("9CEE000A-42A0-5980-43A3-7AA71461482C")]
	[TypeLibType(4160)]
	[ComImport]
	public interface ICUIApplication
	{
		/// <summary>
		/// Returns a bool result. CategoryList may be left out, and AutoCreateInstance defaults to
		/// false.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool RegisterDataSource([In][MarshalAs(UnmanagedType.BStr)] string DataSourceName, [In][MarshalAs(UnmanagedType.Interface)] ICUIDataSourceFactory Factory, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CategoryList, [In][Optional][DefaultParameterValue(false)] bool AutoCreateInstance);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool UnregisterDataSource([In][MarshalAs(UnmanagedType.BStr)] string DataSourceName);

		[DispId(1610743811)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ImageList CreateImageList();

		[DispId(1610743812)]
		FrameWork FrameWork
		{
			[DispId(1610743812)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Position and size are whole numbers, given as left, top, width and height rather than as
		/// two corners.
		/// </summary>
		[DispId(1610743813)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ScreenRect CreateScreenRect([In] int Left, [In] int Top, [In] int Width, [In] int Height);

		/// <summary>
		/// ImageData goes as a VARIANT, so it can carry any data type, and MaxSize defaults to
		/// zero.
		/// </summary>
		[DispId(1610743814)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		BitmapImage CreateBitmapImage([In][Optional][MarshalAs(UnmanagedType.Struct)] object ImageData, [In][Optional][DefaultParameterValue(0)] int MaxSize);

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		StatusText CreateStatusText();

		[DispId(1610743816)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string LoadLocalizedString([In][MarshalAs(UnmanagedType.BStr)] string Guid);

		/// <summary>
		/// The factory object is marshaled as an IDispatch pointer, and the result comes back as an
		/// ICUIDataSourceFactory interface.
		/// </summary>
		[DispId(1610743817)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICUIDataSourceFactory CreateDataSourceFactory([In][MarshalAs(UnmanagedType.IDispatch)] object DataSourceFactoryObject);
	}
}
