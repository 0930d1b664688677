// Stub: stand-in for PrimoSoftware.HpCde.DataDisc and DataFile. A data disc's layout is a tree of DataFiles under a
// root; writing it copies each file into the device's folder at its place in the tree, asking OnContinueBurn
// before each file (a "no" ends the burn with DataDiscError.Interrupted) and reporting each file and the progress.
using System;
using System.Collections;
using System.IO;

namespace PrimoSoftware.HpCde
{
	public delegate bool DataDisc_ContinueBurnEventHandler(object sender, EventArgs e);
	public delegate void DataDisc_ProgressEventHandler(object sender, DataDisc_ProgressEventArgs e);
	public delegate void DataDisc_StatusEventHandler(object sender, DataDisc_StatusEventArgs e);
	public delegate void DataDisc_FileStatusEventHandler(object sender, DataDisc_FileStatusEventArgs e);

	public class DataDisc_ProgressEventArgs : EventArgs
	{
		private long _Position, _All;

		public DataDisc_ProgressEventArgs(long lnPosition, long lnAll)
		{
			_Position = lnPosition;
			_All = lnAll;
		}

		public long Position
		{
			get {return _Position;}
		}

		public long All
		{
			get {return _All;}
		}
	}

	public class DataDisc_StatusEventArgs : EventArgs
	{
		private DataDiscStatus _Status;

		public DataDisc_StatusEventArgs(DataDiscStatus eStatus)
		{
			_Status = eStatus;
		}

		public DataDiscStatus Status
		{
			get {return _Status;}
		}
	}

	public class DataDisc_FileStatusEventArgs : EventArgs
	{
		private string _FileName;
		private int _PercentWritten;

		public DataDisc_FileStatusEventArgs(string strFileName, int iPercentWritten)
		{
			_FileName = strFileName;
			_PercentWritten = iPercentWritten;
		}

		/// <summary>
		/// The source path of the file.
		/// </summary>
		public string FileName
		{
			get {return _FileName;}
		}

		public int PercentWritten
		{
			get {return _PercentWritten;}
		}
	}

	/// <summary>
	/// A file or folder of a disc layout. Disposing it keeps it in the layout it was added to.
	/// </summary>
	public class DataFile : IDisposable
	{
		private ArrayList _Items = new ArrayList();

		public bool IsDirectory;
		/// <summary>
		/// The source of a file.
		/// </summary>
		public string FilePath;
		/// <summary>
		/// The name on the disc.
		/// </summary>
		public string LongFilename;
		public string ShortFilename;
		public DateTime FileTime;

		/// <summary>
		/// A folder keeps no hidden flag of its own.
		/// </summary>
		public void SetHiddenAttribute(ImageType eImageType, bool bHidden)
		{
		}

		public void AddItem(DataFile objItem)
		{
			_Items.Add(objItem);
		}

		internal ArrayList Items
		{
			get {return _Items;}
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// A data disc burned on a device.
	/// </summary>
	public class DataDisc : IDisposable
	{
		private DataFile _Root;
		private DataDiscError _LastError = DataDiscError.Success;
		private int _LastSystemError;

		public Device Device;
		public int SessionStartAddress;
		public int LoadTrackLayout;
		public ImageType ImageType;
		public int ImageConstraints;
		public bool TranslateFilenames;
		public bool AddVersionToIsoNames;
		public bool Bootable;
		public BootEmulation BootEmulation;
		public string BootImageFile;
		public short BootLoadSegment;
		public short BootSectorCount;
		public string VolumeLabel;
		/// <summary>
		/// A simulated burn goes through the files and writes nothing.
		/// </summary>
		public bool SimulateBurn;
		public bool EjectAfterBurn;
		public int WriteSpeed;
		public WriteMethod WriteMethod;
		public bool CdRomXa;
		public bool CloseDisk;
		public bool CacheSmallFiles;

		public event DataDisc_ContinueBurnEventHandler OnContinueBurn;
		public event DataDisc_ProgressEventHandler OnProgress;
		public event DataDisc_StatusEventHandler OnStatus;
		public event DataDisc_FileStatusEventHandler OnFileStatus;

		public DataDiscError LastError
		{
			get {return _LastError;}
		}

		public int LastSystemError
		{
			get {return _LastSystemError;}
		}

		/// <summary>
		/// The layout to burn: the root folder and what was added under it.
		/// </summary>
		public bool SetImageLayout(DataFile objRoot)
		{
			_Root = objRoot;
			return true;
		}

		/// <summary>
		/// Copies the layout's files into the device's folder. False with LastError Interrupted when
		/// OnContinueBurn says no, with SystemError when a file cannot be copied.
		/// </summary>
		public bool WriteToDisc(bool bBurn)
		{
			ArrayList alSources = new ArrayList(), alTargets = new ArrayList();
			_LastError = DataDiscError.Success;
			if (_Root != null)
				AddFiles(_Root, Device.Folder, alSources, alTargets);
			long lnAll = 0, lnPosition = 0;
			foreach (string strSource in alSources)
				lnAll += new FileInfo(strSource).Length;
			lnAll = Math.Max(lnAll, 1);

			RaiseStatus(DataDiscStatus.DeviceReady);
			RaiseStatus(DataDiscStatus.Writing);
			for (int i = 0; i < alSources.Count; i++)
			{
				if (OnContinueBurn != null && !OnContinueBurn(this, EventArgs.Empty))
				{
					_LastError = DataDiscError.Interrupted;
					return false;
				}
				string strSource = (string)alSources[i];
				try
				{
					if (!SimulateBurn)
					{
						Directory.CreateDirectory(Path.GetDirectoryName((string)alTargets[i]));
						File.Copy(strSource, (string)alTargets[i], true);
					}
				}
				catch (IOException ex)
				{
					_LastError = DataDiscError.SystemError;
					_LastSystemError = ex.HResult & 0xFFFF;
					return false;
				}
				catch (UnauthorizedAccessException ex)
				{
					_LastError = DataDiscError.SystemError;
					_LastSystemError = ex.HResult & 0xFFFF;
					return false;
				}
				lnPosition += new FileInfo(strSource).Length;
				if (OnFileStatus != null)
					OnFileStatus(this, new DataDisc_FileStatusEventArgs(strSource, 100));
				if (OnProgress != null)
					OnProgress(this, new DataDisc_ProgressEventArgs(lnPosition, lnAll));
			}
			RaiseStatus(DataDiscStatus.ClosingMedia);
			return true;
		}

		public void Dispose()
		{
		}

		private void RaiseStatus(DataDiscStatus eStatus)
		{
			if (OnStatus != null)
				OnStatus(this, new DataDisc_StatusEventArgs(eStatus));
		}

		/// <summary>
		/// The files under a layout folder with their places on the disc (its folders are made on the disc); the root's own
		/// name ("\") is no part of them.
		/// </summary>
		private void AddFiles(DataFile objFolder, string strFolder, ArrayList alSources, ArrayList alTargets)
		{
			foreach (DataFile objItem in objFolder.Items)
			{
				string strTarget = Path.Combine(strFolder, objItem.LongFilename);
				if (objItem.IsDirectory)
				{
					if (!SimulateBurn)
						Directory.CreateDirectory(strTarget);
					AddFiles(objItem, strTarget, alSources, alTargets);
				}
				else
				{
					alSources.Add(objItem.FilePath);
					alTargets.Add(strTarget);
				}
			}
		}
	}
}
