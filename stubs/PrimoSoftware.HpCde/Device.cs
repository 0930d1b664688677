// Stub: stand-in for PrimoSoftware.HpCde.Device, a CD or DVD writer whose disc is a folder (see HpCde.cs for its
// setting). Blank state, capacity and free space (in 2048-byte sectors) come from the folder; erasing or formatting
// a rewritable disc empties it.
using System;
using System.IO;

namespace PrimoSoftware.HpCde
{
	public delegate void Device_EraseEventHandler(object sender, Device_EraseEventArgs e);
	public delegate void Device_FormatEventHandler(object sender, Device_FormatEventArgs e);

	public class Device_EraseEventArgs : EventArgs
	{
		private float _Progress;

		public Device_EraseEventArgs(float fProgress)
		{
			_Progress = fProgress;
		}

		/// <summary>
		/// Percent done.
		/// </summary>
		public float Progress
		{
			get {return _Progress;}
		}
	}

	public class Device_FormatEventArgs : EventArgs
	{
		private float _Progress;

		public Device_FormatEventArgs(float fProgress)
		{
			_Progress = fProgress;
		}

		/// <summary>
		/// Percent done.
		/// </summary>
		public float Progress
		{
			get {return _Progress;}
		}
	}

	/// <summary>
	/// What ReadDiskInfo tells of the disc.
	/// </summary>
	public class DiskInfo
	{
		public int LastTrack;
		public DiskStatus StatusOfDisk;
	}

	public class Device : IDisposable
	{
		private const int SectorSize = 2048;
		private char _DriveLetter;
		private bool _IsDVD, _IsReWritable;
		private int _Capacity;
		private string _Folder;
		private int _WriteSpeed;

		public event Device_EraseEventHandler OnErase;
		public event Device_FormatEventHandler OnFormat;

		/// <summary>
		/// strSetting is "&lt;CD|DVD&gt;;&lt;R|RW&gt;;&lt;capacity in MB&gt;;&lt;folder&gt;".
		/// </summary>
		internal Device(char cDriveLetter, string strSetting)
		{
			string[] arrParts = strSetting.Split(new char[] {';'}, 4);
			_DriveLetter = cDriveLetter;
			_IsDVD = arrParts[0].Trim().ToUpper() == "DVD";
			_IsReWritable = arrParts[1].Trim().ToUpper() == "RW";
			_Capacity = (int)(long.Parse(arrParts[2].Trim()) * 1024L * 1024L / SectorSize);
			_Folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, arrParts[3].Trim()));
			Directory.CreateDirectory(_Folder);
			_WriteSpeed = MaxWriteSpeed;
		}

		/// <summary>
		/// The folder that holds the disc's contents.
		/// </summary>
		internal string Folder
		{
			get {return _Folder;}
		}

		public char DriveLetter
		{
			get {return _DriveLetter;}
		}

		public string Description
		{
			get {return (_IsDVD ? "DVD" : "CD") + (_IsReWritable ? "-RW" : "-R") + " folder burner " + _Folder;}
		}

		public bool WritePossible
		{
			get {return true;}
		}

		public bool DVDWritePossible
		{
			get {return _IsDVD;}
		}

		public bool MediaIsReWritable
		{
			get {return _IsReWritable;}
		}

		public bool MediaIsBlank
		{
			get {return Directory.GetFileSystemEntries(_Folder).Length == 0;}
		}

		public bool MediaIsDVD
		{
			get {return _IsDVD;}
		}

		public MediaProfile MediaProfile
		{
			get
			{
				if (_IsDVD)
					return _IsReWritable ? MediaProfile.MediaDvdPlusRW : MediaProfile.DvdPlusR;
				return _IsReWritable ? MediaProfile.CdRW : MediaProfile.CdR;
			}
		}

		/// <summary>
		/// No background format runs on a folder.
		/// </summary>
		public BgFormatStatus BgFormatStatus
		{
			get {return BgFormatStatus.NotRunning;}
		}

		public int MaxWriteSpeed
		{
			get {return _IsDVD ? 16 : 48;}
		}

		public int WriteSpeed
		{
			set {_WriteSpeed = value;}
		}

		/// <summary>
		/// Disc size in sectors.
		/// </summary>
		public int MediaCapacity
		{
			get {return _Capacity;}
		}

		/// <summary>
		/// Sectors not taken by the folder's files.
		/// </summary>
		public int MediaFreeSpace
		{
			get {return Math.Max(0, _Capacity - UsedSectors());}
		}

		/// <summary>
		/// A new session starts after the sectors in use.
		/// </summary>
		public int NewSessionStartAddress
		{
			get {return UsedSectors();}
		}

		/// <summary>
		/// A folder burner has no device errors of its own: failures are the data disc's.
		/// </summary>
		public int LastError
		{
			get {return 0;}
		}

		public int LastSystemError
		{
			get {return 0;}
		}

		/// <summary>
		/// Empties a rewritable disc; a write-once disc cannot be erased.
		/// </summary>
		public bool Erase(bool bQuick)
		{
			if (!_IsReWritable)
				return false;
			if (OnErase != null)
				OnErase(this, new Device_EraseEventArgs(0));
			Empty();
			if (OnErase != null)
				OnErase(this, new Device_EraseEventArgs(100));
			return true;
		}

		/// <summary>
		/// A quick or complete format empties a rewritable disc; a background format has nothing to do.
		/// </summary>
		public bool Format(FormatType eType, int iReserved, bool bRestart)
		{
			if (eType == FormatType.BackgroundStart || eType == FormatType.BackgroundWait)
				return true;
			if (!_IsReWritable)
				return false;
			if (OnFormat != null)
				OnFormat(this, new Device_FormatEventArgs(0));
			Empty();
			if (OnFormat != null)
				OnFormat(this, new Device_FormatEventArgs(100));
			return true;
		}

		/// <summary>
		/// A blank disc holds the one empty track; a written one is open for the next session.
		/// </summary>
		public bool ReadDiskInfo(DiskInfo objDiskInfo)
		{
			bool bBlank = MediaIsBlank;
			objDiskInfo.LastTrack = bBlank ? 1 : 2;
			objDiskInfo.StatusOfDisk = bBlank ? DiskStatus.Empty : DiskStatus.Open;
			return true;
		}

		/// <summary>
		/// A folder has no tray.
		/// </summary>
		public void Eject(bool bEject)
		{
		}

		public void Dispose()
		{
		}

		private int UsedSectors()
		{
			long lnSectors = 0;
			foreach (string strFile in Directory.GetFiles(_Folder, "*", SearchOption.AllDirectories))
				lnSectors += (new FileInfo(strFile).Length + SectorSize - 1) / SectorSize;
			return (int)lnSectors;
		}

		private void Empty()
		{
			foreach (string strDirectory in Directory.GetDirectories(_Folder))
				Directory.Delete(strDirectory, true);
			foreach (string strFile in Directory.GetFiles(_Folder))
				File.Delete(strFile);
		}
	}
}
