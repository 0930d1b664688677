/*
 * Drives a CD burning engine to write an archival set's files and folders to a disc in a chosen
 * drive. The constructor starts the engine and records which devices can write. Initialize then
 * picks the device by drive letter and sets the file system, AddLocation supplies the set, and
 * BeginWrite runs the burn on the calling thread. BeginWrite goes through RunOperation, which
 * builds an operation context, and Process, which can erase rewritable media before BurnOnTheFly
 * lays out the folder tree and writes it. Engine callbacks become this class's progress, state,
 * file-written and cancel events, and EndWrite stops a burn through the shared bContinue flag.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;

using PrimoSoftware.HpCde;

using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter 
{
	/// <summary>
	/// Writing data in CD.
	/// </summary>
	public class CDMediaWriter  :IMediaWriter , IDisposable
	{
		/// <summary>
		/// GetError compares this with the device's LastError; on a match it takes the branch that
		/// also reports the device's system error code and message.
		/// </summary>
		private const int DeviceSystemError = 0x20000001;
		/// <summary>
		/// Flag passed to FormatMessage so that the text comes from the system message table.
		/// </summary>
		private const int FormatMessageFromSystem = 0x1000;

		//Variables needed by Prime
		Engine engine = null;
		/// <summary>
		/// Set by Initialize from the matched device. It is used for the root directory in the
		/// context and for the location in file-written events.
		/// </summary>
		char _driveLetter;
		DeviceCollection deviceEnumerator;
		/// <summary>
		/// A position in deviceIndices, not in deviceEnumerator, chosen by Initialize; every later
		/// device lookup goes through deviceIndices[nDevice].
		/// </summary>
		int nDevice;
		/// <summary>
		/// The engine reads this through dataCD_OnContinueBurn. EndWrite clears it and BeginWrite
		/// sets it again, so a stopped writer can run another burn.
		/// </summary>
		private bool bContinue ; // continue or stop the compilation process
		/// <summary>
		/// RunOperation sets this to false when blank rewritable media is erased anyway, so Process
		/// reports Initialiazing rather than Erasing.
		/// </summary>
		bool bFireErasingEvent = false;
		
		ImageType _imageType;
		/// <summary>
		/// The device kept for the burn, so that Dispose can release it.
		/// </summary>
		Device _device  = null;
		ArrayList deviceNames ;
		/// <summary>
		/// Parallel lists: at the same position they hold each writable device's label and its
		/// index in deviceEnumerator.
		/// </summary>
		ArrayList deviceIndices;
		
		//variables for operations
		ArchivalSet _archivalSet = null;

		public CDMediaWriter()
		{
			bContinue = true;

			deviceNames = new ArrayList(); 
			deviceIndices = new ArrayList();

			engine = HpCde.CreateEngine();
			
			engine.SetLicenseInfo("ExampleLicensee", "ExampleLicensee", "YOUR-LICENSE-KEY");

			// If initialization fails, it is tried once more with the other flag value; only a
			// second failure throws.
			if (!engine.Initialize(false))
			{
				if (!engine.Initialize(true))
				{
					throw new MediaWriterException("Unable to initialize CD writing engine.");
				}
			}

			deviceEnumerator = engine.GetDevices();
			if (deviceEnumerator.Count == 0)
			{
				throw new MediaWriterException("No devices available.");
			}

			// Only devices that can write are recorded. Each Device taken from the collection is
			// disposed after reading, and later code fetches a fresh one by index.
			for (int i = 0; i < deviceEnumerator.Count; i++)
			{

				Device device = deviceEnumerator[i];

				if (device.WritePossible)
				{
					// The label looks like "(E:) " followed by the device description.
					string devDesc = string.Format("({0}:) {1}",device.DriveLetter,device.Description);
					deviceNames.Add(devDesc);
					deviceIndices.Add(i);
				}
				device.Dispose();
			}
		}
		
		private void Process(CDOperationContext ctx)
		{				
			// Erasing runs on its own Device handle, with erase and format progress forwarded to
			// OnWritingProgress. The handlers are detached and the handle disposed before the burn
			// device is fetched.
			if (ctx.bErasing == true)
			{
				Device devRW = deviceEnumerator[(int)deviceIndices[nDevice]];
				devRW.OnErase += new Device_EraseEventHandler(device_OnErase);
				devRW.OnFormat += new Device_FormatEventHandler(device_OnFormat);
			
				if (OnWritingStateChanged != null )	
				{
					if (bFireErasingEvent)
					{
						OnWritingStateChanged(this,new ProcessStateEventArgs(ArchivingState.Erasing));
					}
					else
					{
						OnWritingStateChanged(this,new ProcessStateEventArgs(ArchivingState.Initialiazing));
					}
				}
				devRW.WriteSpeed = ctx.nSpeed;
				// Uses the context's speed, which RunOperation sets to the drive's maximum write
				// speed.
				devRW.Erase(ctx.bQuick);
				ctx.bErasing = false;

				devRW.OnErase -= new Device_EraseEventHandler(device_OnErase);
				devRW.OnFormat -= new Device_FormatEventHandler(device_OnFormat);
				devRW.Dispose();
				
			}

			_device = deviceEnumerator[(int)deviceIndices[nDevice]];

			//	Get last easily accessible session
			int iPrevTrackNumber = 0;
			// A value of 0 means no earlier track is loaded; BurnOnTheFly sets LoadTrackLayout
			// only for values above 0.
			if (ctx.bLoadLastTrack)
			{
				iPrevTrackNumber = GetLastCompleteTrack(_device);
			}
			
			// Only BurnOnTheFly is handled; any other operation value does nothing after the
			// optional erase.
			switch (ctx.operation)
			{
				case Operations.BurnOnTheFly:
					BurnOnTheFly(_device, ctx, iPrevTrackNumber);
					break;
			}			
		}

		private delegate void ProcessDelegate(CDOperationContext ctx);


		private void RunOperation(Operations operation, bool bEraseMedia)
		{
				
			Device devOperationsDeviceForDisk = deviceEnumerator[(int)deviceIndices[nDevice]];
			// Throws only when the drive can neither write nor reports rewritable media.
			if (!devOperationsDeviceForDisk.WritePossible && !devOperationsDeviceForDisk.MediaIsReWritable)
			{
				devOperationsDeviceForDisk.Dispose();
				throw new MediaNotFoundException("Not a Valid Media Inserted in the Drive");
			}
			else
			{
				CDOperationContext ctx = new CDOperationContext();

				ctx.bStopRequest = false;
				// Blank rewritable media is erased whatever bEraseMedia says, but the step is
				// reported as Initialiazing. Otherwise the caller's choice decides, and an erase
				// is reported as Erasing.
				if (devOperationsDeviceForDisk.MediaIsBlank && devOperationsDeviceForDisk.MediaIsReWritable)				
				{
					ctx.bErasing = true;
					bFireErasingEvent = false;
				}
				else
				{
					ctx.bErasing = bEraseMedia;
					bFireErasingEvent = true;					 
				}
				// Fixed settings for this writer: ISO limits of 20 with no Joliet limits, no boot
				// image, files sorted by name, a quick erase, eject after writing and no disc
				// close.
				ctx.bSimulate = false;
				ctx.bEject = true;

				ctx.bCacheSmallFiles = true;
				ctx.nSmallFilesCacheLimit = 20000;
				ctx.nSmallFileSize = 10;
				ctx.nSpeed = devOperationsDeviceForDisk.MaxWriteSpeed;
				ctx.operation = operation;
				// nMode 2 with bRaw false selects PK_CREATE_ON_THE_FLY in BurnOnTheFly.
				ctx.nMode = 2;
				ctx.bCloseDisk = false;
				ctx.bRaw = false;
				ctx.imageType = _imageType;		// Image type for burning
				ctx.iso.nLimits = 20;
				ctx.iso.bTreeDepth = false;
				ctx.iso.bTraslateNames = false;
				ctx.joliet.nLimits = 0;
				ctx.bCdRomXa = false;
				ctx.bLoadLastTrack = true;
				ctx.bBootable = false;
				ctx.nBootEmulation = 0;
				ctx.nBootLoadSegment = 0;
				ctx.nBootSectorCount = 4;
				ctx.sBootImageFile = "";
				ctx.bSortByFileName = true;
				ctx.bQuick = true;
				ctx.strImageFile = "";
				// The volume label is the archival set name, so AddLocation must run before
				// BeginWrite.
				ctx.strVolumeName = _archivalSet.ArchivalSetName;
				// For drive letter 'E' the root directory is "E:\".
				ctx.strRootDir = _driveLetter + ":\\";
				ctx.bAddVersionToIsoNames = false;

				// The checking handle is released here; Process takes its own handles by the same
				// index.
				devOperationsDeviceForDisk.Dispose();
				Process(ctx);
			}			
		}
		
		/// <summary>
		/// Returns last saved track number
		/// </summary>
		private int GetLastCompleteTrack(Device oDevice)
		{
			int iPrevTrackNumber = 0;
			DiskInfo diskinfo = new DiskInfo();
			if (oDevice.ReadDiskInfo(diskinfo))
			{
				iPrevTrackNumber = diskinfo.LastTrack;
				// The last track is stepped back by one when the disc is finished or open, e.g.
				// LastTrack 3 on an open disc gives 2. If the disc info can't be read, the result
				// is 0.
				if (DiskStatus.IsFinished == diskinfo.StatusOfDisk || DiskStatus.IsOpen == diskinfo.StatusOfDisk)
				{
					iPrevTrackNumber--;
				}
			}
			return iPrevTrackNumber;
		}

		




		private bool BurnOnTheFly(Device device, CDOperationContext ctx, int iPrevTrackNumber)
		{
			
			// Check parameters
			if (device == null)
			{
				return false;
			}

			DataDisc dataCD = HpCde.CreateDataDisc();
			dataCD.Device = device;
			// Writing starts at the address the drive gives for a new session.
			dataCD.SessionStartAddress = device.NewSessionStartAddress;

			// Set last track
			if (iPrevTrackNumber > 0)
			{
				dataCD.LoadTrackLayout = iPrevTrackNumber;
			}

			// Set properties
			dataCD.ImageType = ctx.imageType;
			// The limits are OR-ed together; with RunOperation's values, 20 | 0 gives 20.
			dataCD.ImageConstraints = ctx.iso.nLimits | ctx.joliet.nLimits;
			dataCD.TranslateFilenames = ctx.iso.bTraslateNames;
			dataCD.AddVersionToIsoNames = ctx.bAddVersionToIsoNames;
			dataCD.Bootable =  ctx.bBootable;
			// Set boot image parameters
			if (ctx.bBootable)
			{
				dataCD.BootEmulation = ctx.nBootEmulation;
				dataCD.BootImageFile = ctx.sBootImageFile;
				dataCD.BootLoadSegment = ctx.nBootLoadSegment;
				dataCD.BootSectorCount = ctx.nBootSectorCount;
			}
			dataCD.VolumeLabel = ctx.strVolumeName;
			dataCD.SimulateBurn = ctx.bSimulate;
			dataCD.EjectAfterBurn = ctx.bEject;
			dataCD.WriteSpeed = ctx.nSpeed;
			// Raw writing wins over the mode. Without raw, modes 0 and 1 build the image on a high
			// level and every other mode writes on the fly.
			if ( !ctx.bRaw && (ctx.nMode == 0
				|| ctx.nMode == 1) )
			{
				dataCD.WriteMethod =  WriteMethod.PK_CREATE_IMAGE_ON_HIGH_LEVEL;
			}
			else if ( ctx.bRaw) 
			{
				dataCD.WriteMethod = WriteMethod.PK_RAW_ON_THE_FLY;
			}
			else if ( ctx.nMode == 2 )
			{
				dataCD.WriteMethod =  WriteMethod.PK_CREATE_ON_THE_FLY;
			}
			else
			{
				dataCD.WriteMethod =  WriteMethod.PK_CREATE_ON_THE_FLY;
			}
			dataCD.CdRomXa = ctx.bCdRomXa;
			dataCD.CloseDisk = ctx.bCloseDisk;

			// Set events
			dataCD.OnContinueBurn += new DataDisc_ContinueBurnEventHandler(dataCD_OnContinueBurn);
			dataCD.OnProgress += new DataDisc_ProgressEventHandler(dataCD_OnProgress);
			dataCD.OnStatus += new DataDisc_StatusEventHandler(dataCD_OnStatus);
			dataCD.OnFileStatus += new DataDisc_FileStatusEventHandler(dataCD_OnFileStatus);

			// Set print image layout
			if ( !SetImageLayout(dataCD) )
			{
				string sErr = GetError(dataCD, device);
				
				device.Dispose();
				dataCD.Dispose();

				throw new WritingException(sErr);
			}

			// Raised once the layout is accepted and just before writing begins.
			if (OnWritingStared != null)
			{
				this.OnWritingStared(this,new EventArgs());
			}

			// Execute burning
			bool bRes = false;
			try
			{
				// Any exception from the write leaves bRes false and follows the same error path
				// as a failed write.
				bRes = dataCD.WriteToDisc(true);
			}
			catch {}

			if ( !bRes )
			{
				string sErr = GetError(dataCD, device);
				

				dataCD.Dispose();
				device.Dispose();

				// Error text containing "Interrupted" counts as a cancel and raises
				// OnWritingCancelled when it has a handler; any other error throws
				// WritingException.
				if (sErr.IndexOf("Interrupted") >= 0)
				{
					if (OnWritingCancelled != null)
					{
						OnWritingCancelled(this, System.EventArgs.Empty);
						return false;
					}
				}
				else
				{				
					throw new WritingException(sErr);
				}
			}

			return true;
		}


		
		private bool SetImageLayout(DataDisc pDataCD)
		{
			// Builds the whole folder tree from the archival set under a root entry and hands it
			// to the disc as its layout.
			bool bResult = PrepareDataDiscContents(pDataCD);

			return bResult;
		}

		private bool PrepareDataDiscContents(DataDisc pDataCD)
		{
			bool bRes;

			// The root entry is a directory named "\"; it is disposed once SetImageLayout has been
			// called with it.
			DataFile pRootFile = HpCde.CreateDataFile();

			pRootFile.IsDirectory = true;
			pRootFile.FilePath = @"\";
			pRootFile.LongFilename = @"\";

			AddArchivalSetToDataDisc(pDataCD.ImageType, pRootFile, _archivalSet.ArchivalSetinfo);

			bRes = pDataCD.SetImageLayout(pRootFile);
			pRootFile.Dispose();

			return bRes;
		}

		
		/// <summary>
		/// Adds the files of one level of the set to pCurrentFile, then recurses into each
		/// subdirectory, so a child directory is filled before it is added to its parent.
		/// </summary>
		private void AddArchivalSetToDataDisc(ImageType dwImageType, DataFile pCurrentFile, ArchivalSetInfo objArchivalSetInfo)
		{			
			int i = 0;

			#region COPY THE FILES IN ROOT FOLDER TO DISK

			string[] archivalFiles = objArchivalSetInfo.GetArchivalFiles();			
			
			if (archivalFiles != null)
			{
				for (; i<archivalFiles.Length; i++)
				{
					FileInfo fi = new FileInfo(archivalFiles[i]);

					DataFile pLocalFile = HpCde.CreateDataFile();
				
					pLocalFile.IsDirectory = false;
					pLocalFile.FilePath = fi.FullName;
					pLocalFile.LongFilename = fi.Name;
					// The file time on the disc is the file's creation time.
					pLocalFile.FileTime = fi.CreationTime;
					
					string sShortFileName = GetShortLogicalName(fi.FullName);
					
					// A short name is set only when the 8.3 name differs from the long name.
					pLocalFile.ShortFilename = (sShortFileName == fi.Name)?"" : sShortFileName;				
				
					// The Hidden bit of the source file decides the hidden attribute for the
					// chosen image type.
					bool bHidden = (((int)fi.Attributes & (int)FileAttributes.Hidden) != 0);

					pLocalFile.SetHiddenAttribute(dwImageType, bHidden);

					pCurrentFile.AddItem(pLocalFile);
					pLocalFile.Dispose();
				}
			}

			#endregion

			#region RECURSEVELY COPY THE SUB FOLDERS IN ROOT FOLDER TO DISK

			IEnumerator directories = objArchivalSetInfo.GetArchivalDirectories();
			while (directories.MoveNext())
			{
				string location = (string)directories.Current;
				// The directory's own info comes from the set's indexer by location, and its name
				// serves as both path and long name.
				ArchivalSetInfo objLocationInfo = objArchivalSetInfo[location];
				DataFile pLocalFile = HpCde.CreateDataFile();

				pLocalFile.IsDirectory = true;
				pLocalFile.LongFilename = objLocationInfo.ArchivalDirectoryName();
				pLocalFile.FilePath = objLocationInfo.ArchivalDirectoryName();
				pLocalFile.SetHiddenAttribute(dwImageType, false);
				AddArchivalSetToDataDisc(dwImageType, pLocalFile, objLocationInfo);

				pCurrentFile.AddItem(pLocalFile);				
				pLocalFile.Dispose();
				
			}

			#endregion
		}

		/// <summary>
		/// Sets one file as the disc layout, then adds it to pCurrentFile, and returns
		/// SetImageLayout's result.
		/// </summary>
		private bool AddFileToDataDisc(DataDisc dataCD, ImageType dwImageType, DataFile pCurrentFile, string strFileName)
		{
			bool bResult;
			FileInfo fi = new FileInfo(strFileName);

			DataFile pLocalFile = HpCde.CreateDataFile();
				
			pLocalFile.IsDirectory = false;
			pLocalFile.FilePath = fi.FullName;
			pLocalFile.LongFilename = fi.Name;
			
			string sShortFileName = GetShortLogicalName(fi.FullName);
					
			pLocalFile.ShortFilename = (sShortFileName == fi.Name)?"" : sShortFileName;				
				
			bool bHidden = (((int)fi.Attributes & (int)FileAttributes.Hidden) != 0);

			pLocalFile.SetHiddenAttribute(dwImageType, bHidden);

			bResult = dataCD.SetImageLayout(pLocalFile);

			pCurrentFile.AddItem(pLocalFile);
			pLocalFile.Dispose();

			return bResult;
		}

		/// <summary>
		/// On Windows this returns the text after the final backslash of the 8.3 path from
		/// GetShortPathName; elsewhere it returns the plain file name, which callers then treat as
		/// having no distinct short name.
		/// </summary>
		private static string GetShortLogicalName(string sFullName)
		{
			// kernel32 is Windows only; elsewhere there is no short name.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return Path.GetFileName(sFullName);
			StringBuilder bldTxt =  new StringBuilder(255);
			Kernel32.GetShortPathName(sFullName, bldTxt, bldTxt.Capacity);
			return bldTxt.ToString().Substring(bldTxt.ToString().LastIndexOf("\\")+1); 
		}
		
		/// <summary>
		/// The string must equal one of four ImageType member names, e.g. "PK_ISO" gives PK_ISO;
		/// any other string throws MediaWriterException.
		/// </summary>
		private static ImageType GetImageType(string strImgType)
		{
			ImageType iTemp;
			if (strImgType.CompareTo(ImageType.PK_FILE_DATA.ToString()) == 0)
			{
				iTemp = ImageType.PK_FILE_DATA;
			}
			else if (strImgType.CompareTo(ImageType.PK_ISO.ToString()) ==0)
			{
				iTemp = ImageType.PK_ISO;
			}
			else if (strImgType.CompareTo(ImageType.PK_ISO_JOLIET.ToString()) == 0)
			{
				iTemp = ImageType.PK_ISO_JOLIET;
			}
			else if (strImgType.CompareTo(ImageType.PK_UDF.ToString()) == 0)
			{
				iTemp = ImageType.PK_UDF;
			}
			else
			{
				throw new MediaWriterException("Specified Image type is not correct.");
			}

			return iTemp;
		}

		
		/// <summary>
		/// Checks in order: a system error from the disc, then a device error (with its system
		/// message when the code equals DeviceSystemError), then any nonzero device error, and
		/// lastly the disc's own error code.
		/// </summary>
		private string GetError(DataDisc pDataCD, Device pDevice)
		{
			int nDeviceError = pDevice.LastError;
			
			string strResult;
			DataDiscError eError = pDataCD.LastError;
			if (DataDiscError.PK_SYSTEM_ERROR == eError)
			{
				int iSysErr = pDataCD.LastSystemError;
				
				string sSysMsg =  GetSystemErrorMessage(iSysErr);
				strResult = string.Format("DataDiscXX System Error: {0} - {1}", iSysErr, sSysMsg);
			}
			else if (DataDiscError.PK_DEVICE_ERROR == eError && pDevice != null)
			{
				int eTemp = pDevice.LastError;
				if (DeviceSystemError == eTemp)
				{
					int nSysErr = pDevice.LastSystemError;
					
					string sSysMsgDevice = GetSystemErrorMessage(nSysErr);
					strResult = string.Format("DeviceXX System Error: {0} - {1}", nSysErr, sSysMsgDevice);
				}
				else
				{
					strResult = string.Format("DeviceXX Error: {0}", pDevice.LastError);
				}
			}
			else if (nDeviceError != 0)
			{
				strResult = string.Format("DeviceXX Error: {0}", pDevice.LastError);
			}
			else
			{
				strResult = string.Format("DataDiscXX Error: {0}", eError);
			}
			return strResult;
		}
		

		/// <summary>
		/// Off Windows the message comes from Win32Exception; on Windows it comes from
		/// FormatMessage into a 512-character buffer.
		/// </summary>
		private static string GetSystemErrorMessage(int iErrorCode)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return new System.ComponentModel.Win32Exception(iErrorCode).Message;
			StringBuilder bldTxt =  new StringBuilder(512);
			Kernel32.FormatMessage(FormatMessageFromSystem, 
				IntPtr.Zero, 
				iErrorCode, 
				0, 
				bldTxt, 
				bldTxt.Capacity, 
				IntPtr.Zero);
			return bldTxt.ToString() ;
		}	

		/// <summary>
		/// The engine calls this during the burn; once EndWrite has cleared bContinue it returns
		/// false.
		/// </summary>
		private bool dataCD_OnContinueBurn(object sender, System.EventArgs e)
		{
			return bContinue;
		}

		private void dataCD_OnProgress(object sender, DataDisc_ProgressEventArgs e)
		{
			if (OnWritingProgress!= null)
			{
				// Percent of position over total, e.g. 250 of 1000 gives 25.
				float fPercent = (e.Position * 100L) / e.All;
				OnWritingProgress(this, new ProcessProgressEventArgs(fPercent));
			}			
		}

		private void dataCD_OnStatus(object sender, DataDisc_StatusEventArgs e)
		{
			// Status changes are not reported after EndWrite, and statuses without their own case
			// are reported as Preparing.
			if (bContinue)
			{
				ArchivingState eProcessState = ArchivingState.None;
				switch(e.Status)
				{
					case DataDiscStatus.STATUS_PK_BURN_INITIALISING:
						eProcessState = ArchivingState.Initialiazing;
						break;
					case DataDiscStatus.STATUS_PK_BURN_WRITING:
						eProcessState = ArchivingState.Writing;
						break;
					case DataDiscStatus.STATUS_PK_BURN_CLOSING_DISC:
						eProcessState = ArchivingState.ClosingDisc;
						break;
					default:
						eProcessState = ArchivingState.Preparing;
						break;
				}
			
				if (OnWritingStateChanged != null)
				{
					OnWritingStateChanged(this, new ProcessStateEventArgs(eProcessState));
				}
			}
		}

		private void dataCD_OnFileStatus(object sender, DataDisc_FileStatusEventArgs e)
		{
			if (e.PercentWritten == 100)
			{				
				// Reported only when a file is fully written; for drive 'E' and the set "Photos",
				// the location is "E:\Photos".
				string sArchivalLocation  = Path.Combine(Convert.ToString(_driveLetter) + Path.VolumeSeparatorChar + Path.DirectorySeparatorChar, _archivalSet.ArchivalSetName);
				if (OnFileWritten!=null)
				{					
					OnFileWritten(this,new FileWrittenEventArgs(e.FileName, sArchivalLocation));
				}
			}
		}

		private void device_OnErase(object sender, Device_EraseEventArgs e)
		{
			// Erase progress goes out through the same progress event as burn progress.
			if (OnWritingProgress!= null)
			{
				OnWritingProgress(this, new ProcessProgressEventArgs(e.Progress));			
			}			
		}

		private void device_OnFormat(object sender, Device_FormatEventArgs e)
		{
			if (OnWritingProgress!= null)
			{
				OnWritingProgress(this, new ProcessProgressEventArgs(e.Progress));			
			}			
		}

		public void AddLocation(ArchivalSet archivalSet)
		{
			_archivalSet = archivalSet;
		}

		public void BeginWrite(object State)
		{
			// State must be a boxed bool saying whether to erase. bContinue is reset so that an
			// earlier EndWrite doesn't stop this burn, which runs to its end on the calling
			// thread.
			bool bEraseMedia = (bool)State;
			bContinue = true;
			RunOperation(Operations.BurnOnTheFly, bEraseMedia);
		}

		public void EndWrite()
		{
			// Only clears the flag and reports Stopping; the engine stops when it next calls
			// dataCD_OnContinueBurn.
			bContinue = false;
			
			if (OnWritingStateChanged != null)
			{
				OnWritingStateChanged(this,new ProcessStateEventArgs(ArchivingState.Stopping));
			}			
		}

		public bool Initialize(string strDestLocation, string strFileSystem) 
		{			
			// A null file system selects ISO with Joliet. The first character of strDestLocation
			// is matched against each writable drive letter, and false is returned when none
			// matches. Each device handle fetched here is disposed, including the matched one.
			if (strFileSystem == null)
			{
				_imageType = ImageType.PK_ISO_JOLIET;
			}
			else
			{
				_imageType = GetImageType(strFileSystem);
			}
			
			char cDestDrive = strDestLocation[0];
			for (int i = 0; i < deviceIndices.Count; i++)
			{
				
				Device device = deviceEnumerator[(int)deviceIndices[i]];
				
				try
				{						
					bool bIsDriveFound = (device.DriveLetter == cDestDrive);
					if (bIsDriveFound)
					{
						_driveLetter = device.DriveLetter;
						nDevice = i;
						
						return true;
					}
				}
				finally
				{
					device.Dispose();
				}
			}
			
			return false;
		}

		#region EVENT HANDLERS

		//*** START ****
		public event EventHandler OnWritingStared; 
		
		//**** FILE WRITE ERROR ****
		public event FileWriteErrorHandler OnFileWriteError; 
		
		//*** WRITING PROGRESS INDICATION****
		public event ProgressDelegate OnWritingProgress; 		
		
		//**** CANCEL *****
		public event EventHandler OnWritingCancelled; 
		

		//**** add file ****
		public event FileWrittenDelegate OnFileWritten; 
		

		//STATE related events
		//**** PREPAREING ARCHIVE *****
		public event ProcessStateChangedHandler OnWritingStateChanged;

		#endregion

		#region IDisposable Members		

		public void Dispose()
		{
			// Releases the burn device, then the device collection, then shuts the engine down
			// before disposing it; each field is nulled, so a second call does nothing.
			if (_device != null)
			{				
				_device.Dispose();
				_device = null;
			}

			if (deviceEnumerator !=null)
			{
				deviceEnumerator.Dispose();
				deviceEnumerator = null;
			}

			if (engine != null)
			{		
				//Cleaning it up
				engine.Shutdown();
				engine.Dispose();
				engine = null;

			}
		}

		#endregion
	}
}
