/*
 * Sorts the archival files chosen for restore into a normal list and into compressed lists grouped
 * by server location. It reads the index (.arb) files at each set's archival location to build one
 * ArchivalJobHistoryInfo per archival set. BeginPrepareParkingList raises the static state event
 * and runs PrepareParkingList on a thread-pool thread through a delegate. EndPrepareParkingList
 * must then be called with the returned result to finish the work and receive its exception.
 * PrepareParkingList fills the instance's tables, which the Get methods hand out directly, and
 * records per-file failures keyed by ArchivalFileID.
 */
using System;
using System.IO;
using System.Collections;
using Lorneno.Common;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	
	/// <summary>
	/// Holds the results of PrepareParkingList runs; between runs only the two history tables are
	/// reset.
	/// </summary>
	public class PreRestorationMgr
	{
		#region [EventRegion]

		/// <summary>
		/// Backing delegate for the static event, so one subscriber list serves every instance.
		/// </summary>
		private static RestorationProcessStateChangedHandler _dlgPreRestorationStateChanged;
		public static   event RestorationProcessStateChangedHandler onPreRestorationStateChanged
		{
			// Synchronized on a static accessor locks on the class's Type, so add and remove calls
			// from different threads are serialized against each other.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_dlgPreRestorationStateChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_dlgPreRestorationStateChanged -= value;
			}
		}

		#endregion [EventRegion]
		#region [DataMemberRegion]

		/// <summary>
		/// Files whose archival set is not compressed, in the order they were processed.
		/// </summary>
		private ArchivalFiles _NormallyArchivedFiles;
		/// <summary>
		/// Server location to the ArchivalFiles collection of compressed files stored there.
		/// </summary>
		private Hashtable _htCompressedArchivedFiles;
		#endregion [DataMemberRegion]
		#region [PropertyRegion]

		/// <summary>
		/// Archival set write time to history info for uncompressed sets; also serves as the
		/// seen-set check and is cleared at the start of each run.
		/// </summary>
		private Hashtable _htNormalArchivalHistoryInfo = null;
		/// <summary>
		/// Server location to history info for compressed sets, cleared at the start of each run
		/// like the normal table.
		/// </summary>
		private Hashtable _htCompressedArchivalHistoryInfo = null;
		/// <summary>
		/// ArchivalFileID to the exception that kept that file from being placed; it is never
		/// cleared.
		/// </summary>
		private Hashtable _htErrors = null;
		
		#endregion [PropertyRegion]

		#region [Constructor]

		public PreRestorationMgr()
		{
			Initialize();
		}

		#endregion [Constructor]
		
		#region [Private Methods]

		private void Initialize()
		{
			_NormallyArchivedFiles = new ArchivalFiles();
			_htCompressedArchivedFiles = new Hashtable();
			_htCompressedArchivalHistoryInfo = new Hashtable();
			_htNormalArchivalHistoryInfo = new Hashtable();
			_htErrors = new Hashtable();
		}

		
		/// <summary>
		/// Raises Preparing on the calling thread before the work is queued, then starts
		/// PrepareParkingList asynchronously; the handler is passed as the async state so
		/// EndPrepareParkingList can get it back.
		/// </summary>
		public IAsyncResult BeginPrepareParkingList(ArchivalFiles objArchivaFiles, Hashtable htArchivalJobHistory, AsyncCallback objAsyncCallBack)
		{
			FireOnPreRestorationStateChanged(this, RestorationState.Preparing);
			PrepareParkingListHandler objPrepareParkingListHandler = new PrepareParkingListHandler(PrepareParkingList);
			return objPrepareParkingListHandler.BeginInvoke(objArchivaFiles, htArchivalJobHistory, objAsyncCallBack, objPrepareParkingListHandler);
		}

		public void EndPrepareParkingList(IAsyncResult objIAsyncResult)
		{
			// EndInvoke blocks until the work finishes and rethrows what PrepareParkingList threw,
			// which is a PrepareRestorationListException.
			PrepareParkingListHandler objPrepareParkingListHandler = (PrepareParkingListHandler)objIAsyncResult.AsyncState;
			objPrepareParkingListHandler.EndInvoke(objIAsyncResult);
		}

		/// <summary>
		/// Returns null instead of throwing when the listing fails, after publishing the exception,
		/// so callers test for null.
		/// </summary>
		private  FileInfo[] GetFilesOnDisk(DirectoryInfo objDI, string FilterSearchPattern)
		{
			FileInfo[] arrFI =null;
			try
			{
				arrFI = objDI.GetFiles(FilterSearchPattern);
			}
			catch(Exception exc)
			{
				ExceptionPublisher.Publish(exc);
				arrFI = null;
			}
			return arrFI;
		}

		/// <summary>
		/// Collects the index files in the disc root and the first one in each incremental folder
		/// they name, keyed by set write time truncated to seconds; a later file with the same
		/// second replaces an earlier one. A root index file that fails to read throws out of this
		/// method, while failures in incremental folders are swallowed.
		/// </summary>
		private Hashtable GetAllIndexFileInfo(string sVolumeInfo)
		{
			Hashtable htIndexFiles = new Hashtable();
			PAEParkingLotManager objPAEParkingLotManager =new PAEParkingLotManager();
			// Off Windows the disc is the folder given: its mount point or the disc burner stand-in's folder.
			if(Environment.OSVersion.Platform == PlatformID.Win32NT)
				sVolumeInfo = objPAEParkingLotManager.GetVolumeLetter(sVolumeInfo);
			DirectoryInfo objDirectoryInfo = new DirectoryInfo(sVolumeInfo);
			if(objDirectoryInfo.Exists)
			{
				FileInfo[] arrFI = GetFilesOnDisk(objDirectoryInfo, "*.arb");
				if(arrFI!=null)
				{
					for(int i =0;i<arrFI.Length;i++)
					{
						IndexFile objIndexFile = GetIndexFile(arrFI[i].FullName);
						htIndexFiles[GetDateTimeUptoSeconds(objIndexFile.ArchivalSetWriteTime)] = objIndexFile;
						if(objIndexFile.IncrementalLocations!=null && objIndexFile.IncrementalLocations.Length!=0)
						{
							for(int j=0; j< objIndexFile.IncrementalLocations.Length; j++)
							{
								// Incremental folders are resolved as volume root, then the set's
								// ArchivedLocation, then the incremental name: D:\ with Set1 and
								// Inc2 gives D:\Set1\Inc2.
								string sPath = Path.Combine(sVolumeInfo, objIndexFile.ArchivedLocation);
								sPath = Path.Combine(sPath, objIndexFile.IncrementalLocations[j]);
								DirectoryInfo di =new DirectoryInfo(sPath);
								if(di.Exists)
								{
									FileInfo[] _FI = GetFilesOnDisk(di,"*.arb");
									if(_FI!=null && _FI.Length!=0)
									{
										// Only the first .arb file found in an incremental folder
										// is read.
										string  fullFileName = _FI[0].FullName;
										try
										{
											IndexFile oIndexFile = GetIndexFile(fullFileName);
											htIndexFiles[GetDateTimeUptoSeconds(oIndexFile.ArchivalSetWriteTime)] = oIndexFile;

										}
										// to prevent the process from failing if, index file
										// from any incremental folder is not found
										catch
										{
										}
									}
									
								}

							}
						}
					}

				}
			}
			return htIndexFiles;
		}


	
		private Hashtable GetAllIndexFile(string sVolumeLetter, FileInfo[] arrFI)
		{
			Hashtable htIndexFiles = new Hashtable();
			for(int i =0;i<arrFI.Length;i++)
			{
				IndexFile objIndexFile = GetIndexFile(arrFI[i].FullName);
				htIndexFiles[GetDateTimeUptoSeconds(objIndexFile.ArchivalSetWriteTime)] = objIndexFile;
			}
			return htIndexFiles;
		}

		/// <summary>
		/// Returns the text before the first volume separator, plus the separator: "D:\Archive"
		/// gives "D:". A path with no separator comes back whole with the separator appended, so on
		/// Windows "Archive" gives "Archive:".
		/// </summary>
		public  string GetVolumeLetter(string sPath)
		{
			string sFilePath = sPath;
			char[] arr = new char[]{Path.VolumeSeparatorChar};
			string[]arrstrTemp = sFilePath.Split(arr);
           
			if(arrstrTemp != null && arrstrTemp.Length > 0)
				return arrstrTemp[0] + Path.VolumeSeparatorChar;
			else
				return string.Empty;
		}

		/// <summary>
		/// Only the two history tables are reset; the file lists and the error table keep whatever
		/// earlier runs on this instance added.
		/// </summary>
		public void PrepareParkingList(ArchivalFiles objArchivaFiles, Hashtable htArchivalJobHistory)
		{
			_htCompressedArchivalHistoryInfo.Clear();
			_htNormalArchivalHistoryInfo.Clear();
			bool isRecordExceptionOccurs = false;
			Exception ex = null;
			try
			{
				foreach(ArchivalFile objArchivalFile in objArchivaFiles)
				{
					// Looks up the caller's history entry for the file's server location and
					// overwrites its write time with the truncated value. If no entry exists, the
					// null reference ends the whole loop through the outer catch.
					ArchivalJobHistoryInfo objAH = (ArchivalJobHistoryInfo)htArchivalJobHistory[objArchivalFile.ServerLocation];
					objAH.ArchivalSetWriteTime = GetDateTimeUptoSeconds(objArchivalFile.ArchivalSetWriteTime);
					// Files are grouped by archival set: normal sets are keyed by write time,
					// compressed sets by server location. The index
					// file is read only the first time a set is seen. Later files of the same set
					// reuse the entry found below.
					if(_htNormalArchivalHistoryInfo[objArchivalFile.ArchivalSetWriteTime] ==null && _htCompressedArchivalHistoryInfo[objArchivalFile.ServerLocation]==null)
					{
						// Used only for the Windows drive-type test below.
						string sVolumeLetter= GetVolumeLetter(objAH.ArchivalLocation);

						// Optical media are scanned for every index file, including the ones in
						// incremental folders. Other media read the single index file at the
						// archival location. Off Windows a disc is a folder, so the set's media type
						// tells an optical one.
						if(Environment.OSVersion.Platform == PlatformID.Win32NT ? DriveManagement.GetDriveType(sVolumeLetter) == Lorneno.Common.DriveType.CDRom
							: (objAH.ArchivalMediaType == MediaType.MBACKARCHIVEDRIVE || objAH.ArchivalMediaType == MediaType.MBACKARCHIVEDVDDRIVE))
						{
							Hashtable htIndexFiles = GetAllIndexFileInfo(objAH.ArchivalLocation);
							// The lookup uses the truncated time, the same way GetAllIndexFileInfo
							// keys its table. If no index file matches, nothing is stored and the
							// file is reported as unreadable further down.
							IndexFile oIndexFile = (IndexFile)htIndexFiles[GetDateTimeUptoSeconds(objArchivalFile.ArchivalSetWriteTime)];
							if(oIndexFile != null)
							{
								// The set's location is taken from the file being restored rather
								// than from the index file, before the history info copies it.
								oIndexFile.ArchivedLocation = objArchivalFile.LastArchivedLocation;
								ArchivalJobHistoryInfo objAHI = CreateArchivalHistoryInfo(oIndexFile);
                                objAHI.ServerLocation = objArchivalFile.ServerLocation;
								if(objAHI.IsCompressionRequired)
								{
									_htCompressedArchivalHistoryInfo[objAHI.ServerLocation] = objAHI;
								}
								else
								{
									_htNormalArchivalHistoryInfo[objArchivalFile.ArchivalSetWriteTime] = objAHI;
								}
							}
						}
						else
						{
							string sPath = System.IO.Path.Combine(objAH.ArchivalLocation, Helper.GetIndexFileName());
							IndexFile oIndexFile = null;
							// Only IndexFileReadException is handled per file; any other failure
							// leaves the loop through the outer catch.
							try
							{
								oIndexFile = GetIndexFile(sPath);
								oIndexFile.ArchivedLocation = objArchivalFile.LastArchivedLocation;
							}
							catch(IndexFileReadException IFException)
							{
								ExceptionPublisher.Publish(IFException);
								isRecordExceptionOccurs = true;
								ex = IFException;
								_htErrors[objArchivalFile.ArchivalFileID] = IFException;
								// just continue; in case error reading the index file
								continue;
							}
							finally
							{
								// Runs on success, on failure and on the continue alike, so the
								// temporary index copy under Helper.GetTemporaryLocation() is
								// removed every time.
								string tempPathofIndexFile = Path.Combine(Helper.GetTemporaryLocation(), Helper.GetIndexFileName());
								FileHelper.DeleteFile(tempPathofIndexFile);
							}
							ArchivalJobHistoryInfo objAHI = CreateArchivalHistoryInfo(oIndexFile);
							objAHI.ServerLocation = objArchivalFile.ServerLocation;
							if(objAHI.IsCompressionRequired)
							{
								_htCompressedArchivalHistoryInfo[objAHI.ServerLocation] = objAHI;
							}
							else
							{
								_htNormalArchivalHistoryInfo[objAHI.ArchivalSetWriteTime] = objAHI;
							}
						}
					}
					// The normal table is checked first, so a file whose write time matches a
					// normal set never reaches the compressed table.
					ArchivalJobHistoryInfo objArchivalJobHistoryInfo = (ArchivalJobHistoryInfo)_htNormalArchivalHistoryInfo[objArchivalFile.ArchivalSetWriteTime];
					if(objArchivalJobHistoryInfo == null)
					{
						objArchivalJobHistoryInfo = (ArchivalJobHistoryInfo)_htCompressedArchivalHistoryInfo[objArchivalFile.ServerLocation];
						if(objArchivalJobHistoryInfo == null)
						{
							// this will be case when index file is not exists at the
							// archived location or error desrialization exception
							// so these files will not get restored now
							System.Console.WriteLine("This will be case when index file is not exists at the archived location or error desrialization exception so these files will not get restored now");
							// This error is recorded per file but does not set
							// isRecordExceptionOccurs, so on its own it does not make the run
							// throw. It does replace ex, so it can become the exception thrown at
							// the end.
							ex = new IndexFileReadException("Error Reading/Deserializing the indexfile.", new System.Exception());
							_htErrors[objArchivalFile.ArchivalFileID] = ex;
							continue;
						}
					}
					if(objArchivalJobHistoryInfo.IsCompressionRequired)
					{
						// Compressed files are collected per server location in an ArchivalFiles
						// indexed by ClientLocation. The collection is written back on every pass,
						// which is also how a new one gets stored.
						ArchivalFiles objArchivalFiles = (ArchivalFiles)_htCompressedArchivedFiles[objArchivalJobHistoryInfo.ServerLocation];
						if(objArchivalFiles == null)
						{
							objArchivalFiles = new ArchivalFiles();
							objArchivalFiles.Clear();
							objArchivalFiles.RemoveIndexer("ClientLocation");
							objArchivalFiles.AddIndexer("ClientLocation");
						}
						objArchivalFiles.Add(objArchivalFile);
                        _htCompressedArchivedFiles[objArchivalJobHistoryInfo.ServerLocation] = objArchivalFiles;
					}
					else
					{
						this._NormallyArchivedFiles.Add(objArchivalFile);
					}
				}
				// throw the last exception to notify about errors.
				if(isRecordExceptionOccurs)
				{
					// Thrown only after every file has been handled, so the lists are complete for
					// the readable sets even when the caller gets an error.
					throw ex;
				}
				
			}
			catch(Exception exc)
			{
				// Every failure, including the one rethrown above, reaches the caller wrapped,
				// with the original exception as the inner one.
				throw(new PrepareRestorationListException("Error while prerestoring the files.", exc));
			}			
		}

		/// <summary>
		/// Drops everything below one second so times from different sources compare equal as
		/// hashtable keys: 10:15:30.750 becomes 10:15:30.
		/// </summary>
		private DateTime GetDateTimeUptoSeconds(DateTime dtTime)
		{
			DateTime objDateTime = new DateTime(dtTime.Year, dtTime.Month, dtTime.Day, dtTime.Hour, dtTime.Minute, dtTime.Second);
			return objDateTime;
		}
		/// <summary>
		/// Copies the index file's job, media and set details into a new history info;
		/// ServerLocation is left for the caller to set.
		/// </summary>
		private ArchivalJobHistoryInfo CreateArchivalHistoryInfo(IndexFile oIndexFile)
		{
			ArchivalJobHistoryInfo objArchivalJobHistoryInfo = new ArchivalJobHistoryInfo();
			objArchivalJobHistoryInfo.ArchivalJobID = oIndexFile.ArchivalJob.ArchivalJobID;
			
			if(oIndexFile.ArchivalMedia.ArchivalMediaType == MediaType.Hard)
			{
				objArchivalJobHistoryInfo.ArchivalLocation = oIndexFile.ArchivedLocation;
			}
			else
			{
				objArchivalJobHistoryInfo.ArchivalLocation = oIndexFile.ArchivedLocation;
			}
			objArchivalJobHistoryInfo.ArchivalMediaType = oIndexFile.ArchivalMedia.ArchivalMediaType;
			objArchivalJobHistoryInfo.ArchivalSetName = oIndexFile.ArchivalSetName;
			objArchivalJobHistoryInfo.ArchivalSetWriteTime = oIndexFile.ArchivalSetWriteTime;
			objArchivalJobHistoryInfo.CompressionProviderName = oIndexFile.CompressionProvider;
			objArchivalJobHistoryInfo.EncryptionProviderName = oIndexFile.EncryptionProvider;
			objArchivalJobHistoryInfo.IsCompressionRequired = oIndexFile.ArchivalJob.IsCompressionRequired;
			objArchivalJobHistoryInfo.IsEncryptionRequired = oIndexFile.ArchivalJob.IsEncryptionRequired;
			objArchivalJobHistoryInfo.ArchivalMediaID = oIndexFile.ArchivalMedia.ArchivalMediaID;
			objArchivalJobHistoryInfo.MediaPath = oIndexFile.ArchivalMedia.MediaPath;
			return objArchivalJobHistoryInfo;
		}

		/// <summary>
		/// Works on a copy: the file is copied to a fixed name in Helper.GetTemporaryFolderPath()
		/// and deserialized from there, so each call overwrites the previous copy. Every copy
		/// failure, and a missing source file, becomes an IndexFileReadException; deserialization
		/// errors are not wrapped here.
		/// </summary>
		private IndexFile GetIndexFile(string sIndexFilePath)
		{
			if(System.IO.File.Exists(sIndexFilePath))
			{
				string sDestination = System.IO.Path.Combine(Helper.GetTemporaryFolderPath(), Helper.GetIndexFileName());
				try
				{
                    FileHelper objFileHelper = new FileHelper();
					objFileHelper.CopyNetworkFile(sIndexFilePath, sDestination);
				}
				catch(System.IO.FileNotFoundException ioex)
				{
					throw new IndexFileReadException("Unable to copy indexfile to temporary location", ioex);
				}
				catch(System.IO.DirectoryNotFoundException ioex1)
				{
					throw new IndexFileReadException("Unable to copy indexfile to temporary location", ioex1);

				}
				catch(System.Security.SecurityException secEx)
				{
					throw new IndexFileReadException("Unable to copy indexfile to temporary location", secEx);

				}
				catch(System.UnauthorizedAccessException unAuthEx)
				{
					throw new IndexFileReadException("Unable to copy indexfile to temporary location", unAuthEx);
				}
				catch(System.IO.IOException ioMaskEx)
				{
					throw new IndexFileReadException("Unable to copy indexfile to temporary location", ioMaskEx);
				}
				catch(System.Exception exc)
				{
					throw new IndexFileReadException("Unable to copy indexfile to temporary location", exc);
				}
				IndexFile objIndexFile = FileHelper.DeserializeIndexFile(sDestination);
				return objIndexFile;
				
			}
			else
			{
				throw(new IndexFileReadException("Error reading index file. IndexFile not found at the Specified Path. Path:" + sIndexFilePath));
			}
		}
		#endregion [Private Methods]
		#region [Public Method]

		/// <summary>
		/// Returns the live collection, not a copy, so changes made by the caller affect this
		/// instance.
		/// </summary>
		public ArchivalFiles GetNormallyArchivalFiles()
		{
			return this._NormallyArchivedFiles;
		}

		/// <summary>
		/// Keyed by server location; each value is an ArchivalFiles of compressed files.
		/// </summary>
		public Hashtable GetCompressedArchivalFiles()
		{
			return this._htCompressedArchivedFiles;
		}

		/// <summary>
		/// Keyed by server location, matching GetCompressedArchivalFiles.
		/// </summary>
		public Hashtable GetCompressedArchivalJobHistoryInfos()
		{
			return this._htCompressedArchivalHistoryInfo;
		}

		/// <summary>
		/// Keyed by archival set write time.
		/// </summary>
		public Hashtable GetNormalArchivalJobHistoryInfos()
		{
			return this._htNormalArchivalHistoryInfo;
		}
		/// <summary>
		/// ArchivalFileID to exception; entries accumulate across runs on the same instance.
		/// </summary>
		public Hashtable GetAllErrors()
		{
			return _htErrors;
		}
		#endregion [Public Methods]

		#region [Event Helper Region]

		/// <summary>
		/// Calls each subscriber separately, so one that throws does not stop the rest;
		/// InvokeDelegate publishes its exception. A null delegate means there are no subscribers.
		/// </summary>
		private static void ProcessDelegate(Delegate del, params object[] args)
		{
			if (del == null)
				return;
			Delegate[] delegates = del.GetInvocationList();
			foreach (Delegate d in delegates)
				InvokeDelegate(d, args);
		}
		
		//In a Windows Forms Application automatically the ISynchronizeInvoke in the form does the behind the seen synchronization for the Events
		// Colored Textboxes, Progress Bars ...
		private static void FireOnPreRestorationStateChanged(Object sender, RestorationState oRestorationState)
		{
			RestorationProcessStateEventArgs objRestorationProcessStateEventArgs = new RestorationProcessStateEventArgs(oRestorationState);
			ProcessDelegate(_dlgPreRestorationStateChanged, sender, objRestorationProcessStateEventArgs);
		}
		
		/// <summary>
		/// A target that implements ISynchronizeInvoke and needs marshalling is called through
		/// Invoke, which blocks until its thread has run it. All other targets, including ones
		/// already on the right thread, are called directly on the current thread. Exceptions are
		/// published and never rethrown.
		/// </summary>
		private static void InvokeDelegate(Delegate del, object[] args)
		{
			try
			{
				System.ComponentModel.ISynchronizeInvoke synch = del.Target as System.ComponentModel.ISynchronizeInvoke;
				if (synch != null)
				{
					if (synch.InvokeRequired == false)
					{
						del.DynamicInvoke(args);
						return;
					}
					try
					{
						synch.Invoke(del, args);
					}
					catch(Exception ex)
					{
						ExceptionPublisher.Publish(ex);
					}
				}
				else
				{
					del.DynamicInvoke(args);
				}
			}
			catch(Exception exc)
			{
				ExceptionPublisher.Publish(exc);
			}
		}
		#endregion [Event Helper Region] 
	}
}
