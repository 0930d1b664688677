using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Validators
{
	/// <summary>
	/// Summary description for NetworkShareValidator.
	/// </summary>
	public class NetworkShareValidator:IMediaValidator  
	{
		// To maintain the amount of extra space required on the disk for necessary system usage.
		private const long lnOverheadSize = 2 * 1024 * 1024;
		#region Private Variables
		string strDestinationPath;
		#endregion

		#region Constructor
		public NetworkShareValidator()
		{
		} 
		#endregion
	
		#region GetAvailableSpace
		public long GetAvailableSpace()
		{
			long lnFreeBytesAvailable;
			long lnTotalNumberOfBytes;
			long lnTotalNumberOfFreeBytes;

			string strCheckFilePath = Path.Combine(this.strDestinationPath, Guid.NewGuid().ToString());
			try
			{
				File.Create(strCheckFilePath).Close();
			}
			catch (IOException ioEx)
			{
				Trace.WriteLine(ioEx.Message);
				if(ioEx.Message == FileHelper.DiskFullIoExceptionMessages)
				{
					throw new DiskFullException(ioEx.Message);
				}
				else if(Marshal.GetLastWin32Error() == 1326)
				{
					throw new UnauthorizedAccessException("Destination location could not be accessed.");
				}
				else
				{
					throw ioEx;
				}
			}
			File.Delete(strCheckFilePath);

			DriveManagement.GetDiskFreeSpaceEx(this.strDestinationPath, out lnFreeBytesAvailable, out lnTotalNumberOfBytes, out lnTotalNumberOfFreeBytes);

			if (lnFreeBytesAvailable > lnOverheadSize)	
				lnFreeBytesAvailable -= lnOverheadSize;  
			else
				lnFreeBytesAvailable = 0;

			return lnFreeBytesAvailable;
		}      	
		#endregion

		#region Initialize
		public bool Initialize(string destPath)
		{
			this.strDestinationPath = destPath;

			int iConnectionFlags = 0;
			bool bIsConnected;
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				bIsConnected = Win32Interop.InternetGetConnectedState(ref iConnectionFlags, 0);
				//to retry the connection if not connected
				bIsConnected = Win32Interop.InternetGetConnectedState(ref iConnectionFlags, 0);
			}
			else
			{
				// wininet is Windows only; elsewhere the share is a mounted folder
				bIsConnected = NetworkInterface.GetIsNetworkAvailable();
			}
			if(!bIsConnected)
			{
				throw new NetworkDisconnectionException("Connection was disabled to Local Network");
			}
			return true;
		} 
		#endregion
	
		#region GetWritableMedia
		public ArchivalMedia[] GetWritableMedia()
		{
			return null;
		} 
		#endregion

		#region GetMediaType
		public MediaType GetMediaType()
		{
			if (strDestinationPath.Length == 0)
			{
				throw new MediaValidatorException("Must Call Initialize before Caliing GetMediaType");
			}

			MediaType mediaType = MediaType.NetworkShare;
			return mediaType;
		} 
		#endregion
    
		#region IDisposable Members
		public void Dispose()
		{
		}
		#endregion
    
		#region NET FrameWork does not support the GetDiskFreeSpaceEx method for getting available space, so the corresponding Win32 API's are used.
		// Signature of the external method is equal to that of the associated Win32 function.   		

		// GetDiskFreeSpaceEx function retreives information about the amount of space that is available on a disk volume, which is the
		// total amount of space on the disk or the amount of space the user can access. It obtains this information based on 
		// security consideration, so the amount of space the user can access may differ from the total amount of free space on the disks.
		[DllImport("Kernel32.dll", CharSet=CharSet.Unicode)]
		static extern bool GetDiskFreeSpaceEx(
			string strPath,                      // path name of any root directory on the disk to obtain free space for  , The trailing backslash, "\" is required. 
			out long lpFreeBytesAvailable,    // address of the variable to be filled with the amount of free space available to the caller, in bytes 
			out long lpTotalNumberOfBytes,    // address of the variable to be filled with the total amount of disk space, in bytes
			out long lpTotalNumberOfFreeBytes // address of the variable to be filled with the total amount of free space on the disk, in bytes.
			);

		#endregion
	}

}
