using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Base;
using System.Collections;
using Lorneno.Common;
using Lorneno.Client.Resources;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Configuration;
using FirebirdSql.Data.FirebirdClient;
using System.Globalization;
using Lorneno.Utility.Compression;
using System.Security.Cryptography;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;
using Lorneno.Utility.Encryption;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Holds one DBManager, an in-memory recycle list and the cached totals; every public method
	/// works through these, so all callers share one view of the list by way of
	/// CreateArchivalListManager.
	/// </summary>
	public class ArchivalListManager : IDisposable
	{
		#region Events & Delegates

		/// <summary>
		/// All events are static, so a handler stays subscribed after Dispose clears the shared
		/// instance, and it also receives events raised by the next instance.
		/// </summary>
		public static event ArchivalListEventHandler OnAddArchiveFile;
		public static event ArchivalListBulkEventHandler OnBulkAddArchiveFile;
		public static event ArchivalListEventHandler OnDeleteArchiveFile;
		public static event ArchivalListDeleteEventHandler OnDeleteArchivalFileNotPhysically;
		public static event ArchivalListEventHandler OnDeleteArchiveFileWhileRestoration;
		public static event ArchivalListBulkEventHandler OnBulkDeleteArchiveFile;
		public static event ArchivalListBulkEventHandler OnBulkPermanentDeleteArchiveFile;
		public static event ArchivalListBulkUpdateEventHandler OnBulkUpdateArchiveFile;
		public static event ArchivalListEventHandler OnUpdateArchiveFile;
		public static event OnClearHandler OnClear;
		public static event OnScanHandler OnFileScan;
		public static event OnDataChangeHandler OnDataChange;
		public static event RecycleArchivalListEventHandler OnAddRecycleArchiveFile;
		public static event RecycleArchivalListEventHandler OnDeleteRecycleArchiveFile;
		public static event OnLastArbussedTimeChangeHandler OnLastArbussedTimeChange;

		#endregion
		#region Members

		/// <summary>
		/// Status words passed to RegHelper.WriteQueryStatus by ChangeProtectionStatus, Problem for
		/// a ratio of 70 percent or less and Good above it.
		/// </summary>
		const string PROBLEMSTATUS = "Problem";
		const string GOODSTATUS = "Good"; 

		/// <summary>
		/// The shared instance; CreateArchivalListManager sets it on first use and Dispose sets it
		/// back to null.
		/// </summary>
		static ArchivalListManager _objALM;
		/// <summary>
		/// Every read and write goes through this manager; Dispose sets it to null, so the instance
		/// cannot be used after that.
		/// </summary>
		DBManager _DBMgr;
		/// <summary>
		/// In-memory recycle entries, indexed by ClientLocation in Initialize;
		/// DeleteArchivalFile(ArchivalFile) adds to it without writing a recycle row, and the three
		/// add-with-validation paths look here first and remove the entry they reuse.
		/// </summary>
		RecycleArchivalFiles _RecycleArchivalFiles;
		
		/// <summary>
		/// Running totals in bytes plus the row count; ChangeSize moves them one file at a time and
		/// RefreshArchivalListSizeData replaces them with fresh sums from the ArchivalFile table.
		/// </summary>
		long _TotalSize;
		long _ArchivedSize;
		long _TotalNumberOfFiles;

		/// <summary>
		/// Last status written to the registry, kept so that ChangeProtectionStatus writes only
		/// when the status flips; Initialize starts it at Bad.
		/// </summary>
		ProtectionStatus _protectionStatus;

		/// <summary>
		/// Read only by _objActiveArchiveFiles_OnBulkDelete, where its true value sends the bulk
		/// delete event instead of the permanent delete event.
		/// </summary>
		private bool _IsPermanentDeletion = true;
		/// <summary>
		/// Public switch read by ShouldAddFiles; setting it to false makes
		/// AddArchivalFileWithValidationToBatchExecute stop before its next item, while the items
		/// already gathered are still written.
		/// </summary>
		public bool bAddFiles = true;

		/// <summary>
		/// Cached form of the status; only the change from one value to the other leads to a
		/// registry write.
		/// </summary>
		internal enum ProtectionStatus
		{
			Good = 0,
			Bad
		}

		public delegate void AddArchiveFilesHandler(ArchivalFile[] arrArchivalFiles,string sArchivalJobID);
		/// <summary>
		/// Signature of DeleteArchivalFileByType, so BeginDeleteAFByType can run that method
		/// through the delegate's BeginInvoke.
		/// </summary>
		public delegate void DeleteAFByTypeHandler(Filters oFilters,string sArchivalJobID);
		/// <summary>
		/// Enum to specify the Type of size operation. is Delete or Add.
		/// </summary>
		public enum SizeOperation
		{
			Add,
			Delete,
			Update
		}

		#endregion
		#region Construction
		/// <summary>
		/// Private, so instances come only from CreateArchivalListManager; an open failure inside
		/// Initialize makes construction throw.
		/// </summary>
		private ArchivalListManager()
		{
			Initialize();
		}
		#endregion
		/// <summary>
		/// Builds the instance on the first call and returns the same one afterwards; if the
		/// constructor throws, _objALM stays null and the next call tries again.
		/// </summary>
		public static ArchivalListManager CreateArchivalListManager()
		{
			if(_objALM == null)
				{
				_objALM = new ArchivalListManager();
			}
			return _objALM;
		}
		/// <summary>
		/// Each location is handled by its own call, so with three locations the totals are queried
		/// and OnDataChange raised three times.
		/// </summary>
		public void DeleteArchivalFilesByLocations(string[] arrLocations)
		{
			for(int iLocation = 0; iLocation < arrLocations.Length ; iLocation++)
			{
				DeleteArchivalFilesByLocation(arrLocations[iLocation]);
			}
		}
		/// <summary>
		/// Deletes every row whose ClientLocation matches the location with QueryType.LIKE, in one
		/// call; no per-file events are raised and no recycle rows are written, and the totals are
		/// read again from the database rather than changed by ChangeSize.
		/// </summary>
		public void DeleteArchivalFilesByLocation(string sLocation)
		{
			ArchivalFile objAF = new ArchivalFile();
			objAF.ClientLocation = sLocation;
			string[] Parameters = new string[]{"ClientLocation"};
			try
			{
				_DBMgr.Delete(objAF, Parameters, QueryType.LIKE, false);
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseDeleteException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);
			}
		}
		/// <summary>
		/// Reads rows whose ClientLocation matches the folder path with QueryType.LIKE and returns
		/// them indexed by ClientLocation; when nothing matches the result is an empty collection
		/// rather than null.
		/// </summary>
		public ArchivalFiles GetAllArchivalFiles(string sFolderpath, QueryType oQueryType)
		{
			ArchivalFile objAF = new ArchivalFile();
			objAF.ClientLocation = sFolderpath;
			string[] Parameters = new string[]{"ClientLocation"};

			ArchivalFiles oAFs = new ArchivalFiles();
			oAFs.AddIndexer("ClientLocation");
			try
			{
				DataObject[] arrData = _DBMgr.ReadRange(objAF, Parameters, QueryType.LIKE , false);
				if(arrData != null && arrData.Length > 0)
				{
					for(int iArrData = 0; iArrData < arrData.Length ; iArrData++)
					{
						oAFs.Add((ArchivalFile) arrData[iArrData]);
					}
				}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);
			}

			return oAFs;

		}
		/// <summary>
		/// Same read against the recycle table, using the query type the caller gives; the result
		/// has no ClientLocation index and is empty, not null, when nothing matches.
		/// </summary>
		public RecycleArchivalFiles GetAllRecycleArchivalFiles(string sFolderpath, QueryType oQueryType)
		{
			RecycleArchivalFile objAF = new RecycleArchivalFile();
			objAF.ClientLocation = sFolderpath;
			string[] Parameters = new string[]{"ClientLocation"};

			RecycleArchivalFiles oRAFs = new RecycleArchivalFiles();
			try
			{
				DataObject[] arrData = _DBMgr.ReadRange(objAF, Parameters, oQueryType, false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						for(int iArrData = 0; iArrData < arrData.Length ; iArrData++)
						{
							oRAFs.Add((RecycleArchivalFile) arrData[iArrData]);
						}
					}
				}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);
			}

			return oRAFs;
		}
		/// <summary>
		/// Passes to the one-argument overload only when includeSubDirectory is true; otherwise the
		/// call does nothing.
		/// </summary>
		public void DeleteArchivalFolder(string sFolderPath, bool includeSubDirectory)
		{
			if(includeSubDirectory)
			{
				DeleteArchivalFolder(sFolderPath);
			}
		}
		/// <summary>
		/// Deletes all Files from ArchivalFile table by the specified criteria.
		/// </summary>
		/// <param name="sFolderPath">String denotign either file or Folder</param>
		public void DeleteArchivalFolder(string sFolderPath)
		{
			//Get the File with the respective clientlocation
			
			bool bPhysical = true;
			// bPhysical stays true only when the path is gone from disk: then each deleted row
			// raises OnDeleteArchiveFile and, for rows that had been archived,
			// OnAddRecycleArchiveFile; a path that still exists raises
			// OnDeleteArchivalFileNotPhysically instead.
			if(Directory.Exists(sFolderPath))
				bPhysical = false;
			else if(File.Exists(sFolderPath))
				bPhysical = false;

			// The upper-cased path is what the LIKE read receives as the ClientLocation value.
			string sUperPath = sFolderPath.ToUpper();

			ArchivalFile objAF = new ArchivalFile();
			objAF.ClientLocation = sUperPath;
			string[] Parameters = new string[]{"ClientLocation"};
			DataObject[] arrData = null;

			try
			{
				arrData = _DBMgr.ReadRange(objAF, Parameters,QueryType.LIKE , false);
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message,dbe);
			}

			// Each matching row is deleted one at a time and taken out of the running totals with
			// ChangeSize before any recycle row is built.
			if(arrData!= null && arrData.Length > 0)
			{
				for(int iArrData = 0 ; iArrData <  arrData.Length; iArrData++)
				{
					objAF = (ArchivalFile) arrData[iArrData];
					_DBMgr.Delete(objAF);
					ChangeSize(objAF, SizeOperation.Delete);

					RecycleArchivalFile objRAF = null;

					// Only rows that were written into an archival set, where ArchivalSetWriteTime
					// is not DateTime.MinValue, get a recycle row; its times are cut to whole
					// seconds before the insert.
					if(objAF.ArchivalSetWriteTime != DateTime.MinValue)
					{
						objRAF = ConvertTo(objAF);
						SetApproxDateTime(objRAF);
						_DBMgr.Create(objRAF);
					}
					if(bPhysical)
					{
						if(OnDeleteArchiveFile != null)
							FireOnDeleteArchiveFile(this, new ArchivalListEventArgs(objAF));
						
						if(objRAF !=null)
						{
							if(OnAddRecycleArchiveFile!=null)
								FireOnAddRecycleArchiveFile(this, new RecycleArchivalListEventArgs(objRAF));
						}
					}
					else
					{
						if(OnDeleteArchivalFileNotPhysically!=null)
							FireOnDeleteArchivalFileNotPhysically(this,false, new ArchivalListEventArgs(objAF));
					}
				}
			}

			// Raised once at the end, also when no row matched, so listeners always see the
			// current totals.
			FireOnDataChanged(this);
		}
		
		/// <summary>
		/// Cuts the four timestamps to whole seconds on the same object and returns it; for example
		/// 10:15:30.789 becomes 10:15:30. Every insert and update in this class passes through
		/// here, which keeps stored times comparable with the whole-second probes built by
		/// GetArchivalFileByCreationTime.
		/// </summary>
		private ArchivalFile SetApproxDateTime(ArchivalFile objAF)
		{
			objAF.Created = GetDateTimeUptoSeconds(objAF.Created);
			objAF.Modified = GetDateTimeUptoSeconds(objAF.Modified);
			objAF.Accessed = GetDateTimeUptoSeconds(objAF.Accessed);
			objAF.ArchivalSetWriteTime = GetDateTimeUptoSeconds(objAF.ArchivalSetWriteTime);
			return objAF;
		}
		private RecycleArchivalFile SetApproxDateTime(RecycleArchivalFile objAF)
		{
			objAF.Created = GetDateTimeUptoSeconds(objAF.Created);
			objAF.Modified = GetDateTimeUptoSeconds(objAF.Modified);
			objAF.Accessed = GetDateTimeUptoSeconds(objAF.Accessed);
			objAF.ArchivalSetWriteTime = GetDateTimeUptoSeconds(objAF.ArchivalSetWriteTime);

			return objAF;
		}
		/// <summary>
		/// Method to Insert more than one file to the archivalfile table.
		/// </summary>
		/// <param name="objArchivalFilesCollection">Collection of ArchivalFiles to be inserted</param>
		public void InsertArchivalFilesAfterValidate(ArrayList objArchivalFilesCollection)
		{
			// The job ID comes from ArchivalJobManager.GetArchivalJob and is stamped on every item
			// by the batch method.
			ArchivalJobManager objAJM = new ArchivalJobManager();
			string sArchivalJobID = string.Empty;
			ArchivalJob objAJ =  objAJM.GetArchivalJob();
			sArchivalJobID = objAJ.ArchivalJobID;
			objAJM = null;

			// Only ArchivalListManagerException is caught and published; any other exception
			// leaves the method before the caller's list is cleared.
			try
			{
				AddArchivalFileWithValidationToBatchExecute(objArchivalFilesCollection, sArchivalJobID,true);
			}
			catch(ArchivalListManagerException e)
			{
				ExceptionPublisher.Publish(e);
			}
			
			// Clear empties the caller's ArrayList itself; setting the parameter to null
			// afterwards changes only the local reference.
			objArchivalFilesCollection.Clear();
			objArchivalFilesCollection = null;
		}
		/// <summary>
		/// Hands the whole list to one bulk update; any failure becomes an
		/// ArchivalListManagerException that carries only the message, not the inner exception.
		/// </summary>
		public void BulkUpdateArchivalFiles(ArrayList arrDataObjects)
		{
			try
			{
				_DBMgr.BulkUpdateDataObjects(arrDataObjects);
			}
			catch(Exception e)
			{
				throw new ArchivalListManagerException(e.Message);
			}	
		}
		/// <summary>
		/// Array form of the bulk update, with the same wrapping of any exception.
		/// </summary>
		public void BulkUpdateArchivalFiles(ArchivalFile[] arrArchivalFiles)
		{
			try
			{
			 _DBMgr.BulkUpdateDataObjects(arrArchivalFiles);
			}
			catch(Exception e)
			{
				throw new ArchivalListManagerException(e.Message);
			}
	
		}
		/// <summary>
		/// One bulk insert for the whole list; the caller must pass ArchivalFile or
		/// RecycleArchivalFile rows already filled, as DeleteArchivalFiles and the batch add do.
		/// </summary>
		public void BulkAddArchivalFiles(ArrayList arrDataObjects)
		{
				try
				{
					_DBMgr.BulkInsertDataObjects(arrDataObjects);
				}
				catch(Exception e)
				{
					throw new ArchivalListManagerException(e.Message);
				}	
		}
		/// <summary>
		/// For each incoming file, picks a source in this order: the in-memory recycle list, then
		/// the active rows, then the stored recycle rows, else a new row read from disk. New rows
		/// collect in arrAFs and changed existing rows in arrUpAFs, and both lists are written in
		/// two bulk calls at the end, followed by one refresh of the totals. bFireEvent controls
		/// only the recycle delete events.
		/// </summary>
		public void AddArchivalFileWithValidationToBatchExecute(ArrayList objArchivalFilesCollection, string sArchivalJobID,bool bFireEvent)
		{
			ArrayList arrAFs = new ArrayList();
			ArrayList arrUpAFs = new ArrayList();
			// Keyed by ArchivalFileID; Hashtable.Add throws on a repeated ID, and that exception
			// is published while the loop goes on.
			Hashtable oHashAFsAdded = new Hashtable();
			ArchivalFiles oAFs = new ArchivalFiles();
			RecycleArchivalFiles oRAFs = new RecycleArchivalFiles();
		
			// Both tables are read once here so the loop can look up each path in memory instead
			// of querying the database for every file; with 5,000 files that saves 5,000 reads.
			oAFs = GetAllArchivalFiles();
			oRAFs = GetRecycleArchivalFiles();

			for(int iLoop =0;iLoop < objArchivalFilesCollection.Count ; iLoop++)
			{
				ArchivalFile objActiveAF = null;
				ArchivalFile objAF = null;

				// Pauses the thread for at least a millisecond per item, so a batch of 1,000 files
				// spends at least about a second sleeping.
				System.Threading.Thread.Sleep(1);
				objActiveAF	= objArchivalFilesCollection[iLoop] as ArchivalFile;
				// Changes the caller's object; every item reached by the loop carries the batch
				// job ID afterwards.
				objActiveAF.ArchivalJobID = sArchivalJobID;

				// Checked after the job ID is stamped; a break skips the remaining items, but the
				// rows gathered so far are still written by the bulk calls below.
				if(!ShouldAddFiles())
				{
					break;
				}

				// A hit in the in-memory recycle list wins over everything else; the rebuilt row
				// always goes to the insert list, whatever Invalidate returns.
				RecycleArchivalFile objRAF = (RecycleArchivalFile)_RecycleArchivalFiles["ClientLocation",objActiveAF.ClientLocation];
				bool bShouldUpdated = true;
				if(objRAF!=null)
				{
					objAF = ConvertTo(objRAF);
					objAF.ClientLocation = objActiveAF.ClientLocation;
					objAF.ArchivalJobID = objActiveAF.ArchivalJobID;
					
					// In this branch Invalidate runs before SetTag and SetWatchLocation, while the
					// other branches call it after them.
					bShouldUpdated = objAF.Invalidate();
					SetTag(objAF);
					SetWatchLocation(objAF);
					objAF = SetApproxDateTime(objAF);
					arrAFs.Add(objAF);
					try
					{
						oHashAFsAdded.Add(objAF.ArchivalFileID,objAF);
					}
					catch (Exception e)
					{
						ExceptionPublisher.Publish(e);
					}
					_RecycleArchivalFiles.Remove(objRAF);
					// The sender here is the recycle entry itself, while the branch for stored
					// recycle rows passes this instance as sender.
					if(bFireEvent && OnDeleteRecycleArchiveFile != null)
							FireOnDeleteRecycleArchiveFile (objRAF, new RecycleArchivalListEventArgs(objRAF));
				}
				else
				{
					// An existing active row at the same path is written only when Invalidate
					// reports a change; the changed copy also replaces the snapshot entry with the
					// same ArchivalFileID.
					objAF = oAFs["ClientLocation",objActiveAF.ClientLocation] as ArchivalFile;
					if(objAF !=null)
					{
						objAF.ClientLocation = objActiveAF.ClientLocation;
						objAF.ArchivalJobID = objActiveAF.ArchivalJobID;
						
						SetTag(objAF);
						SetWatchLocation(objAF);
						bShouldUpdated = objAF.Invalidate();
						if(bShouldUpdated)
						{
							objAF = SetApproxDateTime(objAF);
							arrUpAFs.Add(objAF);
							oAFs[objAF.ArchivalFileID] =objAF;
						}
					}
					else
					{
						RecycleArchivalFile objTempRAF = null;
						// A stored recycle row at the same path is turned back into an active row,
						// added to the insert list and to both in-memory sets, and its recycle row
						// is deleted at once.
						objTempRAF =oRAFs["ClientLocation",objActiveAF.ClientLocation] as RecycleArchivalFile;
						if(objTempRAF!=null)
						{
							objAF = ConvertTo(objTempRAF);
							objAF.ClientLocation = objActiveAF.ClientLocation;
							objAF.ArchivalJobID = objActiveAF.ArchivalJobID;
							
							SetTag(objAF);
							SetWatchLocation(objAF);
							bShouldUpdated = objAF.Invalidate();
							objAF = SetApproxDateTime(objAF);
							arrAFs.Add(objAF);
							try
							{
								oAFs.Add (objAF);
							}
							catch (Exception e)
							{
								ExceptionPublisher.Publish(e);
							}
							try
							{
								oHashAFsAdded.Add (objAF.ArchivalFileID, objAF);
							}
							catch (Exception e)
							{
								ExceptionPublisher.Publish(e);
							}
							try
							{
								// This delete runs before the bulk insert at the end, so the
								// recycle row is already gone by the time the active row is
								// written.
								_DBMgr.Delete(objTempRAF);
								oRAFs.Remove(objTempRAF);
                                    
							}
							catch(Exception e)
							{
								ExceptionPublisher.Publish(e);
							}
							finally
							{
								// In the finally block, so the recycle delete event is raised even
								// when the database delete failed.
								if(bFireEvent && OnDeleteRecycleArchiveFile != null)
									FireOnDeleteRecycleArchiveFile (this, new RecycleArchivalListEventArgs(objTempRAF));
							}
						}
						else
						{
							if(objAF == null)
							{
								// CreateArchivalFile reads size and times from disk and returns
								// null for a file that no longer exists; such an item adds nothing
								// to the batch.
								objAF = CreateArchivalFile(objActiveAF);
								if(objAF != null)
								{
									objAF = SetApproxDateTime(objAF);
									arrAFs.Add(objAF);
									try
									{
										oAFs.Add (objAF);
									}
									catch (Exception e)
									{
										ExceptionPublisher.Publish(e);
									}
									try
									{
										oHashAFsAdded.Add(objAF.ArchivalFileID,objAF);
									}
									catch (Exception e)
									{
										ExceptionPublisher.Publish(e);
									}
								}
							}
							else
							{
								objAF.ClientLocation = objActiveAF.ClientLocation;
								objAF.ArchivalJobID = objActiveAF.ArchivalJobID;
								SetTag(objAF);
								SetWatchLocation(objAF);
								bShouldUpdated = objAF.Invalidate();
								if(bShouldUpdated)
								{
									objAF = SetApproxDateTime(objAF);
									arrUpAFs.Add(objAF);
									oAFs[objAF.ArchivalFileID] = objAF;
								}
							}
						}
					}
				}
			}

			// The insert list is written before the update list; if the bulk insert throws, the
			// updates, the refresh and the change event are all skipped.
			if(arrAFs.Count > 0)
			{
				BulkAddArchivalFiles(arrAFs);
				arrAFs.Clear();
				arrAFs = null;
			}
			if(arrUpAFs.Count > 0)
			{
				BulkUpdateArchivalFiles(arrUpAFs);
				arrUpAFs.Clear();		
				arrUpAFs = null;
			}
			if(oAFs != null)
			{
				oAFs.Clear();
				oAFs = null;
			}
			if(oRAFs != null)
			{
				oRAFs.Clear();
				oRAFs = null;
			}
				
			// The totals are read again from the database once for the whole batch instead of
			// being moved by ChangeSize per file.
			RefreshArchivalListSizeData();
			FireOnDataChanged(this);
		}

		/// <summary>
		/// Reads rows under OldPath with QueryType.LIKE, replaces the OldPath prefix of each
		/// ClientLocation with NewPath, sets tag and watch location again and updates each row on
		/// its own, raising OnUpdateArchiveFile per row. Rows updated before a failure stay
		/// updated.
		/// </summary>
		public void RenameLornenoFolder(string OldPath, string NewPath)
		{
			System.Diagnostics.Trace.WriteLine(string.Format("Renaming Archival Folder from \"{0}\" to \"{1}",OldPath,NewPath));
			ArchivalFile objAF = new ArchivalFile();
			objAF.ClientLocation = OldPath;
			string[] Parameters = new string[]{"ClientLocation"};
			DataObject[] arrData = null;

			bool bDir = true;

			// A path without a dot is treated as a file and any other as a folder; the folder case
			// drops one extra character, the separator after OldPath. For example, with bDir true,
			// OldPath C:\A.b and C:\A.b\x.txt give x.txt. With bDir false, any leading separator
			// is trimmed from the relative part.
			if (OldPath.IndexOf('.') == -1)
				bDir = false;
			try
			{
				arrData = _DBMgr.ReadRange(objAF, Parameters, QueryType.LIKE, false);
				System.Diagnostics.Trace.WriteLine(string.Format("{0} files found for renaming",arrData.Length));
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message,dbe);
			}
			if(arrData!=null && arrData.Length > 0)
			{
				for(int iArrData = 0; iArrData < arrData.Length; iArrData++)
				{
					ArchivalFile objArFile = (ArchivalFile) arrData[iArrData];
					string sFilePath="";
					// Example for bDir false: OldPath C:\Docs, NewPath D:\Kept and row
					// C:\Docs\a\b.txt give \a\b.txt after Substring, a\b.txt after trimming and
					// D:\Kept\a\b.txt after Path.Combine.
					if(bDir)
						sFilePath = objArFile.ClientLocation.Substring(OldPath.Length + 1);
					else
						sFilePath = objArFile.ClientLocation.Substring(OldPath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

					((ArchivalFile) arrData[iArrData]).ClientLocation = Path.Combine(NewPath,sFilePath);
					SetTag(objArFile);

					// Reserved0 must already hold the watch location written by SetWatchLocation;
					// a row without it throws InvalidArchivalFileException and ends the loop, with
					// earlier rows already saved.
					if(((ArchivalFile) arrData[iArrData]).Reserved0 == null || ((ArchivalFile) arrData[iArrData]).Reserved0.ToString().Length==0)
					{
						throw new InvalidArchivalFileException("Bad ArchivalFile object as the watchlocation is not set in this object");
					}
					// Runs after the new path is set; if no source location of the job matches the
					// new path, Reserved0 keeps its old value.
					SetWatchLocation(objArFile);
					objArFile = SetApproxDateTime(objArFile);
					_DBMgr.Update(objArFile);
					if(OnUpdateArchiveFile != null)
						FireOnUpdateArchiveFile(this, new ArchivalListEventArgs(objArFile));
				}
			}
		}
		/// <summary>
		/// Reads by ArchivalFileID; returns null when no row has that ID, and read errors come back
		/// as ArchivalListManagerException.
		/// </summary>
		public ArchivalFile GetArchiveFile(string sArchivalFileID)
		{
			try
			{
				ArchivalFile objAF = new ArchivalFile();
				objAF.ArchivalFileID = sArchivalFileID;
				DataObject objSelectedAF = _DBMgr.Read(objAF);

				if(objSelectedAF  != null)
					return (ArchivalFile) objSelectedAF;
			}
			catch(DatabaseReadException dbE)
			{
				throw new ArchivalListManagerException(dbE.Message, dbE);	
			}
			return null;
		}
		/// <summary>
		/// Returns every active row as an array, or null, not an empty array, when the table is
		/// empty.
		/// </summary>
		public ArchivalFile[] GetArchiveFiles()
		{

			DataObject[] arrData = null;

			try
			{
				arrData = _DBMgr.Read(typeof(ArchivalFile));

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						ArchivalFile[] arrArchivalFiles = new ArchivalFile[arrData.Length];
						arrData.CopyTo(arrArchivalFiles, 0);
						return arrArchivalFiles ;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;
		}
		/// <summary>
		/// Rows for one job through the single-column ReadRange overload; null when the job has
		/// none.
		/// </summary>
		public ArchivalFile[] GetArchiveFilesByArchivalJobID(string sArchivalJobID)
		{

			DataObject[] oDOs = null;

			try
			{
				ArchivalFile objArchival = new ArchivalFile();
				objArchival.ArchivalJobID = sArchivalJobID;
				oDOs = _DBMgr.ReadRange(objArchival, "ArchivalJobID",QueryType.AND, true);
				
				if(oDOs != null)
				{
					if(oDOs.Length > 0)
					{
						ArchivalFile[] arrArchivalFiles = new ArchivalFile[oDOs.Length];
						oDOs.CopyTo(arrArchivalFiles, 0);
						return arrArchivalFiles ;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;
		}
		/// <summary>
		/// Every active row, indexed by ClientLocation so callers can look up files by path; an
		/// empty table gives an empty collection, not null.
		/// </summary>
		public ArchivalFiles GetAllArchivalFiles()
		{
			DataObject[] arrData = null;
			ArchivalFiles oAFs = new ArchivalFiles();
			oAFs.AddIndexer("ClientLocation");
			try
			{
				arrData = _DBMgr.Read(typeof(ArchivalFile));

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						for(int iArrData = 0; iArrData < arrData.Length ; iArrData++)
						{
							oAFs.Add((ArchivalFile) arrData[iArrData]);
						}
						return oAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}
			return oAFs;
		}
		/// <summary>
		/// Keeps only recycle rows of the job that were written into an archival set. A read error
		/// is swallowed and gives null, as does a job with no recycle rows at all; rows that exist
		/// but were never archived give an empty collection.
		/// </summary>
		public RecycleArchivalFiles GetParkingFiles(string  sArchivalJobID)		
		{
			
			RecycleArchivalFiles oRAFsCol = null;
			try
			{
				oRAFsCol = GetRecycleArchivalFiles(sArchivalJobID);

			}
			catch(ArchivalListManagerException)
			{}
			
			if(oRAFsCol != null)
			{
				RecycleArchivalFiles oRAFs = new RecycleArchivalFiles();
				foreach(RecycleArchivalFile objRAF in oRAFsCol)
				{
					if(objRAF.ArchivalSetWriteTime != DateTime.MinValue)
					{
						oRAFs.Add(objRAF);
					}
				}
				return oRAFs;
			}

			return oRAFsCol; 
		 
		}

		/// <summary>
		/// Same filter over all recycle rows, with the same null and empty results.
		/// </summary>
		public RecycleArchivalFiles GetAllParkingFiles()
		{
			RecycleArchivalFiles oRAFsCol = null;
			try
			{
				oRAFsCol = GetAllRecycleArchivalFiles();
			}
			catch(ArchivalListManagerException)
			{}
			
			if(oRAFsCol != null)
			{
				RecycleArchivalFiles oRAFs = new RecycleArchivalFiles();
				foreach(RecycleArchivalFile objRAF in oRAFsCol)
				{
					if(objRAF.ArchivalSetWriteTime != DateTime.MinValue)
					{
						oRAFs.Add(objRAF);
					}
				}
				return oRAFs;
			}

			return oRAFsCol;
 		}
		/// <summary>
		/// Unlike GetRecycleArchivalFiles(), this returns null for an empty table and adds no
		/// ClientLocation index.
		/// </summary>
		public RecycleArchivalFiles GetAllRecycleArchivalFiles()
		{

			DataObject[] arrData = null;

			try
			{
				arrData = _DBMgr.Read(typeof(RecycleArchivalFile));

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						RecycleArchivalFiles  oRAFs = new RecycleArchivalFiles();
						for(int iArrData = 0; iArrData < arrData.Length ; iArrData++)
						{
							oRAFs.Add((RecycleArchivalFile) arrData[iArrData]);
						}
						return oRAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;


		}
		/// <summary>
		/// An empty ID is refused by ArgumentValidation before any read.
		/// </summary>
		public RecycleArchivalFile GetRecycleArchivalFile(string sRecycleArchivalFileID)
		{
			ArgumentValidation.CheckForEmptyString(sRecycleArchivalFileID,"RecycleArchivalFileID");
			
			try
			{
				RecycleArchivalFile objRAF = new RecycleArchivalFile();
				objRAF.RecycleArchivalFileID = sRecycleArchivalFileID;
				DataObject objSelectedAF = _DBMgr.Read(objRAF);

				if(objSelectedAF  != null)
					return (RecycleArchivalFile) objSelectedAF;
			}
			catch(DatabaseReadException dbE)
			{
				throw new ArchivalListManagerException(dbE.Message, dbE);	
			}
			return null;
		}

		/// <summary>
		/// Every recycle row, indexed by ClientLocation for the batch add lookups; empty, not null,
		/// when there are none.
		/// </summary>
		public RecycleArchivalFiles GetRecycleArchivalFiles()
		{
			RecycleArchivalFiles  oRAFs = new RecycleArchivalFiles();
			oRAFs.AddIndexer("ClientLocation");
			DataObject[] arrData = null;

			try
			{
				arrData = _DBMgr.Read(typeof(RecycleArchivalFile));

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						for(int iArrData = 0; iArrData < arrData.Length ; iArrData++)
						{
							oRAFs.Add((RecycleArchivalFile) arrData[iArrData]);
						}
						return oRAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return oRAFs;
		}
		/// <summary>
		/// The filter is on ArchivalJobID. Returns null when nothing matches.
		/// </summary>
		public RecycleArchivalFiles GetRecycleArchivalFiles(string  sArchivalJobID)
		{
			
			// Reads recycle rows with ArchivalJobID as the only condition.
			try
			{
				RecycleArchivalFile objRA = new RecycleArchivalFile();
				objRA.ArchivalJobID = sArchivalJobID;
				string[] Parameters = new string[]{"ArchivalJobID"};
				DataObject[] arrData = _DBMgr.ReadRange(objRA, Parameters, QueryType.AND, false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						RecycleArchivalFiles oRAFs = new RecycleArchivalFiles();
						for(int iArrData = 0; iArrData < arrData.Length ; iArrData++)
						{
							oRAFs.Add((RecycleArchivalFile) arrData[iArrData]);
						}
						return oRAFs;
					}
				}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);	
			}
			return null;
		}
		
		/// <summary>
		/// Sums FileSize, limited to one state when the state is not Empty; the condition compares
		/// the filestate column with the enum member's name, so Archived adds Where
		/// archivalfile.filestate = 'Archived' to the query.
		/// </summary>
		public long GetArchivalFilesData(ArchivalFileState archivalFileState)
		{
			StringBuilder sbQuery = new StringBuilder("Select sum(FileSize) from ArchivalFile");
			
			object objResult = DBNull.Value;
				
			if(archivalFileState != ArchivalFileState.Empty)
			{
				sbQuery.Append(" Where archivalfile.filestate = '");
				sbQuery.Append(archivalFileState.ToString());
				sbQuery.Append("'");
			}

			objResult = _DBMgr.RunQueryScalar(sbQuery.ToString());

			// SQL SUM over no rows gives NULL, which arrives as DBNull.Value and turns into 0
			// here.
			if(objResult != DBNull.Value)
			{
				return System.Convert.ToInt64(objResult);
			}
 
			return 0;

		}
		/// <summary>
		/// Counts rows the same way, with Empty meaning all rows; GetTotalFilesCount and its
		/// siblings call this.
		/// </summary>
		public long GetArchivalFilesCount(ArchivalFileState archivalFileState)
		{
			StringBuilder sbQuery = new StringBuilder("select count(ArchivalFileID) from ArchivalFile");
			object objResult = DBNull.Value;
				
			if(archivalFileState != ArchivalFileState.Empty)
			{
				sbQuery.Append(" Where archivalfile.filestate = '");
				sbQuery.Append(archivalFileState.ToString());
				sbQuery.Append("'");
			}

			objResult = _DBMgr.RunQueryScalar(sbQuery.ToString());

			if(objResult != DBNull.Value)
			{
				return System.Convert.ToInt64(objResult);
			}
 
			return 0;

		}
		/// <summary>
		/// One grouped query gives the size per state, and only the Archived and UnArchived groups
		/// are read, so a state with no rows leaves its value at 0. With 300 archived and 200
		/// unarchived bytes the result is 300, 200 and a total of 500; rows in any other state are
		/// not part of that total, unlike GetTotalData.
		/// </summary>
		public void GetArchivalFileDataDetails(out long lnTotalData, out long lnArchivedData, out long lnUnArchivedData)
		{
			lnTotalData = 0;
			lnArchivedData = 0;
			lnUnArchivedData = 0;
			
			DataObject[] oDOs = null;
				
			// The quoted aliases Size and FileState are the names of the StateSizeBag members read
			// in the loop below.
			StringBuilder sbQuery = new StringBuilder("select sum(ArchivalFile.filesize ) \"Size\", ArchivalFile.filestate \"FileState\" from ArchivalFile where ArchivalFile.filestate in ('Archived','UnArchived') group by ArchivalFile.filestate order by ArchivalFile.filestate");
			oDOs = _DBMgr.RunQueryMultipleResultSet(sbQuery.ToString(),typeof(StateSizeBag));
				
			if(oDOs != null)
			{				
				for(int iarrLoop = 0; iarrLoop < oDOs.Length; iarrLoop++)
				{
					switch (((StateSizeBag)oDOs[iarrLoop]).FileState)
					{
						case ArchivalFileState.Archived:
							lnArchivedData = ((StateSizeBag)oDOs[iarrLoop]).Size;
							break;
						case ArchivalFileState.UnArchived:
							lnUnArchivedData = ((StateSizeBag)oDOs[iarrLoop]).Size;
							break;
					}
				}
			}

			lnTotalData = lnArchivedData + lnUnArchivedData;
		}
		
		/// <summary>
		/// Same count as GetArchivalFilesCount but returned as int; Convert.ToInt32 throws
		/// OverflowException for a count above int.MaxValue.
		/// </summary>
		public int GetArchivableFilesCount(ArchivalFileState archivalFileState)
		{
			StringBuilder sbQuery = new StringBuilder("select count(ArchivalFile.archivalfileid) from ArchivalFile");
			object objResult = DBNull.Value;
				
			if(archivalFileState != ArchivalFileState.Empty)
			{
				sbQuery.Append(" Where archivalfile.filestate = '");
				sbQuery.Append(archivalFileState.ToString());
				sbQuery.Append("'");
			}

			objResult = _DBMgr.RunQueryScalar(sbQuery.ToString());

			if(objResult != DBNull.Value)
			{
				return System.Convert.ToInt32(objResult);
			}
 
			return 0;

		}
		/// <summary>
		/// Rows of one job put in the order defined by SortedArchivalFiles.Sort; null when the job
		/// has no rows.
		/// </summary>
		public SortedArchivalFiles GetSortedArchivalFiles(string sArchivalJobID)
		{
			SortedArchivalFiles objSAFs = null;

			try
			{
				ArchivalFile objArchivalFile = new ArchivalFile();
				objArchivalFile.ArchivalJobID = sArchivalJobID;
				string[] Parameters = new string[]{"ArchivalJobID"};
				DataObject[] arrData = _DBMgr.ReadRange(objArchivalFile, Parameters, QueryType.AND, false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						objSAFs = new SortedArchivalFiles();
						for(int iArrData = 0; iArrData < arrData.Length ; iArrData++)
						{
							objSAFs.Add((ArchivalFile) arrData[iArrData]);
						}
						objSAFs.Sort();
					}
				}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);	
			}
			return objSAFs;
		}
		/// <summary>
		/// As above, also limited to one FileState.
		/// </summary>
		public SortedArchivalFiles GetSortedArchivalFiles(string sArchivalJobID, ArchivalFileState oArchivalFileState)
		{
			SortedArchivalFiles objSAFs = null;

			try
			{
				ArchivalFile objArchivalFile = new ArchivalFile();
				objArchivalFile.ArchivalJobID = sArchivalJobID;
				objArchivalFile.FileState = oArchivalFileState;
				string[] Parameters = new string[]{"ArchivalJobID", "FileState"};
				DataObject[] arrData = _DBMgr.ReadRange(objArchivalFile, Parameters, QueryType.AND, false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						objSAFs = new SortedArchivalFiles();
						for(int iArrData = 0; iArrData < arrData.Length ; iArrData++)
						{
							objSAFs.Add((ArchivalFile) arrData[iArrData]);
						}
						objSAFs.Sort();
					}
				}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);	
			}
			return objSAFs;
		}
		/// <summary>
		/// Rows of one job indexed by ClientLocation; null when there are none.
		/// </summary>
		public ArchivalFiles  GetArchivalFiles(string sArchivalJobID)
		{
			DataObject [] arrData = null;
			
			try
			{
				ArchivalFile objArchivalFile = new ArchivalFile();
				objArchivalFile.ArchivalJobID = sArchivalJobID;
				arrData = _DBMgr.ReadRange(objArchivalFile, "ArchivalJobID", QueryType.AND, true);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						ArchivalFiles objSAFs = new ArchivalFiles();
						objSAFs.AddIndexer("ClientLocation");
						for(int iArrData = 0; iArrData < arrData.Length ; iArrData++)
						{
							ArchivalFile objAF = (ArchivalFile) arrData[iArrData];
							objSAFs.Add(objAF);
						}
						return objSAFs;
					}
				}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);	
			}
			return null;
		
		}
		/// <summary>
		/// Rows in one FileState as an array; null when none.
		/// </summary>
		public ArchivalFile[] GetArchiveFiles(ArchivalFileState fileState)
		{
			
			DataObject[] arrDataObjects = null;

			try
			{
				ArchivalFile objActiveArchivalFile = new ArchivalFile();
				objActiveArchivalFile.FileState = fileState;
				arrDataObjects = _DBMgr.ReadRange(objActiveArchivalFile, "FileState", QueryType.AND , true);
				
				if(arrDataObjects != null)
				{
					if(arrDataObjects.Length > 0)
					{
						ArchivalFile[] arrAFs = new ArchivalFile[arrDataObjects.Length];
						arrDataObjects.CopyTo(arrAFs, 0);
						return arrAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;
		}
		/// <summary>
		/// Rows matching both FileState and job, indexed by ClientLocation; null when none.
		/// </summary>
		public ArchivalFiles GetArchivalFiles(ArchivalFileState fileState, string sArchivalJobID)
		{
			
			DataObject[] arrDataObjects = null;

			try
			{
				ArchivalFile objArchivalFile = new ArchivalFile();
				objArchivalFile.FileState = fileState ;
				objArchivalFile.ArchivalJobID = sArchivalJobID;
				string [] Parameters = new string[]{"FileState", "ArchivalJobID"};
				arrDataObjects = _DBMgr.ReadRange(objArchivalFile,Parameters, QueryType.AND , true);
				
				if(arrDataObjects != null)
				{
					if(arrDataObjects.Length > 0)
					{
						ArchivalFiles objAFs = new ArchivalFiles();
						objAFs.AddIndexer("ClientLocation");
						for(int iarrDataObjects = 0 ; iarrDataObjects < arrDataObjects.Length ; iarrDataObjects++)
						{
							objAFs.Add((ArchivalFile) arrDataObjects[iarrDataObjects]);
						}
						return objAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;
 
		}
		/// <summary>
		/// Same filter as GetArchivalFiles(state, job), returned as an array.
		/// </summary>
		public ArchivalFile[] GetArchiveFilesByArchivalJobID(ArchivalFileState fileState, string sArchivalJobID)
		{
			
			DataObject[] arrDataObjects = null;

			try
			{
				ArchivalFile objArchivalFile = new ArchivalFile();
				objArchivalFile.FileState = fileState ;
				objArchivalFile.ArchivalJobID = sArchivalJobID;
				string [] Parameters = new string[]{"FileState", "ArchivalJobID"};
				arrDataObjects = _DBMgr.ReadRange(objArchivalFile,Parameters, QueryType.AND , true);
				
				if(arrDataObjects != null)
				{
					if(arrDataObjects.Length > 0)
					{
						ArchivalFile[] arrAFs = new ArchivalFile[arrDataObjects.Length];
						arrDataObjects.CopyTo(arrAFs, 0);
						return arrAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;
 

		}

		/// <summary>
		/// Returns the first row with this exact ClientLocation, or null; when several rows share
		/// the path, the first one the database returns wins.
		/// </summary>
		public ArchivalFile GetArchiveFileByPath(string clientLocation)
		{
			try
			{
			ArchivalFile objAF = new ArchivalFile();
			objAF.ClientLocation = clientLocation ;
			DataObject[] arrData = _DBMgr.ReadRange(objAF,"ClientLocation",QueryType.AND , false);

			if(arrData!=null)
			{
				if(arrData.Length > 0)
				{
					ArchivalFile oAF = (ArchivalFile) arrData[0];
					return oAF;
				}
			}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);
			}
			return null;

		}

		/// <summary>
		/// Rows of one job as an array through the single-column ReadRange overload; null when
		/// none.
		/// </summary>
		public ArchivalFile[] GetArchiveFilesByJobID(string sArchivalJobID)
		{
			
			DataObject[] arrData = null;

			try
			{
				ArchivalFile objActiveArchivalFile = new ArchivalFile();
				objActiveArchivalFile.ArchivalJobID = sArchivalJobID ;
				arrData = _DBMgr.ReadRange(objActiveArchivalFile, "ArchivalJobID", QueryType.AND , false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						ArchivalFile[] arrAFs =new ArchivalFile[arrData.Length];
						arrData.CopyTo(arrAFs, 0);
						return arrAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;
		
		}
		/// <summary>
		/// Reads all rows of the job, then keeps those whose upper-cased path starts with the
		/// upper-cased source path. Null means the job has no rows; an empty collection means none
		/// are under that path.
		/// </summary>
		public ArchivalFiles GetArchivalFilesByPath(SourceLocation objSourceLocation, string sArchivalJobID)
		{
			try
			{
				ArchivalFiles objAFs = new ArchivalFiles();
				ArchivalFile objActiveArchivalFile = new ArchivalFile();
				objActiveArchivalFile.ArchivalJobID = sArchivalJobID;
				string[] Parameters = new string[]{"ArchivalJobID"};
				DataObject[] arrDataObjects = _DBMgr.ReadRange(objActiveArchivalFile, Parameters, QueryType.AND, false);
				
				if(arrDataObjects != null)
				{
					if(arrDataObjects.Length > 0)
					{
						for(int iarrDataObjects = 0 ; iarrDataObjects < arrDataObjects.Length ; iarrDataObjects++)
						{
							ArchivalFile oAF = (ArchivalFile) arrDataObjects[iarrDataObjects];
							string sClientLocation = oAF.ClientLocation.ToUpper();
							
							// A plain prefix test, so C:\Docs also matches C:\Docs2\b.txt as well
							// as C:\DOCS\a.txt.
							if(sClientLocation.StartsWith(objSourceLocation.Path.ToUpper()))
							{
								objAFs.Add(oAF);
							}
						}
						return objAFs;
					}
				}
			}
			catch(DatabaseReadException dbePathRead)
			{
				throw new ArchivalListManagerException(dbePathRead.Message, dbePathRead);
			}
			return null;
		}
		
		/// <summary>
		/// Exact path lookup used by AddArchivalFileWithValidation; first match or null.
		/// </summary>
		public ArchivalFile GetArchivalFileByPath(string sClientLocation)
		{
			try
			{
				DataObject[] arrData = null;
				ArchivalFile objActiveArchivalFile = new ArchivalFile();
				objActiveArchivalFile.ClientLocation = sClientLocation;
				string[] Parameters = new string[]{"ClientLocation"};
				arrData = _DBMgr.ReadRange(objActiveArchivalFile, Parameters, QueryType.AND, false);

				if(arrData != null )
				{
					if(arrData.Length > 0)
					{
						return (ArchivalFile) arrData[0];
					}
				}
			}
			catch(DatabaseReadException dbePathRead)
			{
				throw new ArchivalListManagerException(dbePathRead.Message, dbePathRead);
			}
			return null;
		}

		/// <summary>
		/// First row matching both path and job, or null.
		/// </summary>
		public ArchivalFile GetArchiveFileByPath(string clientLocation, string sArchivalJobID)
		{
			DataObject[] arrData = null;
			try
			{
				
				ArchivalFile objAF = new ArchivalFile();
				objAF.ClientLocation = clientLocation;
				objAF.ArchivalJobID = sArchivalJobID;
				string[] Parameters = new string[]{"ClientLocation", "ArchivalJobID"};
				arrData = _DBMgr.ReadRange(objAF, Parameters, QueryType.AND, false);
				if(arrData!=null)
				{
					if(arrData.Length > 0)
					{
						ArchivalFile[] arrAFs = new ArchivalFile[arrData.Length];
						arrData.CopyTo(arrAFs, 0);
						return arrAFs[0];
					}
				}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);
			}
			return null;
		}
		/// <summary>
		/// Builds a new DateTime from year through second, dropping fractions; 10:15:30.789 becomes
		/// 10:15:30, and the result's Kind is Unspecified.
		/// </summary>
		private DateTime GetDateTimeUptoSeconds(DateTime dtTime)
		{
			DateTime dtApproxDateTime = new DateTime(dtTime.Year, dtTime.Month, dtTime.Day, dtTime.Hour, dtTime.Minute, dtTime.Second);
			return dtApproxDateTime;
		}
		/// <summary>
		/// Probe on whole-second creation time, file name and job; the first match is returned, and
		/// read errors are rethrown as they are, not wrapped.
		/// </summary>
		private ArchivalFile GetArchivalFileByCreationTime(DateTime dtCreationTime, string Name, string sArchivalJobID)
		{
			try
			{
				ArchivalFile objAF = new ArchivalFile();
				objAF.Created = GetDateTimeUptoSeconds(dtCreationTime);
				objAF.Name = Name;
				objAF.ArchivalJobID = sArchivalJobID;
				string[] Parameters = new string[]{"Created","Name", "ArchivalJobID"};

				DataObject[] arrData = _DBMgr.ReadRange(objAF,Parameters,QueryType.AND , false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						return (ArchivalFile) arrData[0];
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw dbeDataBaseRead;
			}

			return null;

		}
		/// <summary>
		/// Takes the creation time from disk through FileInfo and looks up the recycle row by that
		/// time, full path and job; for a path that does not exist FileInfo reports a placeholder
		/// time instead of throwing.
		/// </summary>
		public RecycleArchivalFile GetRealRecycleArchivalFileByClientPath(string sClientLocation, string sArchivalJobID)
		{
			FileInfo objFileInfo = new FileInfo(sClientLocation);
			if(objFileInfo!=null)
			{
				RecycleArchivalFile objAF = GetRecycleArchivalFileByClientPath(objFileInfo.CreationTime, objFileInfo.FullName, sArchivalJobID);
				if(objAF!=null)
				{
					return objAF;
				}
			}
			return null;
		}
		
		private RecycleArchivalFile GetRecycleArchivalFileByClientPath(DateTime dtCreationTime, string sClientLocation, string sArchivalJobID)
		{
			try
			{
				RecycleArchivalFile objAF = new RecycleArchivalFile();
				objAF.Created = GetDateTimeUptoSeconds(dtCreationTime);
				objAF.ClientLocation = sClientLocation;
				objAF.ArchivalJobID = sArchivalJobID;
				string[] Parameter = new string[]{"Created","ClientLocation", "ArchivalJobID"};

				DataObject[] arrData = _DBMgr.ReadRange(objAF,Parameter,QueryType.AND , false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						return (RecycleArchivalFile) arrData[0];
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw dbeDataBaseRead;
			}

			return null;

		}
		/// <summary>
		/// Searches a collection already loaded, matching the whole-second creation time first and
		/// then the full path without regard to case; the first match wins.
		/// </summary>
		public ArchivalFile GetRealArchivalFileByClientPath(ArchivalFiles objArchivalFiles, string sClientLocation)
		{
			if(objArchivalFiles!=null)
			{
				FileInfo objFileInfo = new FileInfo(sClientLocation);
				if(objFileInfo!=null)
				{
					foreach(ArchivalFile objAF in objArchivalFiles)
					{
						if(GetDateTimeUptoSeconds(objAF.Created)== GetDateTimeUptoSeconds(objFileInfo.CreationTime))
						{
							if(String.Compare(objFileInfo.FullName,objAF.ClientLocation,true , CultureInfo.InvariantCulture)==0)
							{
								return objAF;
							}
						}
					}
				}
			}
			return null;	
		}
		/// <summary>
		/// Same in-memory match over recycle entries.
		/// </summary>
		public RecycleArchivalFile GetRealRecycleArchivalFileByClientPath(RecycleArchivalFiles objRecycleArchivalFiles, string sClientLocation)
		{
			if(objRecycleArchivalFiles!=null)
			{
				FileInfo objFileInfo = new FileInfo(sClientLocation);
				if(objFileInfo!=null)
				{
					foreach(RecycleArchivalFile objAF in objRecycleArchivalFiles)
					{
						if(GetDateTimeUptoSeconds(objAF.Created)== GetDateTimeUptoSeconds(objFileInfo.CreationTime))
						{
							if(String.Compare(objFileInfo.FullName,objAF.ClientLocation,true , CultureInfo.InvariantCulture)==0)
							{
								return objAF;
							}
						}
					}
				}
			}
			return null;	
		}

		/// <summary>
		/// Matches on file name and creation second, not on folder, so a row with the same name and
		/// creation second is returned whichever folder it records.
		/// </summary>
		public ArchivalFile GetRealArchivalFile(string ClientLocation, string sArchivalJobID)
		{
			FileInfo objFileInfo = new FileInfo(ClientLocation);
			if(objFileInfo!=null)
			{
				ArchivalFile objAF = GetArchivalFileByCreationTime(objFileInfo.CreationTime, objFileInfo.Name, sArchivalJobID);
				if(objAF!=null)
				{
					return objAF;
				}
			}
			return null;
		}
		/// <summary>
		/// Same match without the job condition; AddArchivalFileWithValidationWithFullName uses it
		/// to find a file whose path has changed.
		/// </summary>
		public ArchivalFile GetRealArchivalFile(string ClientLocation)
		{
			FileInfo objFileInfo = new FileInfo(ClientLocation);
			if(objFileInfo!=null)
			{
				ArchivalFile objAF = GetArchivalFileByCreationTime(objFileInfo.CreationTime, objFileInfo.Name);
				if(objAF!=null)
				{
					return objAF;
				}
			}
			return null;
		}

		/// <summary>
		/// Database form of that name and creation-time match; first row or null, read errors
		/// rethrown unwrapped.
		/// </summary>
		private ArchivalFile GetArchivalFileByCreationTime(DateTime dtCreationTime, string Name)
		{
			DataObject[] arrData = null;

			try
			{
				ArchivalFile objAF = new ArchivalFile();
				objAF.Created = GetDateTimeUptoSeconds(dtCreationTime);
				objAF.Name = Name;
				string[] Parameters = new string[]{"Created","Name"};

				arrData = _DBMgr.ReadRange(objAF,Parameters,QueryType.AND , false);
				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						return (ArchivalFile) arrData[0];
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw dbeDataBaseRead;
			}

			return null;

		}
		/// <summary>
		/// Recycle table form of the name and creation-time match.
		/// </summary>
		private RecycleArchivalFile GetRecycleArchivalFileByCreationTime(DateTime dtCreationTime, string Name)
		{
			try
			{
				RecycleArchivalFile objAF = new RecycleArchivalFile();
				objAF.Created = GetDateTimeUptoSeconds(dtCreationTime);
				objAF.Name = Name;
				string[] Parameters = new string[]{"Created","Name"};

				DataObject[] arrData = _DBMgr.ReadRange(objAF,Parameters,QueryType.AND , false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						return (RecycleArchivalFile) arrData[0];
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw dbeDataBaseRead;
			}

			return null;

		}
		/// <summary>
		/// Recycle table form with the job as a third condition.
		/// </summary>
		private RecycleArchivalFile GetRecycleArchivalFileByCreationTime(DateTime dtCreationTime, string Name, string sArchivalJobID)
		{
			try
			{
				RecycleArchivalFile objAF = new RecycleArchivalFile();
				objAF.Created = GetDateTimeUptoSeconds(dtCreationTime);
				objAF.Name = Name;
				objAF.ArchivalJobID = sArchivalJobID;
				string[] Parameters = new string[]{"Created","Name", "ArchivalJobID"};

				DataObject[] arrData = _DBMgr.ReadRange(objAF,Parameters,QueryType.AND , false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						return (RecycleArchivalFile) arrData[0];
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw dbeDataBaseRead;
			}

			return null;

		}
		/// <summary>
		/// Finds a recycle row by the file's on-disk name and creation second, for
		/// AddArchivalFileWithValidationWithFullName.
		/// </summary>
		public RecycleArchivalFile GetRealRecycleArchivalFile(string sClientLocation)
		{
			FileInfo objFileInfo = new FileInfo(sClientLocation);
			if(objFileInfo!=null)
			{
				RecycleArchivalFile objAF = GetRecycleArchivalFileByCreationTime(objFileInfo.CreationTime, objFileInfo.Name);
				if(objAF!=null)
				{
					return objAF;
				}
			}
			return null;
		}

		/// <summary>
		/// Every recycle row as an array; null when there are none.
		/// </summary>
		public RecycleArchivalFile[] GetRecycleArchiveFiles()
		{
			DataObject[] arrData = null;

			try
			{
				arrData = _DBMgr.Read(typeof(RecycleArchivalFile));

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						RecycleArchivalFile[] arrRA = new RecycleArchivalFile[arrData.Length];
						arrData.CopyTo(arrRA, 0);
						return arrRA ;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;


		}
		/// <summary>
		/// Reads recycle rows with ArchivalJobID as the only condition; null when none.
		/// </summary>
		public RecycleArchivalFile[] GetRecycleAFByArchivalSetWriteTime(string sArchivalJobID, DateTime dtArchivalSetWriteTime)
		{
			try
			{
				RecycleArchivalFile objActiveArchivalFile = new RecycleArchivalFile();
				objActiveArchivalFile.ArchivalJobID = sArchivalJobID;
				DataObject[] arrData = _DBMgr.ReadRange(objActiveArchivalFile, "ArchivalJobID", QueryType.AND , true);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						RecycleArchivalFile[] arrAFs =new RecycleArchivalFile[arrData.Length];
						arrData.CopyTo(arrAFs, 0);
						return arrAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;
		}
		/// <summary>
		/// Recycle rows whose ArchivalSetWriteTime equals the given value; the value is used as
		/// passed, without cutting it to seconds.
		/// </summary>
		public RecycleArchivalFile[] GetRecycleAFByArchivalSetWriteTime(DateTime dtArchivalSetWriteTime)
		{
			try
			{
				RecycleArchivalFile objActiveArchivalFile = new RecycleArchivalFile();
				objActiveArchivalFile.ArchivalSetWriteTime = dtArchivalSetWriteTime;
				DataObject[] arrData = _DBMgr.ReadRange(objActiveArchivalFile, "ArchivalSetWriteTime", QueryType.AND , true);
				
				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						RecycleArchivalFile[] arrAFs =new RecycleArchivalFile[arrData.Length];
						arrData.CopyTo(arrAFs, 0);
						return arrAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;
		}
		/// <summary>
		/// Recycle rows of one job as an array; null when none.
		/// </summary>
		public RecycleArchivalFile[] GetRecycleArchivalFilesByArchivalJobID(string sArchivalJobID)
		{
		
		   try
		  {
				RecycleArchivalFile objActiveArchivalFile = new RecycleArchivalFile();
				objActiveArchivalFile.ArchivalJobID = sArchivalJobID;
				DataObject[] arrData = _DBMgr.ReadRange(objActiveArchivalFile, "ArchivalJobID", QueryType.AND , true);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						RecycleArchivalFile[] arrAFs =new RecycleArchivalFile[arrData.Length];
						arrData.CopyTo(arrAFs, 0);
						return arrAFs;
					}
				}
			}
			catch(DatabaseReadException dbeDataBaseRead)
			{
				throw new ArchivalListManagerException(dbeDataBaseRead.Message, dbeDataBaseRead);
			}

			return null;

			
		}
		/// <summary>
		/// Refuses an empty path, then returns the first recycle row at that exact path or null.
		/// </summary>
		public RecycleArchivalFile GetRecycleArchivalFileByPath(string sClientLocation)
		{
			ArgumentValidation.CheckForEmptyString(sClientLocation,"Client Location");
			try
			{
				RecycleArchivalFile objRA = new RecycleArchivalFile();
				objRA.ClientLocation = sClientLocation;
				string[] Parameters = new string[]{"ClientLocation"};
				DataObject[] arrData = _DBMgr.ReadRange(objRA, Parameters, QueryType.AND, false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						return (RecycleArchivalFile) arrData[0];
					}
				}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);	
			}
			return null;

		}
		/// <summary>
		/// First recycle row matching both path and job, or null.
		/// </summary>
		public RecycleArchivalFile GetRecycleArchivalFiles(string  sClientLocation, string sArchivalJobID)
		{
			
			try
			{
				RecycleArchivalFile objRA = new RecycleArchivalFile();
				objRA.ClientLocation = sClientLocation;
				objRA.ArchivalJobID = sArchivalJobID;
				string[] Parameters = new string[]{"ClientLocation", "ArchivalJobID"};
				DataObject[] arrData = _DBMgr.ReadRange(objRA, Parameters, QueryType.AND, false);

				if(arrData != null)
				{
					if(arrData.Length > 0)
					{
						return (RecycleArchivalFile) arrData[0];
					}
				}
			}
			catch(DatabaseReadException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);	
			}
			return null;
		}
		/// <summary>
		/// Single check point for bAddFiles inside the batch loop.
		/// </summary>
		private bool ShouldAddFiles()
		{
			return bAddFiles;
		}

		/// <summary>
		/// Clears both tables of rows with this file's ID or path, then inserts the row, so the
		/// file ends up with one active row; returns the insert count and adds to the totals only
		/// when it is 1. No events are raised.
		/// </summary>
		public int AddArchivalFileWhileRestoration(ArchivalFile objAF)
		{
			int iInsertOrUpdateCount =0;
			RecycleArchivalFile objRAF =new RecycleArchivalFile();
			objRAF.RecycleArchivalFileID = objAF.ArchivalFileID;
			objRAF.ClientLocation = objAF.ClientLocation;
			
			try
			{
				objAF = SetApproxDateTime(objAF);
				string[] Parameters = new string[]{"RecycleArchivalFileID","ClientLocation"};
				// Both columns are given with ConditionType.OR, so a row matching either the ID or
				// the path is removed.
				_DBMgr.Delete(objRAF, Parameters, QueryType.AND, ConditionType.OR, false);
				
				string[] Columns = new string[]{"ArchivalFileID","ClientLocation"};
				try
				{
					// A failure deleting old active rows is ignored and the insert still runs.
					_DBMgr.Delete(objAF, Columns, QueryType.AND, ConditionType.OR, false);
				}
				catch(Exception)
				{}
				iInsertOrUpdateCount = _DBMgr.Create(objAF);
				if(iInsertOrUpdateCount==1)
				{
					ChangeSize(objAF , SizeOperation.Add);
				}
			}
			catch(DatabaseCreateException dbeDataBaseCreate)
			{
				throw new ArchivalListManagerException(dbeDataBaseCreate.Message, dbeDataBaseCreate);
			}
			catch(Exception e)
			{
				throw new ArchivalListManagerException(e.Message, e);
			}
			
			return iInsertOrUpdateCount;
		}
		/// <summary>
		/// Builds the row from the file on disk, inserts it, raises the add event, moves the
		/// totals, then deletes any recycle row with the same ID.
		/// </summary>
		public void AddNewAcrhivalFile(string sFilePath, string sArchivalJobID)
		{
			ArchivalFile objAF = new ArchivalFile();
			objAF.ClientLocation = sFilePath;
			objAF.ArchivalJobID = sArchivalJobID;

			objAF = CreateArchivalFile(objAF);

			try
			{
				objAF = SetApproxDateTime(objAF);
				_DBMgr.Create(objAF);
				
				if(OnAddArchiveFile != null)
					FireOnAddArchiveFile(this, new ArchivalListEventArgs(objAF));

				ChangeSize(objAF, SizeOperation.Add);
				FireOnDataChanged(this);

				// ConvertTo keeps the ID, so this probe targets the recycle row of the same file;
				// the recycle delete event is raised whether or not such a row existed.
				RecycleArchivalFile objRAF = ConvertTo(objAF);
				_DBMgr.Delete(objRAF);
				if(OnDeleteRecycleArchiveFile != null)
					FireOnDeleteRecycleArchiveFile (this, new RecycleArchivalListEventArgs(objRAF));

			}
			catch(DatabaseCreateException dbeDataBaseCreate)
			{
				throw new ArchivalListManagerException(dbeDataBaseCreate.Message, dbeDataBaseCreate);
			}
		}
		/// <summary>
		/// Adds the archival file to Active Archive Files Collection and databse without updating the File Data Info of 
		/// Personal Archival System will Do the file info.
		/// </summary>
		public void AddArchivalFileWithValidationWithFullName(ArchivalFile objArchivalFile, bool bFireEvent)
		{
			//OnylyRecycleBin gets searched..Hope to gain speed by this.
			ArchivalFile objActiveAF = objArchivalFile;
			objActiveAF.ArchivalJobID = objArchivalFile.ArchivalJobID;

			ArchivalFile objAF = null;
			string sArchivalJObID = objArchivalFile.ArchivalJobID;
			// Lookup order here: the in-memory recycle list by path, then an active row by name
			// and creation second, then a recycle row by name and creation second, else a new row
			// read from disk. Matching on name and creation time lets a file found at a new path
			// take over its old row.
			RecycleArchivalFile objTempRAF = (RecycleArchivalFile)_RecycleArchivalFiles["ClientLocation",objActiveAF.ClientLocation];
			bool bShouldUpdated = true;

			if(objTempRAF!=null)
			{
				objAF = ConvertTo(objTempRAF);
				objAF.ClientLocation = objActiveAF.ClientLocation;
				objAF.ArchivalJobID = objActiveAF.ArchivalJobID;
				
				bShouldUpdated = objAF.Invalidate();
				SetTag(objAF);
				SetWatchLocation(objAF);
				objAF = SetApproxDateTime(objAF);
				objAF.ArchivalJobID = sArchivalJObID;
				// An in-memory recycle hit is always inserted as a new active row, whatever
				// Invalidate returned.
				_DBMgr.Create(objAF);
				_RecycleArchivalFiles.Remove(objTempRAF);
				
				if(bFireEvent)
				{
					if(OnAddArchiveFile != null)
						FireOnAddArchiveFile(objAF, new ArchivalListEventArgs(objAF));
					if(OnDeleteRecycleArchiveFile != null)
						FireOnDeleteRecycleArchiveFile (objTempRAF, new RecycleArchivalListEventArgs(objTempRAF));
				}
				ChangeSize(objAF , SizeOperation.Add);
				FireOnDataChanged(this);
			}
			else
			{
				objAF = GetRealArchivalFile(objArchivalFile.ClientLocation);
				if(objAF ==null)
				{
					RecycleArchivalFile oRAF = null;
					oRAF = GetRealRecycleArchivalFile(objArchivalFile.ClientLocation);
					if(oRAF==null)
					{
						objAF = CreateArchivalFile(objArchivalFile);
						// The file no longer exists on disk, so nothing is written and no event is
						// raised.
						if(objAF == null)
							return ;
						objAF.ArchivalJobID = sArchivalJObID;
						objAF = SetApproxDateTime(objAF);
						_DBMgr.Create(objAF);
						if(bFireEvent)
						{
							if(OnAddArchiveFile != null)
								FireOnAddArchiveFile(objAF, new ArchivalListEventArgs(objAF));
						}
						ChangeSize(objAF , SizeOperation.Add);
						FireOnDataChanged(this);
						return ;
					}
					objAF = ConvertTo(oRAF);
					objAF.ClientLocation = objActiveAF.ClientLocation;
					objAF.ArchivalJobID = objActiveAF.ArchivalJobID;

					SetTag(objAF);
					SetWatchLocation(objAF);
					bShouldUpdated = objAF.Invalidate();
					objAF = SetApproxDateTime(objAF);
					objAF.ArchivalJobID = sArchivalJObID;

					// The active row is inserted before the recycle row is deleted; if the insert
					// throws, the recycle row stays in place.
					_DBMgr.Create(objAF);
					_DBMgr.Delete(oRAF);
					if(bFireEvent)
					{
						if(OnAddArchiveFile != null)
							FireOnAddArchiveFile(objAF, new ArchivalListEventArgs(objAF));
						if(OnDeleteRecycleArchiveFile != null)
							FireOnDeleteRecycleArchiveFile (this, new RecycleArchivalListEventArgs(oRAF));
					}
					ChangeSize(objAF , SizeOperation.Add);
					FireOnDataChanged(this);
					return ;
				}
				
				// The matched row takes the caller's path and job, so a file found at a new
				// location has its row moved there; it is saved only when Invalidate reports a
				// change, while the totals are always read again.
				objAF.ClientLocation = objActiveAF.ClientLocation;
				objAF.ArchivalJobID = objActiveAF.ArchivalJobID;

				SetTag(objAF);
				SetWatchLocation(objAF);
				bShouldUpdated = objAF.Invalidate();
				if(bShouldUpdated)
				{
					objAF = SetApproxDateTime(objAF);
					_DBMgr.Update(objAF);
					if(bFireEvent)
					{
						if(OnUpdateArchiveFile != null)
							FireOnUpdateArchiveFile(objAF, new ArchivalListEventArgs( objAF ));
					}
				}

				RefreshArchivalListSizeData();
				FireOnDataChanged(this);

				
			}
		}
		/// <summary>
		/// Adds the archival file to Active Archive Files Collection and databse updating the File Data Info of 
		/// Personal Archival System .
		/// </summary>
		public void AddArchivalFileWithValidation(ArchivalFile objArchivalFile, bool bFireEvent)
		{
			//OnylyRecycleBin gets searched..Hope to gain speed by this.
			ArchivalFile objActiveAF = objArchivalFile;
			objActiveAF.ArchivalJobID = objArchivalFile.ArchivalJobID;

			ArchivalFile objAF = null;
			
			// Same flow as the full-name version but matched by exact ClientLocation at every step
			// instead of by name and creation time.
			RecycleArchivalFile objTempRAF = (RecycleArchivalFile)_RecycleArchivalFiles["ClientLocation",objActiveAF.ClientLocation];
			bool bShouldUpdated = true;

			if(objTempRAF!=null)
			{
				Trace.WriteLine("temporary Recycle File found.");
				objAF = ConvertTo(objTempRAF);
				objAF.ClientLocation = objActiveAF.ClientLocation;
				objAF.ArchivalJobID = objActiveAF.ArchivalJobID;
				
				bShouldUpdated = objAF.Invalidate();
				SetTag(objAF);
				SetWatchLocation(objAF);
				objAF = SetApproxDateTime(objAF);

				_DBMgr.Create(objAF);
				_RecycleArchivalFiles.Remove(objTempRAF);
				if(bFireEvent)
				{
					if(OnAddArchiveFile != null)
						FireOnAddArchiveFile(objAF, new ArchivalListEventArgs(objAF));
					if(OnDeleteRecycleArchiveFile != null)
						FireOnDeleteRecycleArchiveFile (objTempRAF, new RecycleArchivalListEventArgs(objTempRAF));
				}
				ChangeSize(objAF , SizeOperation.Add);
				FireOnDataChanged(this);
			}
			else
			{
				// Exact path lookup; a file whose path changed is not found here and falls through
				// to the recycle lookup and then to a new row.
				objAF = GetArchivalFileByPath(objArchivalFile.ClientLocation);
				if(objAF ==null)
				{
					RecycleArchivalFile oRAF = null;
					oRAF = GetRecycleArchivalFileByPath(objArchivalFile.ClientLocation);
					if(oRAF==null)
					{
						objAF = CreateArchivalFile(objArchivalFile);
						objAF = SetApproxDateTime(objAF);
						objAF.ArchivalJobID = objArchivalFile.ArchivalJobID;

						_DBMgr.Create(objAF);
						if(bFireEvent)
						{
							if(OnAddArchiveFile != null)
								FireOnAddArchiveFile(objAF, new ArchivalListEventArgs(objAF));
						}
						ChangeSize(objAF , SizeOperation.Add);
						FireOnDataChanged(this);
						return ;
					}
					Trace.WriteLine("Real Archival File found by creation time.");
					Trace.WriteLine("Real Recycle File found by creation time.");
					Trace.WriteLine("Real Recycle Previously Set File Attribute : " + oRAF.FileState.ToString());
					objAF = ConvertTo(oRAF);
					objAF.ClientLocation = objActiveAF.ClientLocation;
					objAF.ArchivalJobID = objActiveAF.ArchivalJobID;
					SetTag(objAF);
					SetWatchLocation(objAF);
					bShouldUpdated = objAF.Invalidate();
					objAF = SetApproxDateTime(objAF);
					Trace.WriteLine("Real Recycle Newly Set File Attribute : " + objAF.FileState.ToString());

					_DBMgr.Create(objAF);
					_DBMgr.Delete(oRAF);
					if(bFireEvent)
					{
						if(OnAddArchiveFile != null)
							FireOnAddArchiveFile(objAF, new ArchivalListEventArgs(objAF));
						if(OnDeleteRecycleArchiveFile != null)
							FireOnDeleteRecycleArchiveFile (this, new RecycleArchivalListEventArgs(oRAF));
					}
					ChangeSize(objAF , SizeOperation.Add);
					FireOnDataChanged(this);
					return ;
				}
				
				Trace.WriteLine("Real Archival File found by creation time.");
				objAF.ClientLocation = objActiveAF.ClientLocation;
				objAF.ArchivalJobID = objActiveAF.ArchivalJobID;
				SetTag(objAF);
				SetWatchLocation(objAF);
				bShouldUpdated = objAF.Invalidate();
				if(bShouldUpdated)
				{
					objAF = SetApproxDateTime(objAF);
					_DBMgr.Update(objAF);
					if(bFireEvent)
					{
						if(OnUpdateArchiveFile != null)
							FireOnUpdateArchiveFile(objAF, new ArchivalListEventArgs(objAF));
					}
				}
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
		}
		/// <summary>
		/// Applies the same operation to each file in turn, so ChangeProtectionStatus runs once per
		/// file.
		/// </summary>
		private void ChangeSize(ArchivalFiles objArchivalFiles, SizeOperation op)
		{
			foreach(ArchivalFile objArchivalFile in objArchivalFiles)
			{
				ChangeSize(objArchivalFile, op);
			}
		}
		/// <summary>
		/// This method will change the overall size of the Arbussed files in the PAE software. This method
		/// will keep track of the SizeOperation that is by using which the Add METhod had been called or by 
		/// using Delete() method in the ALM. Even the Invalidation function the Size is changed.Also at the 
		/// end of the method the TOTALSIZE value of the size is also changed. Size and Arbrssed size store 
		/// the values in terms of BYTES.
		/// </summary>
		/// <param name="objArchivalFile">The reference to file whose size to be updated.</param>
		/// <param name="op">SizeOperatio on the file which may be ADD or DELETE or UPDATE.</param>
		public void ChangeSize(ArchivalFile objArchivalFile, SizeOperation op)
		{
			if(objArchivalFile == null)
				return;

			// Update matches no case and leaves the totals as they are. Example for Add: totals of
			// 10,000 and 6,000 bytes and an archived file of 2,048 bytes give 12,048 and 8,048 and
			// one more file. The archived total moves only if FileState is Archived at the moment
			// of the call.
			switch(op)
			{
				case SizeOperation.Add :
					
					_TotalSize += objArchivalFile.FileSize;
					_TotalNumberOfFiles++;

					if(objArchivalFile.FileState == ArchivalFileState.Archived)
		    		_ArchivedSize += objArchivalFile.FileSize;
					
				  break;
				case SizeOperation.Delete :
				
					_TotalSize -= objArchivalFile.FileSize;
					_TotalNumberOfFiles--;

					if(objArchivalFile.FileState == ArchivalFileState.Archived)
						_ArchivedSize -= objArchivalFile.FileSize;

					break;
			}
			// A status write failure is published and not passed to the caller.
			try
			{
				ChangeProtectionStatus();
			}
			catch(Exception e)
			{
				ExceptionPublisher.Publish(e);
			}
		}

		/// <summary>
		/// Whole-number percent, rounded down: 8,048 archived of 12,048 gives 804,800 / 12,048 =
		/// 66. A total of 0 throws DivideByZeroException, which is caught, giving 0.
		/// </summary>
		private int GetArchivedDataPercentage()
		{
			int iResult = 0;
			try
			{
				iResult = (int) (_ArchivedSize * 100 / _TotalSize);
			}
			catch(DivideByZeroException)
			{
			}
			return iResult;
		}
		/// <summary>
		/// Above 70 percent counts as Good and 70 or less as Problem, so 71 gives Good, 70 and an
		/// empty list give Problem. The registry is written only when the status flips; a failure
		/// of WriteQueryStatus is published, but one from WriteQueryStatusString goes to the
		/// caller.
		/// </summary>
		public void ChangeProtectionStatus()
		{
			int iArchivedDataPercentage = GetArchivedDataPercentage();
			if(iArchivedDataPercentage > 70)
			{
				if(ProtectionStatus.Good != _protectionStatus)
				{
					_protectionStatus = ProtectionStatus.Good;
					try
					{
						RegHelper.WriteQueryStatus(GOODSTATUS);
					}
					catch(Exception e)
					{
						ExceptionPublisher.Publish(e);
					}
				

					string status = UserMessages.GLOBALS_GOODSTATUS ;
                    RegHelper.WriteQueryStatusString(status);

				}
			}
			else
			{
				if(ProtectionStatus.Bad != _protectionStatus)
				{
					_protectionStatus = ProtectionStatus.Bad;
					try
					{
						RegHelper.WriteQueryStatus(PROBLEMSTATUS );
					}
					catch(Exception e)
					{
						ExceptionPublisher.Publish(e);
					}

					// The DaysOfNoBackup app setting fills the alert text; a missing setting
					// converts to 0, and a non-numeric one throws FormatException.
					int BackDays = System.Convert.ToInt32 (ConfigurationSettings.AppSettings["DaysOfNoBackup"]);
					string strMessage = string.Format(UserMessages.ALERT_NO_BACKUP_DETAIL,BackDays);
						
					string status = UserMessages.GLOBALS_GET_FORMATTED_PROBLEM(strMessage);
                    RegHelper.WriteQueryStatusString(status);
				
				}
			}
		}
		/// <summary>
		/// Firing OnDataChanged event.
		/// </summary>
		/// <param name="sender"></param>
		public void FireOnDataChanged(object sender)
		{
			// This value is the unarchived size: total minus archived. The
			// modified size is always sent as 0.
			long lnUnArchived = _TotalSize - _ArchivedSize;
			long lnModified = 0;
			if(OnDataChange!=null)
			{
				ProcessDelegate(OnDataChange,this,_TotalSize,_ArchivedSize,lnUnArchived,lnModified, _TotalNumberOfFiles);
			}
		}

		/// <summary>
		/// Each Fire helper packs sender and arguments into an array; ProcessDelegate receives that
		/// array as its params array.
		/// </summary>
		private void FireOnDeleteRecycleArchiveFile(object sender, RecycleArchivalListEventArgs args)
		{
			ProcessDelegate(OnDeleteRecycleArchiveFile,new object[] { sender, args});
		}
		private void FireOnAddRecycleArchiveFile(object sender, RecycleArchivalListEventArgs args)
		{
			ProcessDelegate(OnAddRecycleArchiveFile,new object[] {sender,args});
		}
		private void FireOnDeleteArchiveFileWhileRestoration(object sender, ArchivalListEventArgs args)
		{
			ProcessDelegate(OnDeleteArchiveFileWhileRestoration,new object[] {sender,args});
		}
		private void FireOnDeleteArchivalFileNotPhysically(object sender, bool bIsMissingList, ArchivalListEventArgs args)
		{
			ProcessDelegate(OnDeleteArchivalFileNotPhysically,new object[] {sender,bIsMissingList,args});
		}
		private void FireOnFileScan(string path)
		{
			ProcessDelegate(OnFileScan,new object[] {path});
		}
		/// <summary>
		/// Recalculates the total size, archived size and number of files from the database.
		/// </summary>
		public void RefreshArchivalListSizeData()
		{
			// Three separate queries: sum of all sizes, sum of archived sizes and row count; their
			// results replace whatever ChangeSize had accumulated.
			_TotalSize = GetTotalData();
			_ArchivedSize = GetArchivedData();
			_TotalNumberOfFiles = GetTotalFilesCount() ;
			
			try
			{
				ChangeProtectionStatus();
			}
			catch(Exception e)
			{
				ExceptionPublisher.Publish(e);
			}
		}
		/// <summary>
		/// Inserts the caller's row as given, without reading the file, then removes the recycle
		/// row with the same ID and updates the totals; the add event is raised before the recycle
		/// delete.
		/// </summary>
		public void AddArchivalFile(ArchivalFile objAF)
		{
			try
			{
				objAF = SetApproxDateTime(objAF);
				_DBMgr.Create(objAF);
				
				if(OnAddArchiveFile != null)
					FireOnAddArchiveFile(this, new ArchivalListEventArgs(objAF));

				RecycleArchivalFile objRAF = ConvertTo(objAF);
				_DBMgr.Delete(objRAF);
				
				ChangeSize(objAF, SizeOperation.Add);

				if(OnDeleteRecycleArchiveFile != null)
					FireOnDeleteRecycleArchiveFile(this, new RecycleArchivalListEventArgs(objRAF));

				FireOnDataChanged(this);
			}
			catch(DatabaseCreateException dbeDataBaseCreate)
			{
				throw new ArchivalListManagerException(dbeDataBaseCreate.Message, dbeDataBaseCreate);
			}
		}
		/// <summary>
		/// Adds the archival file to Active Archive Files Collection and databse without updating the File Data Info of 
		/// Personal Archival System will Do the file info.
		/// </summary>
		public void AddArchivalFileWithoutValidation(ArchivalFile objArchivalFile)
		{
			// Only ClientLocation and ArchivalJobID of the argument are used; everything else is
			// read again from disk by AddNewAcrhivalFile.
			try
			{
				AddNewAcrhivalFile(objArchivalFile.ClientLocation, objArchivalFile.ArchivalJobID);
			}
			catch(DatabaseCreateException dbeDataBaseCreate)
			{
				throw new ArchivalListManagerException(dbeDataBaseCreate.Message, dbeDataBaseCreate);
			}
		}

		/// <summary>
		/// Starts a transaction for the overloads that take FbTransaction; Dispose rolls back
		/// whatever transaction is still open.
		/// </summary>
		public FbTransaction BeginTransaction()
		{
			return _DBMgr.BeginTransaction();
		}
		
		/// <summary>
		/// Parameters names the columns to write and NOP holds the name and value pairs that select
		/// rows, as UpdateArchivalFilesByArchivalJobID shows; this plural form raises no
		/// OnUpdateArchiveFile.
		/// </summary>
		public void UpdateArchivalFiles(ArchivalFile objArchivalFile, string[] Parameters, NameObjectPair NOP, FbTransaction txn)
		{
			try
			{
				objArchivalFile = SetApproxDateTime(objArchivalFile);
				_DBMgr.Update(objArchivalFile, Parameters, NOP, txn);
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseUpdateException dbeDataBaseUpdate)
			{
				throw new ArchivalListManagerException (dbeDataBaseUpdate.Message, dbeDataBaseUpdate);
			}
			
		}
		public void UpdateArchivalFiles(ArchivalFile objArchivalFile, string[] Parameters, NameObjectPair NOP)
		{
			try
			{
				objArchivalFile = SetApproxDateTime(objArchivalFile);
				_DBMgr.Update(objArchivalFile, Parameters, NOP);
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseUpdateException dbeDataBaseUpdate)
			{
				throw new ArchivalListManagerException (dbeDataBaseUpdate.Message, dbeDataBaseUpdate);
			}
			
		}

		/// <summary>
		/// Same column update as the plural form, but also raises OnUpdateArchiveFile for the given
		/// object.
		/// </summary>
		public void UpdateArchivalFile(ArchivalFile objArchivalFile, string[] Parameters, NameObjectPair NOP, FbTransaction txn)
		{
			try
			{
				objArchivalFile = SetApproxDateTime(objArchivalFile);
				_DBMgr.Update(objArchivalFile, Parameters, NOP, txn);
				if(OnUpdateArchiveFile != null)
					FireOnUpdateArchiveFile(this, new ArchivalListEventArgs(objArchivalFile));
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseUpdateException dbeDataBaseUpdate)
			{
				throw new ArchivalListManagerException (dbeDataBaseUpdate.Message, dbeDataBaseUpdate);
			}
			
		}
		public void UpdateArchivalFile(ArchivalFile objArchivalFile, string[] Parameters, NameObjectPair NOP)
		{
			try
			{
				objArchivalFile = SetApproxDateTime(objArchivalFile);
				_DBMgr.Update(objArchivalFile, Parameters, NOP);
				if(OnUpdateArchiveFile != null)
					FireOnUpdateArchiveFile(this, new ArchivalListEventArgs(objArchivalFile));
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseUpdateException dbeDataBaseUpdate)
			{
				throw new ArchivalListManagerException (dbeDataBaseUpdate.Message, dbeDataBaseUpdate);
			}
			
		}
		/// <summary>
		/// Writes the whole row, then raises the update event and reads the totals again.
		/// </summary>
		public void UpdateArchivalFile(ArchivalFile objArchivalFile)
		{
			try
			{
				objArchivalFile = SetApproxDateTime(objArchivalFile);
				_DBMgr.Update(objArchivalFile);
				if(OnUpdateArchiveFile != null)
					FireOnUpdateArchiveFile(this, new ArchivalListEventArgs(objArchivalFile));
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseUpdateException dbeDataBaseUpdate)
			{
				throw new ArchivalListManagerException (dbeDataBaseUpdate.Message, dbeDataBaseUpdate);
			}
		}
		/// <summary>
		/// This function recalculates the size of the Data and Arbussed Data and Fires Event OnDataChanged 
		/// amongst all its subscribers.
		/// </summary>
		public void NotifyFreshDataSize()
		{
			RefreshArchivalListSizeData();
			FireOnDataChanged(this);
		}
		/// <summary>
		/// Copies the collection to an array first, updates each row on its own with one event per
		/// row, and reads the totals once at the end.
		/// </summary>
		public void UpdateArchivalFiles(ArchivalFiles objArchivalFiles)
		{
			try
			{
				ArchivalFile[] arrScratch = new ArchivalFile[objArchivalFiles.Count];
				objArchivalFiles.CopyTo(arrScratch, 0);
				for(int iLoop = 0; iLoop < arrScratch.Length; iLoop++)
				{
					ArchivalFile objAF = arrScratch[iLoop];
					objAF = SetApproxDateTime(objAF);
					_DBMgr.Update(objAF);
					if(OnUpdateArchiveFile != null)
						FireOnUpdateArchiveFile(this, new ArchivalListEventArgs(arrScratch[iLoop]));
				}
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseCreateException dbeDataBaseCreate)
			{
				throw new ArchivalListManagerException (dbeDataBaseCreate.Message, dbeDataBaseCreate);
			}
		}
		
		/// <summary>
		/// Uses only the caller's ClientLocation as the condition and deletes the first match;
		/// totals and the delete event change only when exactly one row was deleted.
		/// </summary>
		public void DeleteArchivalFileByPath(ArchivalFile objArchivalFile)
		{
			try
			{
				//Get the File with the respective clientlocation
				string[] Parameters = new string[]{"ClientLocation"};
				DataObject[] arrData = _DBMgr.ReadRange(objArchivalFile, Parameters, QueryType.AND , false);
				if(arrData != null && arrData.Length > 0)
				{
					ArchivalFile objAF =(ArchivalFile) arrData[0]; 
					int iUpdated = _DBMgr.Delete(objAF);
					if(iUpdated == 1)
					{
						ChangeSize(objAF , SizeOperation.Delete);
						FireOnDataChanged(this);

						if(OnDeleteArchiveFile != null)
							FireOnDeleteArchiveFile(this, new ArchivalListEventArgs(objAF));
					}
					// The recycle row is written whenever the file had an archival set time, even
					// when the delete count was not 1.
					if(objAF.ArchivalSetWriteTime != DateTime.MinValue)
					{
						RecycleArchivalFile objRAF = ConvertTo(objAF);
						SetApproxDateTime(objRAF);
						_DBMgr.Create(objRAF);

						if(OnAddRecycleArchiveFile != null)
							FireOnAddRecycleArchiveFile(this, new RecycleArchivalListEventArgs(objRAF));
					}
				}			
			}
			catch(DatabaseDeleteException dbeDataBaseDelete)
			{
				throw new ArchivalListManagerException(dbeDataBaseDelete.Message, dbeDataBaseDelete);
			}
		}

		/// <summary>
		/// Deletes every row with exactly this archival set time in one call; no recycle rows or
		/// per-file events, and the totals are read again.
		/// </summary>
		public void DeleteAFByArchivalSetTime(DateTime dtTime)
		{
			ArchivalFile objAF = new ArchivalFile();
			objAF.ArchivalSetWriteTime = dtTime;

			string[] Parameters = new string[]{"ArchivalSetWriteTime"};
			try
			{
				_DBMgr.Delete(objAF, Parameters, QueryType.AND, false);
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseDeleteException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);
			}
		}
		/// <summary>
		/// Deletes all rows of one job in one call, with the same totals refresh and no per-file
		/// events.
		/// </summary>
		public void DeleteArchivalFileByJobID(string strArchivalJobID)
		{
			ArchivalFile objAF = new ArchivalFile();
			objAF.ArchivalJobID = strArchivalJobID;

			string[] Parameters = new string[]{"ArchivalJobID"};
			try
			{
				_DBMgr.Delete(objAF, Parameters, QueryType.AND , false);
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseDeleteException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);
			}
		}
		/// <summary>
		/// Deletes recycle rows with exactly this archival set time, then reads the active totals
		/// again and raises OnDataChange.
		/// </summary>
		public void DeleteRecycleAFByArchivalSetTime(DateTime dtTime)
		{
			RecycleArchivalFile objRAF = new RecycleArchivalFile();
			objRAF.ArchivalSetWriteTime = dtTime;

			string[] Parameters = new string[]{"ArchivalSetWriteTime"};
			try
			{
				_DBMgr.Delete(objRAF, Parameters, QueryType.AND, false);
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseDeleteException dbe)
			{
				throw new ArchivalListManagerException(dbe.Message, dbe);
			}
		}
		/// <summary>
		/// Resets the archive details of every row in the job: locations emptied, the three times
		/// set to DateTime.MinValue and FileState set to the given state. Because
		/// ArchivalSetWriteTime becomes MinValue, a later delete of these rows writes no recycle
		/// row.
		/// </summary>
		public void UpdateArchivalFilesByArchivalJobID(string strArchivalJobID, ArchivalFileState state)
		{
			ArchivalFile objAF = new ArchivalFile();
			objAF.LastArchivedLocation = string.Empty;
			objAF.ArchivalSetWriteTime = DateTime.MinValue;			
			objAF.FullArchivalSetWriteTime = DateTime.MinValue;
			objAF.ServerLocation = string.Empty;
			objAF.LastArchived = DateTime.MinValue;
			objAF.FileState = state;

			string[] columns = new string[]{"LastArchivedLocation", "ArchivalSetWriteTime", "FullArchivalSetWriteTime", "ServerLocation", "LastArchived", "FileState"};

			NameObjectPair NOP = new NameObjectPair();
			NOP.Add("ArchivalJobID", strArchivalJobID);
			try
			{
				objAF = SetApproxDateTime(objAF);
				_DBMgr.Update(objAF, columns, NOP);
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseUpdateException dbeDataBaseUpdate)
			{
				throw new ArchivalListManagerException(dbeDataBaseUpdate.Message, dbeDataBaseUpdate);
			}
		}
		/// <summary>
		/// Updates the archivalfile after the archival completion.
		/// </summary>
		/// <param name="dtTime"></param>
		public void UpdateAFByArchivalSetWriteTime(DateTime dtTime)
		{
			// Rows whose ArchivalSetWriteTime equals dtTime have their archive details cleared and
			// become UnArchived; MinValue already has no fraction, so SetApproxDateTime leaves
			// these values unchanged.
			ArchivalFile objAF = new ArchivalFile();
			objAF.LastArchivedLocation = string.Empty;
			objAF.ArchivalSetWriteTime = DateTime.MinValue;			
			objAF.FullArchivalSetWriteTime = DateTime.MinValue;
			objAF.ServerLocation = string.Empty;
			objAF.LastArchived = DateTime.MinValue;
			objAF.FileState = ArchivalFileState.UnArchived;

			string[] columns = new string[]{"LastArchivedLocation", "ArchivalSetWriteTime", "FullArchivalSetWriteTime", "ServerLocation", "LastArchived", "FileState"};

			NameObjectPair NOP = new NameObjectPair();
			NOP.Add("ArchivalSetWriteTime", dtTime);
			try
			{
				objAF = SetApproxDateTime(objAF);
				_DBMgr.Update(objAF, columns, NOP);
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseUpdateException dbeDataBaseUpdate)
			{
				throw new ArchivalListManagerException(dbeDataBaseUpdate.Message, dbeDataBaseUpdate);
			}
		}
		/// <summary>
		/// With AddToRecycleBin true this calls the two-argument overload and bFireEvent plays no
		/// part; with both false it deletes and raises the not-physically event; with
		/// AddToRecycleBin false and bFireEvent true it does nothing.
		/// </summary>
		public void DeleteArchivalFile(ArchivalFile objAF, bool AddToRecycleBin,bool bFireEvent)
		{
			if(AddToRecycleBin)
			{
				DeleteArchivalFile(objAF, AddToRecycleBin);
			}
			else if(!bFireEvent)
			{
				try
				{
					_DBMgr.Delete(objAF);
					if(OnDeleteArchivalFileNotPhysically != null)
						FireOnDeleteArchivalFileNotPhysically(this, false, new ArchivalListEventArgs(objAF));
					ChangeSize(objAF, SizeOperation.Delete);
					FireOnDataChanged(this);
					
					// A recycle row is still written here when the file had an archival set time,
					// without cutting its times to seconds.
					if(objAF.ArchivalSetWriteTime != DateTime.MinValue)
					{
						RecycleArchivalFile objRAF = ConvertTo(objAF);
						_DBMgr.Create(objRAF);
					}
				}
				catch(DatabaseDeleteException dbeDataBaseDelete)
				{
					throw new ArchivalListManagerException(dbeDataBaseDelete.Message, dbeDataBaseDelete);
				}
				catch(DatabaseCreateException dbeDataBaseCreate)
				{
					throw new ArchivalListManagerException(dbeDataBaseCreate.Message, dbeDataBaseCreate);
				}
			}
		}

		/// <summary>
		/// Returns the number of rows deleted; events, totals and the recycle row follow only when
		/// that number is 1, and ValidateArchivalList relies on that value to decide whether to
		/// update the parking file.
		/// </summary>
		public int DeleteArchivalFile(ArchivalFile objAF, bool AddTORecycleBin)
		{
			try
			{
				int iDataOperations = _DBMgr.Delete(objAF);
				
				if(iDataOperations == 1)
				{
					if(OnDeleteArchiveFile != null)
						FireOnDeleteArchiveFile(this, new ArchivalListEventArgs(objAF));
				
					
					ChangeSize(objAF, SizeOperation.Delete);
					FireOnDataChanged(this);
			
					if(AddTORecycleBin && objAF.ArchivalSetWriteTime != DateTime.MinValue)
					{
						RecycleArchivalFile objRAF = ConvertTo(objAF);
						_DBMgr.Create(objRAF);
					
					if(OnAddRecycleArchiveFile != null)
						 FireOnAddRecycleArchiveFile(this, new RecycleArchivalListEventArgs(objRAF));
					}
				}
				else
				{
					// Any other count writes a fixed text to the console and changes nothing else.
					Console.WriteLine("Loocha");
				}
				return iDataOperations;
			}
			catch(DatabaseDeleteException dbeDataBaseDelete)
			{
				throw new ArchivalListManagerException(dbeDataBaseDelete.Message, dbeDataBaseDelete);
			}
			catch(DatabaseCreateException dbeDataBaseCreate)
			{
				throw new ArchivalListManagerException(dbeDataBaseCreate.Message, dbeDataBaseCreate);
			}
		}
		
		/// <summary>
		/// Deletes rows matching the ID or the path and reduces the totals only when exactly one
		/// row went; no events, no recycle row and no OnDataChange.
		/// </summary>
		public int DeleteArchivalFileWhileRestoration(ArchivalFile objAF)
		{
			int iDataOperations = 0;
			
			try
			{
				ArchivalFile oAF = new ArchivalFile();
				oAF.ClientLocation = objAF.ClientLocation;
				oAF.ArchivalFileID = objAF.ArchivalFileID;
				string[] Columns = new string[]{"ArchivalFileID","ClientLocation"};
				iDataOperations = _DBMgr.Delete(oAF, Columns, QueryType.AND, ConditionType.OR , false);

				if(iDataOperations == 1)
				{
					ChangeSize(objAF, SizeOperation.Delete);
				}
				
			}
			catch(DatabaseDeleteException dbeDataBaseDelete)
			{
				throw new ArchivalListManagerException(dbeDataBaseDelete.Message, dbeDataBaseDelete);
			}
			catch(Exception e)
			{
				throw new ArchivalListManagerException(e.Message, e);
			}

			return iDataOperations;
		}

		/// <summary>
		/// Deletes the archive file from the ArchivalFile Table and adds it to the in-memory
		/// recycle archival files list.
		/// </summary>
		/// <param name="objArchivalFile">Archive file to be deleted from the ArchivalFile Table.
		/// The file to be added to the recycle list.
		/// </param>
		public void DeleteArchivalFile(ArchivalFile objArchivalFile)
		{
			try
			{
				_DBMgr.Delete(objArchivalFile);
				if(OnDeleteArchiveFile != null)
					FireOnDeleteArchiveFile(this, new ArchivalListEventArgs(objArchivalFile)); 

				ChangeSize(objArchivalFile, SizeOperation.Delete);
				FireOnDataChanged(this);

				// The recycle entry goes only into the in-memory list, with no database row and no
				// check of the archival set time; a later add at the same path picks it up first.
				RecycleArchivalFile objRAF = ConvertTo(objArchivalFile);
				_RecycleArchivalFiles.Add(objRAF);
				
			}
			catch(DatabaseDeleteException dbeDataBaseDelete)
			{
				throw new ArchivalListManagerException(dbeDataBaseDelete.Message, dbeDataBaseDelete);
			}
		}
		
		/// <summary>
		/// Delete the Recycle files from the Recycle Database by passing the IDs as argument.
		/// </summary>
		/// <param name="arrRecycleArchivalFilesID"></param>
		public void DeleteRecycleArchivaFiles(string[] arrRecycleArchivalFilesID)
		{
			// Tries every ID even after a failure and at the end rethrows the last
			// DatabaseDeleteException as it is. The event is called directly, not through
			// ProcessDelegate, so a handler that throws ends the loop.
			ArgumentValidation.CheckForNullReference(arrRecycleArchivalFilesID, "RecycleArchivalFiles");
			Exception e1=null;
			for(int iLoop = 0; iLoop < arrRecycleArchivalFilesID.Length ; iLoop++)
			{
				RecycleArchivalFile objRAF = new RecycleArchivalFile();
				objRAF.RecycleArchivalFileID = arrRecycleArchivalFilesID[iLoop];

				try
				{
					_DBMgr.Delete(objRAF);
					if(OnDeleteRecycleArchiveFile != null)
						OnDeleteRecycleArchiveFile(this, new RecycleArchivalListEventArgs(objRAF)); 
				}
				catch(DatabaseDeleteException dbeDataBaseDelete)
				{
					e1 = dbeDataBaseDelete;
				}
			}
			if(e1!=null)
			{
				throw e1;
			}
		}
		/// <summary>
		/// Delete the given Recycle files from the Recycle Database.
		/// </summary>
		/// <param name="arrRecycleArchivalFiles"></param>
		public void DeleteRecycleArchivalFiles(RecycleArchivalFile[] arrRecycleArchivalFiles)
		{
			// Deletes one by one and stops at the first failure; deletes done before it stay done.
			try
			{
				
				for(int iLoop = 0; iLoop < arrRecycleArchivalFiles.Length ; iLoop++)
				{
					_DBMgr.Delete(arrRecycleArchivalFiles[iLoop]);
				}
			}
			catch(DatabaseDeleteException dbeDataBaseDelete)
			{
				throw new ArchivalListManagerException(dbeDataBaseDelete.Message, dbeDataBaseDelete);
			}
		}
		/// <summary>
		/// Delete the Recycle file from the Recycle Database by passing the ID as argument.
		/// </summary>
		/// <param name="strRecycleArchivalFileID"></param>
		public bool DeleteRecycleArchivalFile(string strRecycleArchivalFileID)
		{
			// Reports a delete failure as false instead of throwing; the event is raised directly
			// after a successful delete.
			RecycleArchivalFile objRAF = new RecycleArchivalFile();
			objRAF.RecycleArchivalFileID = strRecycleArchivalFileID;
			try
			{
				_DBMgr.Delete(objRAF);
				if(OnDeleteRecycleArchiveFile != null)
					OnDeleteRecycleArchiveFile(this, new RecycleArchivalListEventArgs(objRAF)); 
			}
			catch(DatabaseDeleteException)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Delete the Recycle files from the Recycle Database by passing the job ID as argument.
		/// </summary>
		/// <param name="sArchivalJobID"></param>
		public void DeleteRecycleArchivalFileByJobID(string sArchivalJobID)
		{
			// One delete for the whole job and one event whose entry carries only the job ID.
			RecycleArchivalFile objRAF = new RecycleArchivalFile();
			objRAF.ArchivalJobID = sArchivalJobID;
			string[] Parameters = new string[]{"ArchivalJobID"};
			try
			{
				_DBMgr.Delete(objRAF, Parameters, QueryType.AND, false);
				if(OnDeleteRecycleArchiveFile != null)
					  OnDeleteRecycleArchiveFile(this, new RecycleArchivalListEventArgs(objRAF)); 
			}
			catch(DatabaseDeleteException dbeDataBaseDelete)
			{
				throw new ArchivalListManagerException(dbeDataBaseDelete.Message, dbeDataBaseDelete);
			}
		}
		/// <summary>
		/// Runs DeleteArchivalFileByType on a thread pool thread through the delegate's BeginInvoke
		/// and passes the delegate itself as AsyncState so EndDeleteAFByType can get it back.
		/// </summary>
		public IAsyncResult BeginDeleteAFByType(Filters oFilters, string sArchivalJobID, AsyncCallback objAyncCallBack)
		{
			ArchivalListManager.DeleteAFByTypeHandler objDeleteAFByTypeHandler =  new ArchivalListManager.DeleteAFByTypeHandler(this.DeleteArchivalFileByType);
			return objDeleteAFByTypeHandler.BeginInvoke(oFilters, sArchivalJobID, objAyncCallBack , objDeleteAFByTypeHandler);
		}
		/// <summary>
		/// AsyncState must be the handler set by BeginDeleteAFByType, or the cast throws; EndInvoke
		/// waits for the work and rethrows any exception it raised.
		/// </summary>
		public void EndDeleteAFByType(IAsyncResult objIAsyncResult)
		{
			ArgumentValidation.CheckForNullReference(objIAsyncResult, "IAsyncResult ");
			ArchivalListManager.DeleteAFByTypeHandler objDeleteAFByTypeHandler = (ArchivalListManager.DeleteAFByTypeHandler)(objIAsyncResult.AsyncState);
			objDeleteAFByTypeHandler.EndInvoke(objIAsyncResult);
			return;
		}

		/// <summary>
		/// For each row of the job whose extension is in oFilters: a file gone from disk is deleted
		/// with the delete event, a recycle row, its event and a parking update; a file still on
		/// disk is deleted with the not-physically event and a recycle row, with no recycle event
		/// or parking update.
		/// </summary>
		public void DeleteArchivalFileByType(Filters oFilters, string sArchivalJObID)
		{
			PAEParkingLotManager objParkingMgr = new PAEParkingLotManager();
			ArchivalFile[] arrArchivalFiles = GetArchiveFilesByArchivalJobID(sArchivalJObID);
			if(arrArchivalFiles!=null)
			{
				for(int iLoop = 0; iLoop < arrArchivalFiles.Length;iLoop++)
				{
					ArchivalFile oAF = arrArchivalFiles[iLoop];
					// C:\a\Report.PDF gives .PDF, then PDF, then pdf for the check; a file without
					// an extension gives an empty string.
					string _sFileType = Path.GetExtension(oAF.ClientLocation);
					_sFileType = _sFileType.Trim('.');

					if(oFilters.Contains(_sFileType.ToLower()))
					{
						// A failure inside UpdateParkingFile below is caught and ignored so the
						// loop goes on.
						if(!File.Exists(oAF.ClientLocation))
						{
							_DBMgr.Delete(oAF);
							
							if(OnDeleteArchiveFile != null)
								FireOnDeleteArchiveFile(this,new ArchivalListEventArgs(oAF));
							
							ChangeSize(oAF, SizeOperation.Delete);
							FireOnDataChanged(this);
							if(oAF.ArchivalSetWriteTime != DateTime.MinValue)
							{
								RecycleArchivalFile objRAF = ConvertTo(oAF);
								SetApproxDateTime(objRAF);
								_DBMgr.Create(objRAF);
								if(OnAddRecycleArchiveFile != null)
									FireOnAddRecycleArchiveFile(this, new RecycleArchivalListEventArgs(objRAF));
								try
								{
									objParkingMgr.UpdateParkingFile(oAF);
									
								}
								catch
								{
								}
							}
							
						}
						else
						{
							_DBMgr.Delete(oAF);

							if(OnDeleteArchivalFileNotPhysically != null)
								FireOnDeleteArchivalFileNotPhysically(this, false , new ArchivalListEventArgs(oAF));
							
							ChangeSize(oAF, SizeOperation.Delete);
							FireOnDataChanged(this);
							if(oAF.ArchivalSetWriteTime != DateTime.MinValue)
							{
								RecycleArchivalFile objRAF =ConvertTo(oAF);
								SetApproxDateTime(objRAF);
								_DBMgr.Create(objRAF);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Events and parking updates run per file first; then all rows are deleted in one bulk
		/// call and all recycle rows inserted in another. Every file gets a recycle row here,
		/// whatever its archival set time, and if the bulk delete throws, the events have already
		/// been raised.
		/// </summary>
		public void DeleteArchivalFiles(ArchivalFiles objArchivalFiles)
		{
			PAEParkingLotManager objParkingMgr = new PAEParkingLotManager();
			ArrayList arrAFsToBeRemoved = new ArrayList(); 
			ArrayList arrAFsToBeAdded = new ArrayList();
			try
			{
				foreach(ArchivalFile oAF in objArchivalFiles)
				{
					arrAFsToBeRemoved.Add(oAF);
					ChangeSize(oAF, ArchivalListManager.SizeOperation.Delete);
					if(OnDeleteArchiveFile != null)
						FireOnDeleteArchiveFile(this, new ArchivalListEventArgs(oAF));

					RecycleArchivalFile oRAF = ConvertTo(oAF);
					SetApproxDateTime(oRAF);
					arrAFsToBeAdded.Add(oRAF);
					
					if(OnAddRecycleArchiveFile != null)
						FireOnAddRecycleArchiveFile(this, new RecycleArchivalListEventArgs(oRAF));
					if(oAF.ArchivalSetWriteTime != DateTime.MinValue)
					{
						try
						{
							objParkingMgr.UpdateParkingFile(oAF);
						}
						catch(Exception e)
						{
							ExceptionPublisher.Publish(e);
						}
					}
				}
				
				try
				{
					// Any failure becomes an ArchivalListManagerException with only the message,
					// and the recycle inserts after it are skipped.
					_DBMgr.BulkDeleteDataObjects(arrAFsToBeRemoved);
				}
				catch(Exception e)
				{
					throw new ArchivalListManagerException(e.Message);
				}
				BulkAddArchivalFiles(arrAFsToBeAdded);
				RefreshArchivalListSizeData();
				FireOnDataChanged(this);
			}
			catch(DatabaseDeleteException dbeDataBaseDelete)
			{
				throw new ArchivalListManagerException(dbeDataBaseDelete.Message, dbeDataBaseDelete);
			}
		}
		/// <summary>
		/// Deletes the given recycle archival files from the database.
		/// </summary>
		/// <param name="objArchivalFiles"></param>
		private void DeleteArchiveFilesFromRecycleBin(RecycleArchivalFiles objArchivalFiles)
		{
			// Copies the collection to an array and deletes all of it in one call.
			try
			{
				RecycleArchivalFile[] arrScratch = new RecycleArchivalFile[objArchivalFiles.Count];
				objArchivalFiles.CopyTo(arrScratch, 0);
				_DBMgr.Delete(arrScratch);
			}
			catch(DatabaseDeleteException dbeDataBaseDelete)
			{
				throw new ArchivalListManagerException(dbeDataBaseDelete.Message, dbeDataBaseDelete);
			}
		}

		#region Create ArchiveFile
		/// <summary>
		/// Creates an archive file based on the passed ArchivalFile Object. The function fills in 
		/// the properties of the file like modified date, accessed date, created time and size, and 
		/// assigns the tag and the watch location.
		/// </summary>
		/// <param name="objArchivalFile"></param>
		/// <returns></returns>
		private ArchivalFile CreateArchivalFile(ArchivalFile objArchivalFile)
		{
			// Returns null when the file is not on disk. A row without an ID gets a new one and
			// the UnArchived state; a row with an ID keeps its ID and state, and both get tag,
			// watch location and the File content type.
			objArchivalFile = SetFileInfoEntries(objArchivalFile, objArchivalFile.ClientLocation);
		
			if(objArchivalFile != null)
			{
				if(objArchivalFile.ArchivalFileID == null || objArchivalFile.ArchivalFileID.Length == 0)
				{
					objArchivalFile.ArchivalFileID = Helper.GetNewArchiveFileID();
					objArchivalFile.FileState = ArchivalFileState.UnArchived;

					SetTag(objArchivalFile);
					SetWatchLocation(objArchivalFile);

					objArchivalFile.ContentType = ArchivalEntityType.File;
				}
				else
				{
					SetTag(objArchivalFile);
					SetWatchLocation(objArchivalFile);
					objArchivalFile.ContentType = ArchivalEntityType.File;
				}
			}
			
			return objArchivalFile;
		}
		/// <summary>
		/// True when ArchivalJobManager finds a source location of the job with this path.
		/// </summary>
		private static bool IsWatched(string strSpecialFolderPath, string sArchivalJobID)
		{
			ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
			SourceLocation objSourceLocation = (SourceLocation)objArchivalJobManager.GetSourceLocationByPath(strSpecialFolderPath, sArchivalJobID);
			if(objSourceLocation != null)
				return true;
			return false;
		}
		/// <summary>
		/// Checks the Personal and Desktop folders in enum order; the first whose path starts the
		/// file's path and is a source location of the job sets Tag to the folder's enum name, a
		/// semicolon and the folder path's length, for example the name and 15 for a 15-character
		/// folder path.
		/// </summary>
		public void SetTag(ArchivalFile objArchivalFile)
		{
			bool bFlagSet =  false;
			foreach(System.Environment.SpecialFolder eSpecialFolder in Enum.GetValues(typeof(System.Environment.SpecialFolder)))
			{
				if(eSpecialFolder == System.Environment.SpecialFolder.Personal || eSpecialFolder == System.Environment.SpecialFolder.Desktop)
				{
					string strSpecialFolderPath = System.Environment.GetFolderPath(eSpecialFolder);
					if(objArchivalFile.ClientLocation.StartsWith(strSpecialFolderPath) && IsWatched(strSpecialFolderPath, objArchivalFile.ArchivalJobID))
					{
						bFlagSet =  true;
						objArchivalFile.Tag = eSpecialFolder.ToString() +";"+ strSpecialFolderPath.Length;
						break;
					}
				}
			}	
			// Set to null when no folder matched, so a tag from an earlier path does not stay on a
			// moved file.
			if(bFlagSet == false)
				objArchivalFile.Tag = null;
		}
		/// <summary>
		/// Writes the matching source location's path length and IncludeSubDirectories into
		/// Reserved0, for example 7;True for C:\Docs. An exact match after MendYourWays stops the
		/// search; otherwise the last prefix match in array order wins, and with no match Reserved0
		/// keeps its old value.
		/// </summary>
		public void SetWatchLocation(ArchivalFile objArchivalFile)
		{
			ArchivalJobManager objArchivalJobMgr = new ArchivalJobManager();
			SourceLocation[] arrSL = (SourceLocation[])objArchivalJobMgr.GetSourceLocations(objArchivalFile.ArchivalJobID);
			if(arrSL!=null && arrSL.Length>0)
			{
				for(int iLoop = 0; iLoop < arrSL.Length ; iLoop++)
				{
					// Both sides go through MendYourWays, so C:/Docs and C:\Docs\ count as the
					// same folder.
					if(MendYourWays(objArchivalFile.ClientLocation)==MendYourWays(arrSL[iLoop].Path))
					{
						objArchivalFile.Reserved0 = arrSL[iLoop].Path.Length.ToString() + ";" + arrSL[iLoop].IncludeSubDirectories.ToString();
						break;
					}
					else if(objArchivalFile.ClientLocation.StartsWith(arrSL[iLoop].Path))
					{
						objArchivalFile.Reserved0 = arrSL[iLoop].Path.Length.ToString() + ";" + arrSL[iLoop].IncludeSubDirectories.ToString();
					}
				}
			}
		}
		
		/// <summary>
		/// Sets the FileInfoEntries to the ArchivalFile.The File Info Properities are
		/// Data Modifies, Data Created and Last Accessed data. Alos Sets the FileSize Also.
		/// </summary>
		/// <param name="objAF">The Archive file to be inserted to the DB.</param>
		/// <param name="sClientLocation">The file location which is to be assigned to the Archivefile.</param>
		/// <returns></returns>
		private ArchivalFile SetFileInfoEntries(ArchivalFile objAF, string sClientLocation)
		{
			// A path that does not exist gives null, and the callers treat null as nothing to add.
			if(!File.Exists(sClientLocation))
				return null;
			FileInfo objFileInfo = new FileInfo(sClientLocation);
			objAF.Name = objFileInfo.Name ;
			try
			{
				// GetFullPath turns a relative path into an absolute one; its path errors become
				// LornenoFileInitException.
				objAF.ClientLocation = Path.GetFullPath(sClientLocation);
			}
			catch(SecurityException sece)
			{
				throw new LornenoFileInitException("Unable to initialize ArchivalFile object.", sece);
			}
			catch(NotSupportedException nsge)
			{
				throw new LornenoFileInitException("Unable to initialize ArchivalFile object.", nsge);
			}
			catch(PathTooLongException ptlex)
			{
				throw new LornenoFileInitException("Unable to initialize ArchivalFile object.", ptlex);
			}

			objAF.Accessed =  GetDateTimeUptoSeconds(objFileInfo.LastAccessTime);
			objAF.Created =  GetDateTimeUptoSeconds(objFileInfo.CreationTime);
			objAF.Modified = GetDateTimeUptoSeconds(objFileInfo.LastWriteTime) ;
			objAF.FileSize = objFileInfo.Length;

			return objAF;
		}
		#endregion
	
		#region Count and Data Methods
	
		/// <summary>
		/// Empty means no state condition, so this counts every row.
		/// </summary>
		public long GetTotalFilesCount()
		{
			return GetArchivalFilesCount(ArchivalFileState.Empty);
		}
		public long GetArchivedFilesCount()
		{
			return GetArchivalFilesCount(ArchivalFileState.Archived);
		}
		public long GetUnArchivedFilesCount()
		{
			return GetArchivalFilesCount(ArchivalFileState.UnArchived);
		}
		/// <summary>
		/// Sum of FileSize over all rows; the two methods below limit it to Archived or UnArchived.
		/// </summary>
		public long GetTotalData()
		{
			return GetArchivalFilesData(ArchivalFileState.Empty);
		}
		public long GetArchivedData()
		{
			return GetArchivalFilesData(ArchivalFileState.Archived);
		}
		public long GetUnArchiveddData()
		{
			return GetArchivalFilesData(ArchivalFileState.UnArchived);
		}
		
		/// <summary>
		/// Sum over rows in the Modified state.
		/// </summary>
		public long GetModifiedData()
		{
			return GetArchivalFilesData(ArchivalFileState.Modified);
		}
		#endregion

		#region Search Functions
		/// <summary>
		/// Loads every active row and filters in memory; a filter applies only when its input is
		/// given, and the checks run in the order size, name, date, extension, folder, each only
		/// while the file still passes. An empty result is an empty collection.
		/// </summary>
		public ArchivalFiles Search(string FolderLocation, bool IsDeep,
			string FileName,
			PAEComparisonType datecomparison, PAEDateType datetype, DateTime dtFromDate, DateTime dtToDate,
			PAEComparisonType sizecomparison, long MinSize, long MaxSize,
			string[] Filters, bool IsCaseSensitive)
		{
			ArchivalFiles objFiles = new ArchivalFiles();
			bool bFilterLocation = false,bFilters = false,bFilterName = false,bSizeFilter = false,bDateFilter = false;
			
			if(FolderLocation == null || FolderLocation.Length == 0)
			{
				bFilterLocation = false;
			}
			else
			{
				bFilterLocation = true;
			}
			if(FileName == null || FileName.Length == 0)
			{
				bFilterName = false;
			}
			else
			{
				bFilterName = true;
			}
			if(Filters == null || Filters.Length == 0)
			{
				bFilters = false;
			}
			else
			{
				bFilters = true;
			}
			if(datecomparison != PAEComparisonType.Empty && datetype != PAEDateType.Empty)
			{
				bDateFilter = true;
			}
			if(sizecomparison != PAEComparisonType.Empty)
			{
				bSizeFilter = true;
			}
			
			// GetAllArchivalFiles() never returns null, so this check always passes.
			ArchivalFiles oAFsAF = GetAllArchivalFiles();
			if(oAFsAF != null)
			{
				foreach(ArchivalFile objAF in oAFsAF)
				{
					bool bIsPresent = true;

					if(bSizeFilter)
					{
						// Size is compared in whole kilobytes, rounded down: a 5,000-byte file
						// counts as 4, so Between 4 and 4 matches it.
						bIsPresent = IsPresent(objAF.FileSize / 1024, sizecomparison,MinSize, MaxSize);
					}
					if(bFilterName)
					{
						if(bIsPresent)
						{
							bIsPresent = IsPresent(objAF, FileName);
						}
					}
					if(bDateFilter)
					{
						if(bIsPresent)
						{
							bIsPresent = IsPresent(objAF,datecomparison, datetype, dtFromDate, dtToDate);
						}
					}
					if(bFilters)
					{
						if(bIsPresent)
						{
							bIsPresent = IsPresent(objAF, Filters);
						}
					}
					if(bFilterLocation)
					{
						if(bIsPresent)
						{
							bIsPresent = IsPresent(objAF, FolderLocation, IsDeep);
						}
					}
					if(bIsPresent)
					{
						objFiles.Add(objAF);
					}
				}
			}
			
			
			return objFiles;
		}

		/// <summary>
		/// Between includes both ends; Exact needs MinSize, MaxSize and Size all equal; Minimun and
		/// Maximum use one bound each, and any other comparison type gives false.
		/// </summary>
		private bool IsPresent(long Size, PAEComparisonType comparisontye, long MinSize, long MaxSize)
		{
			switch(comparisontye)
			{
				case PAEComparisonType.Between:
					return MaxSize >= Size && MinSize <= Size;
				case PAEComparisonType.Exact:
					return Size == MaxSize && Size == MinSize;
				case PAEComparisonType.Minimun:
					return Size >= MinSize ;
				case PAEComparisonType.Maximum:
					return Size <= MaxSize ;
			}
			return false;
		}

		/// <summary>
		/// Case-insensitive substring test on the file name, so rep matches Report.doc.
		/// </summary>
		private bool IsPresent(ArchivalFile objAF, string FileName)
		{
				return objAF.Name.ToLower().IndexOf(FileName.ToLower()) >= 0;
		 }
		/// <summary>
		/// Adds a trailing backslash, then looks for the folder anywhere in the path without regard
		/// to case: C:\Docs becomes c:\docs\, which is found in c:\docs\sub\a.txt.
		/// </summary>
		private bool IsPresent(ArchivalFile objAF, string FolderName, bool IsDeep)
		{
			if(!FolderName.EndsWith("\\"))
				FolderName = FolderName + "\\";
			bool bResult = false;
				if(objAF.ClientLocation.ToLower().IndexOf(FolderName.ToLower()) > -1)
					return true;
			return bResult;
		}

		/// <summary>
		/// Filters must carry the leading dot, as .pdf; compared in lower case against
		/// Path.GetExtension.
		/// </summary>
		private bool IsPresent(ArchivalFile objAF, string [] Filters)
		{
		
			foreach(string strFilter in Filters)
			{
				if(Path.GetExtension(objAF.ClientLocation.ToLower()) == strFilter.ToLower())
					return true;
			}
			return false;
		}

		/// <summary>
		/// Selects which stored time to compare; Archived uses LastArchived.
		/// </summary>
		private bool IsPresent(ArchivalFile objAF, PAEComparisonType datecomparison, PAEDateType datetype, DateTime dtFromDate, DateTime dtToDate)
		{
			if(datecomparison != PAEComparisonType.Empty && datetype != PAEDateType.Empty)
			{
				switch(datetype)
				{
					case PAEDateType.Accessed:
						return IsPresent(objAF.Accessed, datecomparison, dtFromDate, dtToDate);
					case PAEDateType.Modified:
						return IsPresent(objAF.Modified, datecomparison, dtFromDate, dtToDate);
					case PAEDateType.Created:
						return IsPresent(objAF.Created, datecomparison, dtFromDate, dtToDate);
					case PAEDateType.Archived:
						return IsPresent(objAF.LastArchived, datecomparison, dtFromDate, dtToDate);
				}
			}
			return false;
		}

		/// <summary>
		/// Compares calendar dates only; Between includes both dates, and Exact needs the from and
		/// to dates to be the same day.
		/// </summary>
		private bool IsPresent(DateTime DateToCompare, PAEComparisonType datecomparison, DateTime dtFrom, DateTime dtTo)
		{
			switch(datecomparison)
			{
				case PAEComparisonType.Between:
					return dtTo.Date >= DateToCompare.Date && dtFrom.Date <= DateToCompare.Date;
				case PAEComparisonType.Exact:
					return DateToCompare.Date == dtTo.Date && DateToCompare.Date == dtFrom.Date;
				case PAEComparisonType.Minimun:
					return DateToCompare.Date >= dtFrom.Date;
				case PAEComparisonType.Maximum:
					return DateToCompare.Date <= dtTo.Date;
			}
			return false;
		}

		#endregion       
		
		/// <summary>
		/// Copies every field and uses ArchivalFileID as RecycleArchivalFileID, so an active row
		/// and its recycle row share one ID; AddArchivalFile relies on that to delete the matching
		/// recycle row. A new field needs a line here and in the reverse method.
		/// </summary>
		public RecycleArchivalFile ConvertTo(ArchivalFile objArchivalFile)
		{
			
			RecycleArchivalFile objRAF = new RecycleArchivalFile();
			objRAF.RecycleArchivalFileID = objArchivalFile.ArchivalFileID;

			objRAF.ClientLocation = objArchivalFile.ClientLocation;
			objRAF.ArchivalJobID = objArchivalFile.ArchivalJobID;
			objRAF.CompressedSize = objArchivalFile.CompressedSize;
			objRAF.CompressionVersion = objArchivalFile.CompressionVersion;
			objRAF.ContentType = objArchivalFile.ContentType;
			objRAF.Created = objArchivalFile.Created;
			objRAF.Accessed = objArchivalFile.Accessed;
			objRAF.LastArchived = objArchivalFile.LastArchived;
			objRAF.Modified = objArchivalFile.Modified;
			objRAF.Name = objArchivalFile.Name;
			objRAF.FileState = objArchivalFile.FileState;
			objRAF.Tag = objArchivalFile.Tag;
			objRAF.MemberID = objArchivalFile.MemberID;
			objRAF.Reserved0 = objArchivalFile.Reserved0;
			objRAF.Reserved1 = objArchivalFile.Reserved1;
			objRAF.Reserved2 = objArchivalFile.Reserved2;
			objRAF.Reserved3 = objArchivalFile.Reserved3;
			objRAF.Reserved4 = objArchivalFile.Reserved4;
			objRAF.FileSize = objArchivalFile.FileSize;
			
			objRAF.ServerLocation = objArchivalFile.ServerLocation;
			objRAF.LastArchivedLocation = objArchivalFile.LastArchivedLocation;
			objRAF.ArchivalSetWriteTime = objArchivalFile.ArchivalSetWriteTime;
			objRAF.FullArchivalSetWriteTime = objArchivalFile.FullArchivalSetWriteTime;
			
			return objRAF;
		}
		/// <summary>
		/// Reverse mapping, turning the recycle ID back into ArchivalFileID.
		/// </summary>
		public ArchivalFile ConvertTo(RecycleArchivalFile objRecycleArchivalFile)
		{
			
			ArchivalFile objAF = new ArchivalFile();
			objAF.ArchivalFileID = objRecycleArchivalFile.RecycleArchivalFileID;
			objAF.ArchivalJobID = objRecycleArchivalFile.ArchivalJobID;
			objAF.ClientLocation = objRecycleArchivalFile.ClientLocation;
			objAF.CompressedSize = objRecycleArchivalFile.CompressedSize;
			objAF.CompressionVersion = objRecycleArchivalFile.CompressionVersion;
			objAF.ContentType = objRecycleArchivalFile.ContentType;
			objAF.Created = objRecycleArchivalFile.Created;
			objAF.Accessed = objRecycleArchivalFile.Accessed;
			objAF.LastArchived = objRecycleArchivalFile.LastArchived;
			objAF.Modified = objRecycleArchivalFile.Modified;
			objAF.Name = objRecycleArchivalFile.Name;
			objAF.FileState = objRecycleArchivalFile.FileState;
			objAF.MemberID = objRecycleArchivalFile.MemberID;
			objAF.Reserved0 = objRecycleArchivalFile.Reserved0;
			objAF.Reserved1 = objRecycleArchivalFile.Reserved1;
			objAF.Reserved2 = objRecycleArchivalFile.Reserved2;
			objAF.Reserved3 = objRecycleArchivalFile.Reserved3;
			objAF.Reserved4 = objRecycleArchivalFile.Reserved4;
			objAF.FileSize = objRecycleArchivalFile.FileSize;
			objAF.Tag = objRecycleArchivalFile.Tag;
			objAF.ServerLocation = objRecycleArchivalFile.ServerLocation;
			objAF.LastArchivedLocation = objRecycleArchivalFile.LastArchivedLocation;
			objAF.ArchivalSetWriteTime = objRecycleArchivalFile.ArchivalSetWriteTime;
			objAF.FullArchivalSetWriteTime = objRecycleArchivalFile.FullArchivalSetWriteTime;
			
			return objAF;
		}
		
		#region "Private Helpers"

		
		/// <summary>
		/// Opens the database in the application data folder. An open failure becomes
		/// ArchivalListMgrInitException, which also stops CreateArchivalListManager.
		/// </summary>
		private void Initialize()
		{
			try
			{
				// The database file sits in the application data directory; only
				// DatabaseOpenException is wrapped.
				_DBMgr = DBManager.CreateInstance(Path.Combine(Helper.GetApplicationDataDirectory(),"LornenoFile.gdb"), "LornenoFile", "SYSDBA", "masterkey");
			}
			catch(DatabaseOpenException dboe)
			{
				throw new ArchivalListMgrInitException("",dboe);
			}

			// Starting at Bad means the first reading above 70 percent writes Good, while a first
			// reading of 70 or less writes nothing and leaves the registry as it was.
			_protectionStatus = ProtectionStatus.Bad;
			_RecycleArchivalFiles = new RecycleArchivalFiles();

			// The index serves the ClientLocation lookups made by the add-with-validation methods.
			_RecycleArchivalFiles.AddIndexer("ClientLocation");
			RefreshArchivalListSizeData();
			// Raised during construction; since the events are static, handlers attached to an
			// earlier instance receive it.
			FireOnDataChanged(this);
			try
			{
				ChangeProtectionStatus();
			}
			catch
			{
			}
		}
		private void AttachActiveArchiveFileEvents()
		{
		}
		
		private void AttachRecycleArchiveFilesEvents()
		{
		}
		/// <summary>
		/// Fills the row from disk and clears ServerLocation; a row that already has an ID must
		/// have Reserved0 set, or InvalidArchivalFileException is thrown.
		/// </summary>
		private ArchivalFile CreateArchiveFile(ArchivalFile objAF)
		{
			SetFileInfoEntries(objAF, objAF.ClientLocation);

			if(objAF.ArchivalFileID == null || objAF.ArchivalFileID.Length == 0)
			{
				objAF.ArchivalFileID = Helper.GetNewArchiveFileID();
				objAF.FileState = ArchivalFileState.UnArchived;
				objAF.ServerLocation = string.Empty;

				SetTag(objAF);
				SetWatchLocation(objAF);

				objAF.ContentType = ArchivalEntityType.File;
			}
			else
			{
				if(objAF.Reserved0==null)
				{
					throw new InvalidArchivalFileException("Bad ArchivalFile object as it does not had its watch location set");
				}
				objAF.ServerLocation = string.Empty;
				SetTag(objAF);
				SetWatchLocation(objAF);
				objAF.ContentType = ArchivalEntityType.File;
			}
			return objAF;
		}

		/// <summary>
		/// Normalizes the directory separators of the path and, when the path has no extension, 
		/// makes sure that it ends with a directory separator.
		/// </summary>
		/// <param name="Path"></param>
		/// <returns></returns>
		protected static string MendYourWays(string Path)
		{
			// Turns C:/Docs into C:\Docs\, while C:/a.txt becomes C:\a.txt with no trailing
			// separator; a folder name with a dot such as C:\v1.2 counts as having an extension
			// and gets none either.
			Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());
			if(!System.IO.Path.HasExtension(Path))
			{
				if(!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				{
					Path = Path + System.IO.Path.DirectorySeparatorChar.ToString();
				}
			}
			return Path;
		}

		/// <summary>
		/// This method is called to Clean thr ArchivalList when the configuration upadted. It rebumps the 
		/// ARchivalList to be just reflecting ht elist of thr files currently available.
		/// </summary>
		/// <param name="CurrentLocations"></param>
		/// <param name="CurrentFilters"></param>
		public void ValidateArchivalList(Location[] CurrentLocations, string[] CurrentFilters)
		{
			// Filters are normalised to a lower-case form with a leading dot, so pdf and .PDF both
			// become .pdf; Hashtable.Add throws ArgumentException when two filters normalise to
			// the same key.
			Hashtable arrFilters = new Hashtable();

			foreach(string strFilter in CurrentFilters)
			{
				string sNewFilter = strFilter;
				if(!strFilter.StartsWith("."))
					sNewFilter = "." + strFilter;
				// The same lower-case text serves as key and value; only the key lookup below
				// matters.
				arrFilters.Add(sNewFilter.ToLower(),sNewFilter.ToLower());
			}

			ArchivalFiles objAFsToRemove = new ArchivalFiles();
			PAEParkingLotManager objParkingMgr = new PAEParkingLotManager();
			// Each row is cloned so that deletes use the stored values in objAF while Invalidate
			// changes only objNewAF.
			DataObject[] AFs = _DBMgr.Read(typeof(ArchivalFile));
			if(AFs!=null && AFs.Length> 0)
			{
				for(int i=0;i<AFs.Length;i++)
				{
					ArchivalFile objAF = (ArchivalFile) AFs[i];
					ArchivalFile objNewAF = (ArchivalFile) objAF.Clone();
					bool bShouldUpdate = false;
					try
					{
						// A row whose Invalidate throws is set aside and deleted after the loop
						// without a recycle row.
						bShouldUpdate = objNewAF.Invalidate();
					}
					catch(Exception)
					{
						objAFsToRemove.Add(objNewAF);
						continue;
					}
					// A file reported MissingInAction is deleted with a recycle row, and its
					// parking file is updated when exactly one row was deleted.
					if(objNewAF.FileState == ArchivalFileState.MissingInAction)
					{
						int iDataOperation = 0;
						try
						{
							iDataOperation = DeleteArchivalFile(objAF, true);

						}
						catch{}
						
						if(iDataOperation == 1)
						{
							try
							{
								objParkingMgr.UpdateParkingFile(objAF);
							}
							catch{}
						}
						continue;
					}
					else
					{
						//Get The file extension and check it with the arrfilters list...If the required fields are present then we are ok
						//Next we check if the extension is available in teh watchlist..if yes.. then we are ok.
						//If either of these checks fail then simply remove the file..if othrrwise then update and return cool.

						//true only then when the file is being watched.
						bool bShouldWatch =  false;
						// Hashtable returns null for a missing key, so a file without an extension
						// looks up the empty string and stays unwatched unless that key exists.
						if(arrFilters[Path.GetExtension(objNewAF.ClientLocation).ToLower()]!=null)
						{
							bShouldWatch = true;
						}
						
						bool bValidate = false;
						if(bShouldWatch)
						{
							// A recursive location matches by path prefix; a flat one needs the
							// file's own folder, or the file itself, to equal the location. With
							// flat location C:\Docs, C:\Docs\a.txt is kept and C:\Docs\Sub\a.txt
							// is not; bValidate is false at the end of every pass that does not
							// break.
							for(int iLocation = 0 ; iLocation < CurrentLocations.Length ; iLocation++)
							{
								Location objLocation = CurrentLocations[iLocation];
								if(objLocation.IncludeSubDirectories)
								{
									//file path does not start then w1 => undertake removal of file, else validatiomn.
									if(!objNewAF.ClientLocation.StartsWith(MendYourWays(objLocation.Path)))
									{
										bValidate = false;
										continue;
									}
									else
									{
										bValidate = true;
										break;
									}
								}
								else
								{
									//file path is d1 => wach for the exact object in it.
									if(MendYourWays(Path.GetDirectoryName(objNewAF.ClientLocation)) == MendYourWays(objLocation.Path)
								||
									MendYourWays(objNewAF.ClientLocation) == MendYourWays(objLocation.Path))
									{
										bValidate = true;
										break;
									}
								}
								bValidate = false;
							}
						}
						
						//if the file extension is not to be watched or the file is not in a watched location then remove.
						if(!bShouldWatch || !bValidate)
						{
							// Removal goes through the recycle-adding delete; the parking file is
							// updated only when exactly one row went and the file is also gone
							// from disk.
							int iDataOperation = 0;
							try
							{
								iDataOperation = DeleteArchivalFile(objAF, true);

							}
							catch{}
						
							if(iDataOperation == 1)
							{
								if(!File.Exists(objAF.ClientLocation))
								{
									try
									{
										objParkingMgr.UpdateParkingFile(objAF);
									}
									catch{}
								}
							}
							continue;
						}
						else
						{
							// Tag and watch location are set again for kept files, but the row is
							// written only when Invalidate reported a change, and each such update
							// reads the totals again.
							SetTag(objNewAF);
							SetWatchLocation(objNewAF);
							objNewAF = SetApproxDateTime(objNewAF);	
							if(bShouldUpdate)
							{
								UpdateArchivalFile(objNewAF);
							}
						}
					}
				}

				// Rows whose Invalidate threw are deleted without a recycle row, and the parking
				// file is updated when the delete removed exactly one row.
				if(objAFsToRemove.Count!=0)
				{
					foreach(ArchivalFile objAF  in objAFsToRemove)
					{
						int iDataOperation = 0;
						try
						{
							iDataOperation = DeleteArchivalFile(objAF, false);

						}
						catch{}
						
						if(iDataOperation == 1)
						{
							try
							{
								objParkingMgr.UpdateParkingFile(objAF);
							}
							catch{}
						}
					}
				}
			}
			objParkingMgr = null;
		}

		private void _objActiveArchiveFiles_OnAdd(object sender, ArchiveFileEventArgs e)
		{
		}

		private void _objActiveArchiveFiles_OnDelete(object sender, ArchiveFileEventArgs e)
		{
		}
		private void _objActiveArchiveFiles_OnUpdate(object sender, ArchiveFilesUpdateEventArgs e)
		{
		}
		private void _objActiveArchiveFiles_OnClear(object sender)
		{
		}
		private void _objActiveArchiveFiles_OnSizeChange(object sender, long TotalSize, long ArbusedSize, long UnarbussedData, long ModifiedData)
		{
		}
		private void _objRecycleArchiveFiles_OnAdd(object sender, ArchiveFileEventArgs e)
		{
		}
		private void _objRecycleArchiveFiles_OnDelete(object sender, ArchiveFileEventArgs e)
		{
		}
		private void _objRecycleArchiveFiles_OnUpdate(object sender, ArchiveFilesUpdateEventArgs e)
		{
		}
		private void _objRecycleArchiveFiles_OnClear(object sender)
		{
		}
		private void _objRecycleArchiveFiles_OnSizeChange(object sender, long TotalSize, long ArbussedSize)
		{
		}

		/// <summary>
		/// Passes the files on as a bulk add event only when someone is subscribed.
		/// </summary>
		private void _objActiveArchiveFiles_OnBulkAdd(object sender, ArchiveFilesEventArgs e)
		{
			if(OnBulkAddArchiveFile==null)
				return;
			FireOnBulkAddArchiveFile(this, new ArchivalListBulkEventArgs(e.ArchivalFiles));
		}
		private void _objRecycleArchiveFiles_OnBulkAdd(object sender, ArchiveFilesEventArgs e)
		{
			
		}
		/// <summary>
		/// Sends the bulk delete event when it has subscribers and _IsPermanentDeletion is true; in
		/// every other case the permanent delete event is raised.
		/// </summary>
		private void _objActiveArchiveFiles_OnBulkDelete(object sender, ArchiveFilesEventArgs e)
		{
			if(OnBulkDeleteArchiveFile != null && _IsPermanentDeletion)
			{
				FireOnBulkDeleteArchiveFile(this, new ArchivalListBulkEventArgs(e.ArchivalFiles));
				return;
			}
			FireOnPermanentDeleteArchiveFile(this, new ArchivalListBulkEventArgs(e.ArchivalFiles));
		}
		private void _objActiveArchiveFiles_OnBulkUpdate(ArchivalFiles objOldAfs, ArchivalFiles objNewAfs)
		{
			if(OnBulkUpdateArchiveFile==null)
				return;
			FireOnBulkUpdateArchiveFile(objOldAfs,objNewAfs);
		}
		private void FireOnAddArchiveFile(object sender, ArchivalListEventArgs e)
		{
			ProcessDelegate(OnAddArchiveFile,new object[] {sender,e});
		}
		private void FireOnBulkAddArchiveFile(object sender, ArchivalListBulkEventArgs e)
		{
			ProcessDelegate(OnBulkAddArchiveFile,new object[] {sender,e});
		}
		private void FireOnDeleteArchiveFile(object sender, ArchivalListEventArgs e)
		{
			ProcessDelegate(OnDeleteArchiveFile,new object[] {sender,e});
		}
		private void FireOnPermanentDeleteArchiveFile(object sender, ArchivalListBulkEventArgs e)
		{
			ProcessDelegate(OnBulkPermanentDeleteArchiveFile, new object[] {sender,e});
		}
		private void FireOnBulkDeleteArchiveFile(object sender, ArchivalListBulkEventArgs e)
		{
			ProcessDelegate(OnBulkDeleteArchiveFile,new object[] {sender,e});
		}
		private void FireOnUpdateArchiveFile(object sender, ArchivalListEventArgs e)
		{
			ProcessDelegate(OnUpdateArchiveFile,new object[] {sender,e});
		}
		private void FireOnBulkUpdateArchiveFile(ArchivalFiles objOldAFs, ArchivalFiles objNewAFs)
		{
			ProcessDelegate(OnBulkUpdateArchiveFile, new object[]{objOldAFs,objNewAFs});
		}
		private void FireOnClear(object sender)
		{
			ProcessDelegate(OnClear,new object[] {sender});
		}

		private void FireOnLastArbussedTimeChange(object sender, DateTime dtLastArbussedTime)
		{
			ProcessDelegate(OnLastArbussedTimeChange,new object[] {sender, dtLastArbussedTime});
		}
		/// <summary>
		/// Copies the delegate to a local before reading its invocation list, and calls each
		/// handler on its own so that one failing handler does not stop the rest.
		/// </summary>
		private void ProcessDelegate(Delegate del, params object[] args)
		{
			 Delegate tempDel = del;
			if (tempDel == null)
				return ;

			// GetInvocationList gives one entry per subscribed handler, in subscription order.
			Delegate[] list = tempDel.GetInvocationList();

			foreach (Delegate d in list)
			{
				InvokeDelegate(d, args);
			}
		}

		/// <summary>
		/// A handler whose target implements ISynchronizeInvoke and needs it, such as a form or
		/// control, is run through Invoke on that object's thread and waited for; every other
		/// handler runs on the calling thread.
		/// </summary>
		private void InvokeDelegate(Delegate del, object[] args)
		{
			try
			{
				// Static handlers have a null Target, so the cast gives null and they run
				// directly.
				ISynchronizeInvoke synchronize = del.Target as ISynchronizeInvoke;

				if (synchronize != null)
				{
					if (synchronize.InvokeRequired)
					{
						try
						{
							synchronize.Invoke(del, args);
						}
						catch (Exception e)
						{
							ExceptionPublisher.Publish(e);
						}
					}
					else
					{
						del.DynamicInvoke(args);
					}
				}
				else
				{
					del.DynamicInvoke(args);
				}
			}
			catch(Exception e)
			{
				ExceptionPublisher.Publish(e);
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Rolls back any open transaction, closes the database and resets DBManager's shared
		/// state; with _objALM cleared, the next CreateArchivalListManager call opens a new
		/// instance, while static event subscriptions stay in place.
		/// </summary>
		public void Dispose()
		{
			if(_DBMgr != null)
			{
				_DBMgr.RollBackTransaction();
				_DBMgr.Close();
				_DBMgr  = null;
			}
			DBManager.ResetDbManager();
			_objALM = null;
		}

		#endregion
	}
}
