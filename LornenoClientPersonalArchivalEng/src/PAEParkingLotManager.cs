using System;
using System.IO;
using Lorneno.Common;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// The archival engine's parking lot: files gone from disk that an archival set still holds.
	/// They are the recycle archival files with a set write time (ArchivalListManager.GetParkingFiles),
	/// from which a restore picks them.
	/// </summary>
	public class PAEParkingLotManager
	{
		/// <summary>
		/// Parks a file that left the archival list: an archived file with no recycle row yet gets
		/// its recycle row (the same ID).
		/// </summary>
		public void UpdateParkingFile(ArchivalFile objAF)
		{
			if (objAF.ArchivalSetWriteTime == DateTime.MinValue)
				return;
			if (ArchivalListManager.CreateArchivalListManager().GetRecycleArchivalFile(objAF.ArchivalFileID) == null)
			{
				DBManager objDBMgr = DBManager.CreateInstance(Path.Combine(Helper.GetApplicationDataDirectory(), "LornenoFile.gdb"), "LornenoFile", "SYSDBA", "masterkey");
				objDBMgr.Create(ConvertType.ConvertTo(objAF));
			}
		}

		/// <summary>
		/// The root of the volume that holds the path: "D:\" on Windows, elsewhere the mount point
		/// the path lies under.
		/// </summary>
		public string GetVolumeLetter(string strPath)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return Path.GetPathRoot(strPath);
			string strFullPath = Path.GetFullPath(strPath);
			string strVolume = Path.GetPathRoot(strFullPath);
			foreach (DriveInfo objDrive in DriveInfo.GetDrives())
			{
				string strRoot = objDrive.RootDirectory.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				if (strRoot.Length > strVolume.Length && (strFullPath + Path.DirectorySeparatorChar).StartsWith(strRoot))
					strVolume = strRoot;
			}
			return strVolume;
		}
	}
}
