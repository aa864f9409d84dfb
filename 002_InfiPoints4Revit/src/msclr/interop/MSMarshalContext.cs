/*
 * Marshaling helpers. marshal_context keeps a list of objects and disposes each IDisposable in it
 * when the context is disposed. UnicodeStringMarshaler copies a managed string into unmanaged
 * UTF-16 memory and writes its address into the caller's slot. PinnedStringHandle releases a
 * native array through Module1.DeleteArray.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using CrtImplementation;
using vc.cppcli.modopts;
using msclr.interop;

namespace msclr.interop
{
	internal class context_node_base
	{
		public static bool _Needs_Context = true;

		public context_node_base()
		{
		}
	}
	internal class PinnedStringHandle : context_node_base, IDisposable
	{
		private unsafe sbyte* _ptr;

		private unsafe void ReleaseOnDispose()
		{
			Module1.DeleteArray(_ptr);
			GC.KeepAlive(this);
		}

		private unsafe void ReleaseOnFinalize()
		{
			Module1.DeleteArray(_ptr);
			GC.KeepAlive(this);
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				ReleaseOnFinalize();
				return;
			}
			Module1.DeleteArray(_ptr);
			GC.KeepAlive(this);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
	internal partial class UnicodeStringMarshaler : context_node_base, IDisposable
	{
		private IntPtr _ip;

		public unsafe UnicodeStringMarshaler(char** _to_object, String _from_object)
		{
			// Marshal.StringToHGlobalUni returns IntPtr.Zero for a null string, so the caller's
			// slot then receives a null pointer.
			_ip = Marshal.StringToHGlobalUni(_from_object);
			*(long*)_to_object = (long)_ip;
			GC.KeepAlive(this);
		}

		private void ReleaseOnDispose()
		{
			FreeBuffer();
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths call FreeBuffer, so the unmanaged copy is released whether or not
			// disposing is true.
			if (!disposing)
			{
				FreeBuffer();
				return;
			}
			FreeBuffer();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	internal class marshal_context : IDisposable
	{
		public class CleanupMarker
		{
			public CleanupMarker()
			{
			}
		}

		/// <summary>
		/// Items are disposed in insertion order, and entries that are not IDisposable are skipped.
		/// </summary>
		internal readonly LinkedList<Object> _clean_up_list = new LinkedList<object>();
		public marshal_context()
		{
		}

		private void CleanUp()
		{
			foreach (Object item in _clean_up_list)
			{
				IDisposable disposable = item as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Cleanup runs only on the disposing path.
			if (disposing)
			{
				CleanUp();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}


}
