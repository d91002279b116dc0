/*
 * Declares a dispatch-only COM view of an HTML document, extending IHTMLDocument with one
 * read-only body property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
	[ComImport]
	[TypeIdentifier]
	[Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLDocument2 : mshtml.IHTMLDocument
	{
		/// <summary>
		/// IDispatch calls find this member by ID 1004, not by its name.
		/// </summary>
		[DispId(1004)]
		mshtml.IHTMLElement body
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1004)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
