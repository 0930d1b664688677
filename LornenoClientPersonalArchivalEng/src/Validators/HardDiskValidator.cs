using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;

using Lorneno.Common;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Validators
{
	/// <summary>
	/// Summary description for HardDiskValidator.
	/// </summary>
	public class HardDiskValidator : IMediaValidator  
	{

		#region Private Variables
		// To maintain the amount of extra space required on the disk for necessary system usage.
		private const long lnOverheadSize = 2 * 1024 * 1024;
		string strDestinationPath;
		#endregion
    
		#region Constructor
		public HardDiskValidator()
		{
		}
		#endregion
	

		#region GetAvailableSpace
		public long GetAvailableSpace()
		{
			long lnFreeBytesAvailable;
			long lnTotalNumberOfBytes;
			long lnTotalNumberOfFreeBytes;

			try
			{
				/*
				 * Copy.cs does not handle UnauthorizedAccessException thrown if write permissions
				 * are not present.  The additional lines below helps in creating the exception. 
				 * */
				string strCheckFolder = Path.Combine(strDestinationPath, Guid.NewGuid().ToString());
				Directory.CreateDirectory(strCheckFolder);
				try
				{
					AccessRightsHelper.HasRights(strCheckFolder, 
						WindowsIdentity.GetCurrent(),Win32Interop.RIGHTS.GENERIC_READ | Win32Interop.RIGHTS.GENERIC_WRITE, true);
				}
				finally
				{
					try
					{
						Directory.Delete(strCheckFolder);
					}
					catch{}
				}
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
					throw new UnauthorizedAccessException(ioEx.Message);
				}
				else
				{
					throw ioEx;
				}
			}
			catch(Win32Exception win32Ex)
			{
				throw new UnauthorizedAccessException(win32Ex.Message);
			}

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
			return true;
		} 
		#endregion
	
		#region GetWritableMedia
		public ArchivalMedia[] GetWritableMedia()
		{
			return null;
		} 
		#endregion
	
		#region IsMediaPresent
		public bool IsMediaPresent(string sDestinationPath)
		{
			bool bIsDirectoryExists = Directory.Exists(sDestinationPath);
			return bIsDirectoryExists;
		} 
		#endregion
	
		#region GetMediaType
		public MediaType GetMediaType()
		{
			if (strDestinationPath.Length == 0)
			{
				throw new MediaValidatorException("Must Call Initialize before Caliing GetMediaType");
			}
	
			MediaType mediaType = MediaType.HDD;
			return mediaType;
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
        
		#region IDisposable Members
		public void Dispose()
		{
		}
		#endregion
	}

}
