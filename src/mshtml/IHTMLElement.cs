/*
 * Gives managed code read and write access to the innerText of a COM HTML element through
 * IDispatch, passing the text as a BSTR in both directions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
	[ComImport]
	[Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLElement
	{
		[DispId(-2147417085)]
		string innerText
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-2147417085)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
			// The getter and the setter carry the same dispatch id, so both reach one property.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-2147417085)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}
}
