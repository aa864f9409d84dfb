using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal partial class UnicodeStringMarshaler
	{
		/// <summary>
		/// Frees the HGlobal buffer once; the pointer is cleared so a second call does nothing.
		/// </summary>
		private void FreeBuffer()
		{
			Marshal.FreeHGlobal(_ip);
			_ip = IntPtr.Zero;
		}
	}
}
