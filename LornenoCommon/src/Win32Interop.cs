using System;
using System.Runtime.InteropServices;

namespace Lorneno.Common
{
	/// <summary>
	/// The Windows calls that the engine makes directly: opening a file or folder handle, the last
	/// error, and the connection state.
	/// </summary>
	public sealed class Win32Interop
	{
		/// <summary>
		/// Private, because the class only holds static imports and is never instantiated.
		/// </summary>
		private Win32Interop()
		{
		}

		[Flags]
		public enum EFileAccess : uint
		{
			GenericRead = 0x80000000,
			GenericWrite = 0x40000000
		}

		[Flags]
		public enum EFileShare : uint
		{
			None = 0,
			Read = 1,
			Write = 2
		}

		public enum ECreationDisposition : uint
		{
			OpenExisting = 3
		}

		[Flags]
		public enum EFileAttributes : uint
		{
			/// <summary>
			/// FILE_FLAG_BACKUP_SEMANTICS: CreateFileW needs it to return a handle to a folder.
			/// </summary>
			BackupSemantics = 0x02000000
		}

		[Flags]
		public enum RIGHTS : uint
		{
			GENERIC_READ = 0x80000000,
			GENERIC_WRITE = 0x40000000
		}

		/// <summary>
		/// On failure this returns INVALID_HANDLE_VALUE (-1), not zero. Every handle it does return
		/// must be passed to CloseHandle.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		public static extern IntPtr CreateFileW(string lpFileName, EFileAccess dwDesiredAccess, EFileShare dwShareMode,
			IntPtr lpSecurityAttributes, ECreationDisposition dwCreationDisposition, EFileAttributes dwFlagsAndAttributes,
			IntPtr hTemplateFile);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool CloseHandle(IntPtr hObject);

		[DllImport("kernel32.dll")]
		public static extern int GetLastError();

		/// <summary>
		/// The second argument must be 0.
		/// </summary>
		[DllImport("wininet.dll")]
		public static extern bool InternetGetConnectedState(ref int Description, int ReservedValue);
	}
}
