/*
 * Burns an archival set to a writable DVD drive through the disc-burning engine, or hands the
 * whole job to a CDMediaWriter when the selected drive holds writable non-DVD media. The
 * constructor lists writable drives, and Initialize picks one by drive letter, sets the image type
 * and decides between DVD and CD. AddLocation stores the set, and BeginWrite then runs straight
 * through RunOperation, Process and BurnOnTheFly on the caller's thread: optional erase, blanking,
 * building the disc tree from the set, then burning. Engine callbacks are turned into this
 * writer's events, and EndWrite clears bContinue, the flag the engine polls to keep going.
 */
using System;
using System.IO; 
using PrimoSoftware.HpCde;
using System.Text;
using Lorneno.Client.PersonalArchivalEngine.Base;
using System.Collections;
 
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
	/// <summary>
	/// Holds one engine and, during a burn, one selected device in _device. Every public write
	/// member branches on bIsCDInserted to choose between its own path and the CD writer.
	/// </summary>
	public class DVDMediaWriter: IMediaWriter 
	{
		/// <summary>
		/// Copied into each operation context as the small-file size; the cache limit next to it is
		/// also counted in sectors.
		/// </summary>
		private const int SMALL_FILE_SECTORS		= 10;
		private const int SMALL_FILES_CACHE_LIMIT	= 20000;

		private PrimoSoftware.HpCde.Engine engine;
		private char						_driveLetter;		
		/// <summary>
		/// Returned to the engine from dataCD_OnContinueBurn on each poll and checked in
		/// dataCD_OnStatus. BeginWrite sets it to true and EndWrite sets it to false.
		/// </summary>
		private bool						bContinue = true;
		private PrimoSoftware.HpCde.DeviceCollection deviceEnumerator;

		/// <summary>
		/// Position in deviceIndices, not in the engine's device list. Every device lookup goes
		/// through deviceIndices[nDevice].
		/// </summary>
		private int							nDevice;			
		private PrimoSoftware.HpCde.ImageType				_imageType;
		private	PrimoSoftware.HpCde.Device			_device;
		private ArrayList					deviceNames				= new ArrayList();
		/// <summary>
		/// Each entry is the engine device index of a writable drive, stored in the same order as
		/// the matching label in deviceNames.
		/// </summary>
		private ArrayList					deviceIndices			= new ArrayList();
		private ArchivalSet					_archivalSet;
		private CDMediaWriter objCDMediaWriter = null;
		/// <summary>
		/// Set by CheckIsCDorDVD. While true, AddLocation, BeginWrite and EndWrite forward to
		/// objCDMediaWriter.
		/// </summary>
		private bool bIsCDInserted = false;
		 

		public event EventHandler OnWritingStared;
		public event WriteErrorDelegate OnWriteError;
		public event FileWriteErrorHandler OnFileWriteError;
		public event ProgressDelegate OnWritingProgress;
		public event EventHandler OnWritingCancelled;
		public event WritingArchivalSetHandler OnWritingCompleted;
		public event FileWrittenDelegate OnFileWritten;
		public event ProcessStateChangedHandler OnWritingStateChanged;

		private delegate void ProcessDelegate(DVDOperationContext ctx);


		/// <summary>
		/// Throws if the engine cannot be initialized or reports no devices at all. A drive without
		/// WritePossible is skipped but does not cause an exception.
		/// </summary>
		public DVDMediaWriter()
		{
			
			engine = HpCde.CreateEngine();
			engine.SetLicenseInfo("ExampleLicensee", "ExampleLicensee", "YOUR-LICENSE-KEY");
			// Tries initialization with false first and retries with true. The exception is thrown
			// only when both attempts fail.
			if (!engine.Initialize(false))
				if (!engine.Initialize(true))	
					throw new Exception("Unable to initialize CD writing engine.");

			deviceEnumerator = engine.GetDevices();
			if (deviceEnumerator.Count == 0)
				throw new Exception("No devices available.");

			for (int i=0; i<deviceEnumerator.Count; i++)
			{
				PrimoSoftware.HpCde.Device device = deviceEnumerator[i];
				if (device.WritePossible)
				{
					// Builds a label such as "(E:) description" and records the engine index i
					// alongside it. Later code opens devices only through those recorded indices.
					string strName = string.Format("({0}:) {1}", device.DriveLetter, device.Description);
					deviceNames.Add(strName);
					deviceIndices.Add(i);
				}
                // Each device object is released once its properties are read. Later code fetches
                // it again from deviceEnumerator when it needs it.
                device.Dispose();
			}
	
		}

		/// <summary>
		/// Detaches the forwarding handlers before disposing the CD writer, then releases the
		/// device, the device list and the engine. Each member is set to null, so calling Dispose
		/// twice, or after CheckIsCDorDVD has already shut the engine down, does nothing more.
		/// </summary>
		public void Dispose()
		{
			if (objCDMediaWriter != null)
			{
				objCDMediaWriter.OnFileWriteError -= new FileWriteErrorHandler(objCDMediaWriter_OnFileWriteError);
				objCDMediaWriter.OnFileWritten -= new FileWrittenDelegate(objCDMediaWriter_OnFileWritten);
				objCDMediaWriter.OnWritingCancelled -= new EventHandler(objCDMediaWriter_OnWritingCancelled);
				objCDMediaWriter.OnWritingProgress -= new ProgressDelegate(objCDMediaWriter_OnWritingProgress);
				objCDMediaWriter.OnWritingStared -= new EventHandler(objCDMediaWriter_OnWritingStared);
				objCDMediaWriter.OnWritingStateChanged -= new ProcessStateChangedHandler(objCDMediaWriter_OnWritingStateChanged);

				objCDMediaWriter.Dispose();
				objCDMediaWriter = null;
			}
			if (_device != null)
			{
				_device.Dispose();
				_device = null;
			}
			if (deviceEnumerator != null)
			{
				deviceEnumerator.Dispose();
				deviceEnumerator = null;
			}
			if (engine != null)
			{
				engine.Shutdown();
				engine.Dispose();
				engine = null;
			}
		}

		/// <summary>
		/// Matches the string exactly, case-sensitively, against the enum names UDF100, ISO9660,
		/// ISO9660Joliet and UDF150. Any other text throws ArgumentException.
		/// </summary>
		static private PrimoSoftware.HpCde.ImageType GetImageType(string strImgType)
		{
			ImageType ret;
			
			if (strImgType.CompareTo(PrimoSoftware.HpCde.ImageType.UDF100.ToString()) == 0)
				ret = PrimoSoftware.HpCde.ImageType.UDF100;
			else if (strImgType.CompareTo(PrimoSoftware.HpCde.ImageType.ISO9660.ToString()) == 0)
				ret = PrimoSoftware.HpCde.ImageType.ISO9660;
			else if (strImgType.CompareTo(ImageType.ISO9660Joliet.ToString()) == 0)
				ret = PrimoSoftware.HpCde.ImageType.ISO9660Joliet;
			else if (strImgType.CompareTo(PrimoSoftware.HpCde.ImageType.UDF150.ToString()) == 0)
				ret = PrimoSoftware.HpCde.ImageType.UDF150;
			else
			{
				throw new ArgumentException("Specified Image type is not correct.");
			}

			return ret;
		}

		
		/// <summary>
		/// Returns false at once for any profile other than DVD+RW, dual-layer DVD+RW or DVD+R. For
		/// DVD+R, a background format status that is neither NotRunning nor StatusBgOp also leaves
		/// the result false.
		/// </summary>
		private bool Format(PrimoSoftware.HpCde.Device device, bool quick)
		{
			MediaProfile mProfile = device.MediaProfile;

			if (MediaProfile.MediaDvdPlusRWDl != mProfile && 
				MediaProfile.MediaDvdPlusRW != mProfile &&
				MediaProfile.DvdPlusR != mProfile)
				return false;

			bool ret = false;
			device.OnFormat += new Device_FormatEventHandler(device_OnFormat);

			switch (mProfile)
			{
				case MediaProfile.MediaDvdPlusRW: // dvd+rw
				ret = device.Format( quick ? FormatType.QuickFormat : FormatType.CompleteFormat, 0, false);
					break;
				case MediaProfile.MediaDvdPlusRWDl: // dl dvd+rw
					// On dual-layer DVD+RW the quick flag is cleared, so a complete format is
					// always requested.
					if (quick) quick = false;
					ret = device.Format(quick ? FormatType.QuickFormat : FormatType.CompleteFormat, 0, false);
					break;
				case MediaProfile.DvdPlusR: // dvd+r
					BgFormatStatus bgstatus = device.BgFormatStatus;
					switch (bgstatus)
					{
						case BgFormatStatus.NotRunning:				
							// DVD+R starts a background format when none is running, or waits for
							// one already in progress. The third argument is true when a quick
							// format was not asked for.
							ret = device.Format(FormatType.BackgroundStart, 0, quick == false );
							break;
						case BgFormatStatus.StatusBgOp:
							ret = device.Format(FormatType.BackgroundWait, 0, quick == false);
							break;
					}

					break;

			}
			// Detached after the switch, so progress from device_OnFormat is only relayed while
			// this method runs.
			device.OnFormat -= new Device_FormatEventHandler(device_OnFormat);
			

			return ret;
		}
		
		/// <summary>
		/// Throws MediaNotFoundException when the drive reports media that is neither writable nor
		/// rewritable, and releases the device first.
		/// </summary>
		private void RunOperation(Operations operation , bool bEraseMedia)
		{
			DVDOperationContext ctx = new DVDOperationContext();
			PrimoSoftware.HpCde.Device device = deviceEnumerator[(int)deviceIndices[nDevice]];
			
			if (device.WritePossible == false && device.MediaIsReWritable == false)
			{
				device.Dispose();
				throw new MediaNotFoundException("Not a Valid Media Inserted in the Drive");
			}

			// The settings are fixed here: quick erase and format, packet-mode writing, the disc
			// left open, no simulation, eject after the burn. Only bEraseMedia comes from the
			// caller.
			ctx.bEraseMedia			=	bEraseMedia;
			ctx.bStopRequest		=	false;
			ctx.bQuickErase			=	true;
			ctx.bQuickFormat		=	true;
			ctx.operation			=	operation;
			ctx.nMode				=	1;	// packet mode
			ctx.bCloseDisk			=	false;
			ctx.strImageFile		=	"";
			ctx.bCacheSmallFiles	=	true;
			ctx.imageType			=	_imageType;
			ctx.nSmallFileSize		=	SMALL_FILE_SECTORS;
			ctx.nSmallFilesCacheLimit		=	SMALL_FILES_CACHE_LIMIT; // sectors

			ctx.bSimulate			=	false;
			ctx.bEject				=	true;
			
			
			// Erasing discards existing content, so the previous track layout is loaded only when
			// appending.
			if (bEraseMedia)
				ctx.bLoadLastTrack = false;
			else
				ctx.bLoadLastTrack = true;

			ctx.strVolumeName		=	_archivalSet.ArchivalSetName;
			ctx.strRootDir			=	_driveLetter + ":\\";
			// The write speed is read before the device is released. Process then fetches the same
			// drive again into _device.
			ctx.nSpeed				=	device.MaxWriteSpeed;
			device.Dispose();
			device = null;
			Process(ctx);
		}
		/// <summary>
		/// Raises OnWritingCompleted with the async state taken from ar.
		/// </summary>
		private void ProcessCallbackHandler(IAsyncResult ar)
		{
			object objState = ar.AsyncState;

			if (this.OnWritingCompleted != null)
				this.OnWritingCompleted(this, new WritingCompletedEventArgs(objState));
		}
		/// <summary>
		/// Stores the device in _device so Dispose can release it. Only Operations.BurnOnTheFly is
		/// handled; any other operation does nothing.
		/// </summary>
		private void Process(DVDOperationContext ctx)
		{
			_device = deviceEnumerator[(int)deviceIndices[nDevice]];


			int nTrackNumber = 0;

			if (ctx.bLoadLastTrack)
			{
				nTrackNumber = GetLastCompleteTrack(_device);
			}

			switch (ctx.operation)
			{
				case Operations.BurnOnTheFly:
					BurnOnTheFly(_device, ctx, nTrackNumber);
					break;

			}
		}

		/// <summary>
		/// On DVD+R or DVD+RW, free space greater than 0 gives track 1. On other media the disc's
		/// last track number is read and reduced by one when the disc is open or empty. For
		/// example, last track 3 on an open disc gives 2. If disc info cannot be read, the result
		/// is 0.
		/// </summary>
		private int GetLastCompleteTrack(PrimoSoftware.HpCde.Device device)
		{
			int nTrackNumber = 0;

			PrimoSoftware.HpCde.MediaProfile profile = device.MediaProfile;
			if (MediaProfile.DvdPlusR == profile || MediaProfile.MediaDvdPlusRW == profile)
			{
				if (device.MediaFreeSpace > 0)
					nTrackNumber = 1;
			}
			else
			{
				DiskInfo diskInfo = new DiskInfo();
				if (device.ReadDiskInfo(diskInfo))
				{
					nTrackNumber = (int) diskInfo.LastTrack; // 1 based
					if (DiskStatus.Open == diskInfo.StatusOfDisk || diskInfo.StatusOfDisk == DiskStatus.Empty)
					{
						nTrackNumber--;
					}
				}
			}
			return nTrackNumber;
		}
		/// <summary>
		/// Formats only when erasing was asked for, always blanks, builds the image layout, then
		/// burns. Returns false on a user interruption and throws WritingException for other
		/// failures. Device and disc objects are disposed on every path that returns or throws
		/// after the layout step.
		/// </summary>
		private bool BurnOnTheFly(PrimoSoftware.HpCde.Device device, DVDOperationContext ctx, int prevTrackNumber)
		{
			if (null == device)
				return false;

			if (ctx.bEraseMedia)
			{
				if (this.OnWritingStateChanged != null)
					this.OnWritingStateChanged(this, new ProcessStateEventArgs(ArchivingState.Erasing));

				Format(device, ctx.bQuickFormat);
			}

			BlankMedia(device, ctx.bEraseMedia);

			PrimoSoftware.HpCde.DataDisc dataCD = HpCde.CreateDataDisc();
			dataCD.Device = device;
			// Writing starts at the device's next session address. A previous track greater than 0
			// makes the engine load that track's layout so the new session appends to it.
			dataCD.SessionStartAddress = device.NewSessionStartAddress;		
			if (prevTrackNumber > 0)
				dataCD.LoadTrackLayout = prevTrackNumber; 
			dataCD.CacheSmallFiles = false;			
			dataCD.ImageType = ctx.imageType;
			dataCD.VolumeLabel = ctx.strVolumeName;
			dataCD.SimulateBurn = ctx.bSimulate;						
			dataCD.EjectAfterBurn = ctx.bEject;	
			dataCD.WriteSpeed = ctx.nSpeed;			
			// Mode 0 selects disc-at-once and mode 1 selects packet writing. Any other value
			// leaves the engine's write method unchanged.
			if (ctx.nMode == 0)
				dataCD.WriteMethod = WriteMethod.DiscAtOnce;
			else if (ctx.nMode == 1)
				dataCD.WriteMethod = WriteMethod.PacketWrite;
			dataCD.CloseDisk = ctx.bCloseDisk;			
			dataCD.OnContinueBurn += new DataDisc_ContinueBurnEventHandler(dataCD_OnContinueBurn);
			dataCD.OnFileStatus += new PrimoSoftware.HpCde.DataDisc_FileStatusEventHandler(dataCD_OnFileStatus);
			dataCD.OnProgress += new PrimoSoftware.HpCde.DataDisc_ProgressEventHandler(dataCD_OnProgress);
			dataCD.OnStatus += new PrimoSoftware.HpCde.DataDisc_StatusEventHandler(dataCD_OnStatus);
			bool burnResult =  SetImageLayout(dataCD);
				
			
			// A layout failure is reported with the text from GetError before any write is
			// attempted.
			if (!burnResult)
			{
				string strError = GetError(dataCD, device);
				dataCD.Dispose();
				device.Dispose();
				dataCD = null;
				throw new WritingException(strError);
			}

			// start real burn
			while (true)
			{
				try
				{
					burnResult = dataCD.WriteToDisc(true);	
				}
				catch (System.Exception)
				{
					burnResult = false;
				}
				

				// The loop retries at most once. When appending finds no files to add, it clears
				// the loaded layout and prevTrackNumber and writes again as a fresh layout. The
				// second pass always exits because prevTrackNumber is then 0.
				if (burnResult || dataCD.LastError != DataDiscError.NoFilesFound || prevTrackNumber == 0)
					break;

				// no additional files found , maybe all additional files is too big
				dataCD.LoadTrackLayout = 0;
				prevTrackNumber = 0;
			}		
			
			if (!burnResult)
			{		
				string strError="";
				strError = GetError(dataCD, device);
				dataCD.Dispose();
				device.Dispose();
				dataCD = null;

				// An error text containing "Interrupted" is treated as a cancellation:
				// OnWritingCancelled is raised and nothing is thrown.
				if (strError.IndexOf("Interrupted") >=0)
				{
					if (this.OnWritingCancelled != null)
						this.OnWritingCancelled(this, EventArgs.Empty);
					return false;
				}
				else
				{
					throw new WritingException(strError);
				}
			}
					
			dataCD.Dispose();
			device.Dispose();
			dataCD = null;
			device = null;
			return true;
		}

		/// <summary>
		/// Checks in order: a disc system error, then a device error, then any non-zero device
		/// error code, and finally the disc error enum name. Each result is prefixed "DataDiscXX"
		/// or "DeviceXX".
		/// </summary>
		private string GetError(PrimoSoftware.HpCde.DataDisc pDataCD , PrimoSoftware.HpCde.Device pDevice)
		{
			string strError;
			int nErr = pDevice.LastError;
			DataDiscError dataCDError = (DataDiscError)pDataCD.LastError;
			if(DataDiscError.SystemError == dataCDError)
			{
				int nSystemError = pDataCD.LastSystemError;
				string strSystemError = GetSystemErrorMessage(nSystemError);
				strError = string.Format("DataDiscXX System Error: {0} - {1}", nSystemError, strSystemError);
			}
			else if(DataDiscError.DeviceError == dataCDError && null != pDevice)
			{
				int nDeviceError = pDevice.LastError;
				// This one device error code makes the method report the device's system error
				// code and its message instead of the raw code.
				if(0x20000001 == nDeviceError)
				{
					int nSystemError = pDevice.LastSystemError;
					string strSystemError = GetSystemErrorMessage(nSystemError);
					strError = string.Format("DeviceXX System Error: {0} - {1}", nSystemError, strSystemError);
				}
				else
					strError = string.Format("DeviceXX Error: {0}", pDevice.LastError);
			}
			else if(0 != nErr)
				strError = string.Format("DeviceXX Error: {0}", pDevice.LastError);
			else
				strError = string.Format("DataDiscXX Error: {0}", dataCDError);
			return strError;
		}
		/// <summary>
		/// Off Windows NT the message comes from Win32Exception. On NT it comes from FormatMessage
		/// with the system flag, into a 512-character buffer.
		/// </summary>
		private static string GetSystemErrorMessage(int iErrorCode)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return new System.ComponentModel.Win32Exception(iErrorCode).Message;
			StringBuilder errBuf = new StringBuilder(512);
			Kernel32.FormatMessage(Kernel32.FORMAT_MESSAGE_FROM_SYSTEM, IntPtr.Zero, iErrorCode,
				0, errBuf, errBuf.Capacity, IntPtr.Zero);
			return errBuf.ToString();
		}
		/// <summary>
		/// Does work only on DVD+R: it starts or waits for the background format and raises Erasing
		/// only when erasing was requested. Always returns true.
		/// </summary>
		private bool BlankMedia(PrimoSoftware.HpCde.Device device, bool bEraseMedia)
		{
			device.OnErase +=new Device_EraseEventHandler(device_OnErase);
			device.OnFormat +=new Device_FormatEventHandler(device_OnFormat);
			MediaProfile profile = device.MediaProfile;
			if (MediaProfile.DvdPlusR == profile)// dvd+r
			{
				BgFormatStatus bgstatus = device.BgFormatStatus;
				switch (bgstatus)
				{
					case BgFormatStatus.NotRunning:					
						if (this.OnWritingStateChanged  != null)
						{
							if (bEraseMedia)
								this.OnWritingStateChanged(this, new ProcessStateEventArgs(ArchivingState.Erasing));

						}	
						device.Format(FormatType.BackgroundStart, 0, false);
						break;
					case BgFormatStatus.StatusBgOp:
						if (this.OnWritingStateChanged  != null)
						{
							if (bEraseMedia)
								this.OnWritingStateChanged(this, new ProcessStateEventArgs(ArchivingState.Erasing));
						}												
						device.Format(FormatType.BackgroundWait, 0, false);
						break;
				}
			}
			device.OnErase -=new Device_EraseEventHandler(device_OnErase);
			device.OnFormat -=new Device_FormatEventHandler(device_OnFormat);
			return true;
		}

		private bool SetImageLayout(PrimoSoftware.HpCde.DataDisc pDataCD)
		{		
			bool bRet = PrepareDataDiscContents(pDataCD);
			return bRet;
		}

		/// <summary>
		/// Builds a root directory node "\" and fills it from the archival set. The engine then
		/// copies that tree, so the node is disposed right after SetImageLayout.
		/// </summary>
		private bool PrepareDataDiscContents(PrimoSoftware.HpCde.DataDisc pDataCD)
		{
			bool bRet;

			PrimoSoftware.HpCde.DataFile pCurDataFile = HpCde.CreateDataFile();
			pCurDataFile.IsDirectory = true;
			pCurDataFile.FilePath = "\\";
			pCurDataFile.LongFilename = "\\";
			
			AddArchivalSetToDataDisc(pCurDataFile, _archivalSet.ArchivalSetinfo);
			bRet = pDataCD.SetImageLayout(pCurDataFile);
			pCurDataFile.Dispose();
			return bRet;

		}
		/// <summary>
		/// Recursive. Files are added first, then each subdirectory is filled before it is attached
		/// to its parent. A null file array only skips the files; directories are still visited.
		/// </summary>
		private void AddArchivalSetToDataDisc(PrimoSoftware.HpCde.DataFile pCurrentFile, ArchivalSetInfo objArchivalSetInfo)
		{
			int i = 0;
			
			string[] archivalFiles = objArchivalSetInfo.GetArchivalFiles();		
			if (archivalFiles != null)
			{
				for (; i < archivalFiles.Length; i++)
				{
					FileInfo fileinfo = new FileInfo(archivalFiles[i]);
					
					PrimoSoftware.HpCde.DataFile pFile = HpCde.CreateDataFile();
					pFile.IsDirectory = false;
					pFile.FilePath = fileinfo.FullName;
					pFile.LongFilename = fileinfo.Name;
					pFile.FileTime = fileinfo.CreationTime;
					
					string shortFilName =  GetShortLogicalName(fileinfo.FullName);

					// An empty short name is set when the short form equals the long name, so the
					// engine is given a separate short name only when the two differ.
					pFile.ShortFilename = shortFilName == fileinfo.Name ? "" : shortFilName;
 
					pCurrentFile.AddItem(pFile);
					pFile.Dispose();
				}
			}
			
			// Each key is used to look up a child ArchivalSetInfo, whose directory name becomes
			// both the path and the long name of the node.
			IEnumerator archivalFolders = objArchivalSetInfo.GetArchivalDirectories();
			ArchivalSetInfo subsetinfo;
			string archivalFolder;

			while (archivalFolders.MoveNext())
			{
				archivalFolder = (string)archivalFolders.Current;
				subsetinfo = objArchivalSetInfo[archivalFolder];

				PrimoSoftware.HpCde.DataFile pFile = HpCde.CreateDataFile();
				pFile.IsDirectory = true;
				pFile.LongFilename = subsetinfo.ArchivalDirectoryName();
				pFile.FilePath = subsetinfo.ArchivalDirectoryName();

				AddArchivalSetToDataDisc(pFile, subsetinfo);

				pCurrentFile.AddItem(pFile);
				pFile.Dispose();				
			}
		}

		/// <summary>
		/// On NT, asks kernel32 for the short path into a 255-character buffer and returns the part
		/// after the last backslash. For example, "C:\DOCUME~1\REPORT~1.DOC" gives "REPORT~1.DOC";
		/// a result with no backslash is returned whole, because LastIndexOf gives -1 and +1 starts
		/// at 0.
		/// </summary>
		private static string GetShortLogicalName(string sFullName)
		{
			// kernel32 is Windows only; elsewhere there is no short name.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return Path.GetFileName(sFullName);
			StringBuilder shortPath = new StringBuilder(255);
			Kernel32.GetShortPathName(sFullName, shortPath, shortPath.Capacity);
			return shortPath.ToString().Substring(shortPath.ToString().LastIndexOf( @"\" )+1);
		}

		private void CheckIsCDorDVD(string strDestLocation)
		{
			PrimoSoftware.HpCde.Device device = deviceEnumerator[(int)deviceIndices[nDevice]];

			bool writePossible = device.WritePossible;
			bool mediaReWritable = device.MediaIsReWritable;
			bool mediaDvd = device.MediaIsDVD;
			device.Dispose();
			device = null;
			// If the media is neither writable nor rewritable, nothing changes and bIsCDInserted
			// keeps its value.
			if( writePossible  || mediaReWritable)
			{
				if (mediaDvd)
				{
					bIsCDInserted = false;					
					return;
				}

				// For non-DVD media the engine here is shut down before a CDMediaWriter is created
				// for the same destination. After this, only the forwarding path works.
				if (_device != null)
				{
					_device.Dispose();
					_device = null;
				}
				if (deviceEnumerator != null)
				{
					deviceEnumerator.Dispose();
					deviceEnumerator = null;
				}
				if (engine != null)
				{
					engine.Shutdown();
					engine.Dispose();
					engine = null;
				}

				bIsCDInserted = true;
				objCDMediaWriter = new CDMediaWriter();
				objCDMediaWriter.Initialize(strDestLocation,  null);
				objCDMediaWriter.OnFileWriteError += new FileWriteErrorHandler(objCDMediaWriter_OnFileWriteError);
				objCDMediaWriter.OnFileWritten += new FileWrittenDelegate(objCDMediaWriter_OnFileWritten);
				objCDMediaWriter.OnWritingCancelled += new EventHandler(objCDMediaWriter_OnWritingCancelled);
				objCDMediaWriter.OnWritingProgress += new ProgressDelegate(objCDMediaWriter_OnWritingProgress);
				objCDMediaWriter.OnWritingStared += new EventHandler(objCDMediaWriter_OnWritingStared);
				objCDMediaWriter.OnWritingStateChanged += new ProcessStateChangedHandler(objCDMediaWriter_OnWritingStateChanged);
			}
		}

		/// <summary>
		/// Polled by the engine during a burn; returning false stops it once EndWrite has run.
		/// </summary>
		private bool dataCD_OnContinueBurn(object sender, EventArgs e)
		{
			return bContinue;
		}

        private void dataCD_OnFileStatus(object sender, DataDisc_FileStatusEventArgs e)
        {
            // Reports a file only when it is fully written. The destination is the drive root
            // joined with the set name, so drive E and set "Backup" give "E:\Backup" on Windows.
            if (e.PercentWritten == 100) 
            {
                if (this.OnFileWritten != null)
                {
                    string argFilePath = Path.Combine(Convert.ToString(_driveLetter) + System.IO.Path.VolumeSeparatorChar + System.IO.Path.DirectorySeparatorChar, _archivalSet.ArchivalSetName);
                    this.OnFileWritten(this, new FileWrittenEventArgs(e.FileName, argFilePath));
                }
            }
        }
		
		private void dataCD_OnProgress(object sender, DataDisc_ProgressEventArgs e)
		{
			if (this.OnWritingProgress != null)
			{
				// Converts engine position into a percentage, for example position 50 of 200 gives
				// 25.
				float progress = e.Position * 100 / e.All;
				this.OnWritingProgress(this, new ProcessProgressEventArgs(progress));				
			}
		}
		
		private void dataCD_OnStatus(object sender, DataDisc_StatusEventArgs e)
		{
			// Once a stop is requested, status changes are no longer reported. Statuses without a
			// mapping are reported as Preparing.
			if (bContinue)
			{
				ArchivingState status = ArchivingState.None;

				switch(e.Status)
				{
					case DataDiscStatus.DeviceReady		:
						status = ArchivingState.Initialiazing;
						break;
		
					case DataDiscStatus.Writing			:
						status = ArchivingState.Writing;
						break;
					case DataDiscStatus.ClosingMedia	:
						status = ArchivingState.ClosingDisc;
						break;
					default :
						status = ArchivingState.Preparing;
						break;
				}
				if (this.OnWritingStateChanged != null)
					this.OnWritingStateChanged(this, new ProcessStateEventArgs(status));
			}
		}
		
		/// <summary>
		/// Relays the engine's progress value unchanged as writing progress; device_OnFormat below
		/// does the same.
		/// </summary>
		private void device_OnErase(object sender, Device_EraseEventArgs e)
		{
            if (this.OnWritingProgress != null)
            {
                this.OnWritingProgress(this, new ProcessProgressEventArgs((float)e.Progress));
            }
		
		}
		
		private void device_OnFormat(object sender, Device_FormatEventArgs e)
		{
            if (this.OnWritingProgress != null)
            {
                this.OnWritingProgress(this, new ProcessProgressEventArgs((float)e.Progress));
            }		
		}

		/// <summary>
		/// These six handlers re-raise the CD writer's events with this object as sender, so
		/// callers subscribe only to this writer.
		/// </summary>
		private void objCDMediaWriter_OnFileWriteError(object sender, ArchivalFileWriteErrorEventArg evtArg)
		{
			if (this.OnFileWriteError != null)
				this.OnFileWriteError(this, evtArg);
		}

		private void objCDMediaWriter_OnFileWritten(object sender, FileWrittenEventArgs evtArg)
		{
			if (this.OnFileWritten != null)
				this.OnFileWritten(this, evtArg);
		}

		private void objCDMediaWriter_OnWritingCancelled(object sender, EventArgs e)
		{
			if (this.OnWritingCancelled != null)
				this.OnWritingCancelled(this, e);
		}

		private void objCDMediaWriter_OnWritingProgress(object sender, ProcessProgressEventArgs evtArg)
		{
			if (this.OnWritingProgress != null)
				this.OnWritingProgress(this, evtArg);
		}

		private void objCDMediaWriter_OnWritingStared(object sender, EventArgs e)
		{
			if (this.OnWritingStared != null)
				this.OnWritingStared(this, e);
		}

		private void objCDMediaWriter_OnWritingStateChanged(object sender, ProcessStateEventArgs evtArg)
		{
			if (this.OnWritingStateChanged != null)
				this.OnWritingStateChanged(this, evtArg);
		}

		/// <summary>
		/// The set must be stored here before BeginWrite, because RunOperation reads its name and
		/// contents.
		/// </summary>
		public void AddLocation(ArchivalSet archivalSet)
		{
			if (bIsCDInserted)
				objCDMediaWriter.AddLocation(archivalSet);
			else
				_archivalSet = archivalSet;

		}
		
		/// <summary>
		/// On the DVD path, State must be a boxed bool meaning "erase first". Any other value fails
		/// at the cast.
		/// </summary>
		public void BeginWrite(object State)
		{
			if (bIsCDInserted)
			{
				objCDMediaWriter.BeginWrite(State);
			}
			else
			{
			
				bool bEraseMedia = (bool)State;
				bContinue = true;
				this.RunOperation(Operations.BurnOnTheFly, bEraseMedia);
			}
		}		
		/// <summary>
		/// Does not wait for or abort the burn itself. It only clears the flag the engine polls and
		/// reports Stopping.
		/// </summary>
		public void EndWrite()
		{
			if (bIsCDInserted)
			{
				objCDMediaWriter.EndWrite();
			}
			else
			{
				bContinue = false;
				if (this.OnWritingStateChanged != null)
					this.OnWritingStateChanged(this, new ProcessStateEventArgs(ArchivingState.Stopping));

			}
		}

		/// <summary>
		/// A null file system selects ISO9660. The first character of the destination is compared,
		/// case-sensitively, with each writable drive's letter; if the match loop runs, an empty
		/// destination makes that index lookup throw. Returns false when no drive matches.
		/// </summary>
		public bool	Initialize(string strDestLocation , string strFileSystem)
		{		
			bool bRet = false;

			if (strFileSystem == null)
				_imageType = PrimoSoftware.HpCde.ImageType.ISO9660;
			else
                _imageType = DVDMediaWriter.GetImageType(strFileSystem);
			
			for (int nIndex=0; nIndex<deviceIndices.Count; nIndex++)
			{
				PrimoSoftware.HpCde.Device device = deviceEnumerator[(int)deviceIndices[nIndex]];
				try
				{
					if (device.DriveLetter == strDestLocation.ToCharArray()[0])
					{
						_driveLetter	= device.DriveLetter;
						nDevice			= nIndex;
						bRet			= true;
						break;
					}
				}
				finally
				{
					// Each device fetched for the comparison is disposed even when a match breaks
					// out of the loop.
					device.Dispose();
				}
			}

			// Runs only when a drive matched.
			if (bRet)
				CheckIsCDorDVD(strDestLocation);
			return bRet;
		}
	}
}
