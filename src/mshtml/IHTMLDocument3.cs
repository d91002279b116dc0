/*
 * Declares a dispatch-only COM view of an HTML document whose one method looks up elements by
 * their name attribute.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
	[ComImport]
	[Guid("3050F485-98B5-11CF-BB82-00AA00BDCE0B")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLDocument3
	{
		/// <summary>
		/// The name goes across as a BSTR and the call is made by dispatch ID 1086.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1086)]
		[return: MarshalAs(UnmanagedType.Interface)]
		mshtml.IHTMLElementCollection getElementsByName([In][MarshalAs(UnmanagedType.BStr)] string v);
	}
}
