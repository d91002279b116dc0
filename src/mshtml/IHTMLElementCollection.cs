/*
 * Enumerates the elements of a COM HTML collection by lining this interface's slots up with the
 * COM vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
	[ComImport]
	[Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B")]
	[TypeIdentifier]
	public interface IHTMLElementCollection : System.Collections.IEnumerable
	{
		//toString, length(設定・取得)の3つを飛ばして _newEnum の位置に合わせる
		void _VtblGap1_3();

		/// <summary>
		/// Declared with new so that it hides IEnumerable.GetEnumerator, and foreach over this
		/// interface calls this COM slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		new System.Collections.IEnumerator GetEnumerator();
	}
}
