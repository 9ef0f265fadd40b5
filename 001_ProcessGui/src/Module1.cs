using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ProcessGui
{
	#region UnicodeToByteChar

	/// <summary>
	/// Copies a string into a null-terminated ANSI buffer on the unmanaged heap for native calls.
	/// The pointer stays valid until Dispose.
	/// </summary>
	public class UnicodeToByteChar : System.IDisposable
	{
		public unsafe sbyte* Pointer()
		{
			return this.mpCharArray;
		}

		/// <summary>
		/// Characters with no equivalent in the ANSI code page are replaced during conversion.
		/// </summary>
		public unsafe UnicodeToByteChar(String ppString)
		{
			IntPtr lpBuffer = Marshal.StringToHGlobalAnsi(ppString);
			this.mpCharArray = (sbyte*)lpBuffer.ToPointer();
		}

		private unsafe void free()
		{
			IntPtr lpBuffer = new IntPtr(this.mpCharArray);
			Marshal.FreeHGlobal(lpBuffer);
		}


		#region IDisposable Members

		/// <summary>
		/// The buffer is freed only when disposing is true. With no finalizer, Dispose is the only
		/// path that releases it.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				unsafe
				{
					// *** free the buffer
					IntPtr lpBuffer = new IntPtr(this.mpCharArray);
					Marshal.FreeHGlobal(lpBuffer);
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);

			// *** Take yourself off the Finalization queue 
			// *** to prevent finalization code for this object from executing a second time.
			GC.SuppressFinalize(this);
		}



		private unsafe sbyte* mpCharArray;

		#endregion // *** IDisposable Members

	}
	#endregion // *** UnicodeToByteChar

	#region UnicodeToWideChar

	/// <summary>
	/// Same as the ANSI wrapper, but the buffer is UTF-16 with a terminating null, so no characters
	/// are lost.
	/// </summary>
	public class UnicodeToWideChar : System.IDisposable
	{
		#region methods

		public unsafe char* Pointer()
		{
			return this.mpCharArray;
		}

		public unsafe UnicodeToWideChar(String ppString)
		{
			IntPtr lpBuffer = Marshal.StringToHGlobalUni(ppString);
			this.mpCharArray = (char*)lpBuffer.ToPointer();
		}

		private unsafe void free()
		{
			IntPtr lpBuffer = new IntPtr(this.mpCharArray);
			Marshal.FreeHGlobal(lpBuffer);
		}

		#endregion // *** methods


		#region IDisposable

		protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// *** Release managed resources.
				IntPtr lpBuffer = new IntPtr(this.mpCharArray);
				Marshal.FreeHGlobal(lpBuffer);
			}
		}

		public void Dispose()
		{
			this.Dispose(true);

			// *** Take yourself off the Finalization queue 
			// *** to prevent finalization code for this object from executing a second time.
			GC.SuppressFinalize(this);
		}



		private unsafe char* mpCharArray;

		#endregion // *** IDisposable
	}
	#endregion // *** UnicodeToWideChar
}
