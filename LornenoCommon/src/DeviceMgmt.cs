using System;
using System.Collections;
using System.IO;

namespace Lorneno.Common.DeviceMgmt
{
	/// <summary>
	/// The volume devices of this machine, read from System.IO.DriveInfo.
	/// </summary>
	public class VolumeDeviceClass
	{
		public ArrayList Devices
		{
			get
			{
				ArrayList arrDevices = new ArrayList();
				foreach (DriveInfo objDrive in DriveInfo.GetDrives())
				{
					arrDevices.Add(new Volume(objDrive));
				}
				return arrDevices;
			}
		}
	}

	/// <summary>
	/// One volume: its logical drive without the trailing separator ("A:"), and whether it is a floppy
	/// (a removable drive A: or B:).
	/// </summary>
	public class Volume
	{
		private string _LogicalDrive;
		private bool _IsFloppy;

		public Volume(DriveInfo objDrive)
		{
			_LogicalDrive = objDrive.Name.TrimEnd(Path.DirectorySeparatorChar);
			string strLetter = _LogicalDrive.ToUpper();
			_IsFloppy = objDrive.DriveType == System.IO.DriveType.Removable && (strLetter == "A:" || strLetter == "B:");
		}

		public string LogicalDrive
		{
			get { return _LogicalDrive; }
		}

		public bool IsFloppy
		{
			get { return _IsFloppy; }
		}
	}
}
