/*
 * Drives a queue of LornenoFile objects through either normal or differential arbussing, one file
 * at a time, and re-raises the progress of both sub-managers as its own static events. A
 * LornenoNow overload filters and queues files, then starts only the first. Every later file is
 * started from ContinueArbussing, which the end, error and cancel handlers of
 * NormalArbussingManager and the end and error handlers of DiffArbussingManager call when their
 * file finishes. The constructor can load a reference pool sized as a percentage of the list
 * manager's total data. Files already arbussed whose ID is in that pool and whose extension is not
 * excluded go differential; the rest go normal. After each file its pool entry is written from the
 * compressed copy, which is then deleted, and files flagged for retry are rerun as new rounds
 * while the retry list allows.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using Lorneno.Common;
using Lorneno.Utility.Compression;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// One instance runs one queue at a time. The queue, index and counters below are shared by
	/// every handler, so a new LornenoNow call while a queue is running replaces them.
	/// </summary>
	public class ArbussingManager : WebCallManager, IDisposable
	{
		#region Private Variables

		/// <summary>
		/// Created on the first normal file and reused afterwards; it stays null until then, which
		/// is why the state setter checks it.
		/// </summary>
		private NormalArbussingManager _objNormalArbussingMgr = null;
		/// <summary>
		/// Created in Initialize and handed to DiffArbussingManager, so differential arbussing and
		/// the pool updates here work on the same pool contents.
		/// </summary>
		private ReferencePoolManager _objReferencePoolManager;
		
		/// <summary>
		/// Created lazily on the first differential file.
		/// </summary>
		private DiffArbussingManager _objDiffArbussingMgr;
		private ConfigurationManager _objConfigMgr;
		/// <summary>
		/// Supplies the files to queue and the total data used to size the pool, and resolves file
		/// IDs back to files for retry rounds.
		/// </summary>
		private LornenoListManager objALM;

		/// <summary>
		/// Number of files queued for the current round; ContinueArbussing stops advancing when the
		/// index reaches it.
		/// </summary>
		private int _ArbussableFileCount;
		/// <summary>
		/// Zero-based index into _ToBeArbussedFiles of the file in progress; the error handlers use
		/// it to find the failing file.
		/// </summary>
		private int _CurrentLornenoCount;
		/// <summary>
		/// Queued count of the latest round, returned by GetTotalFiles; a retry round overwrites it
		/// rather than adding to it.
		/// </summary>
		private int _TotalFilesToLorneno = 0;
		/// <summary>
		/// Counts files finished through either end handler across all rounds; nothing in this
		/// class resets it.
		/// </summary>
		private int _TotalFilesArbussed = 0;

		private ArrayList _ToBeArbussedFiles;
		private ArbussingState _ArbussingState;
		/// <summary>
		/// Byte totals behind GetTotalData and GetArbussedData; _ArbussedData grows in both end
		/// handlers.
		/// </summary>
		private long _TotalData;
		private long _ArbussedData;
		/// <summary>
		/// These are public stacks, so errors and warnings come back newest first on Pop; GetErrors
		/// and GetWarnings return these same instances.
		/// </summary>
		public Stack _ArbussingErrors;
		public Stack _ArbussingWarnings;
		/// <summary>
		/// Collects IDs of files whose error event asked for a retry; ContinueArbussing turns them
		/// into a new round.
		/// </summary>
		private RetryList _objRetryList = null;
		/// <summary>
		/// Set once a retry round has started; only then is _LornenoRequestException reported at
		/// the end of the run.
		/// </summary>
		private bool _HasRetried = false;
		/// <summary>
		/// Callback asked whether to cancel when the state is Stopped; bHasConfirmedCancel records
		/// a confirmed cancel so the callback is not asked again.
		/// </summary>
		private ArbussingMgrUserInputHandler dlgShouldCancelArbussing;
		private bool bHasConfirmedCancel;
		private Exception _LornenoRequestException = null;

		ArbussingReferencePool objArbussingReferencePool = null;
		/// <summary>
		/// True only after the pool was created and loaded without a ReferencePoolException; it
		/// gates every differential path and every pool write.
		/// </summary>
		private bool bIsReferencePoolPresent = false;
		private ArbussingHelper _objArbussingHelper = null;

		/// <summary>
		/// Both start true and are cleared by the insert and update error events. Nothing here sets
		/// them back, so after one failure the success messages stay off for later files.
		/// </summary>
		private bool bInserted = true;
		private bool bUpdated = true;
		/// <summary>
		/// Limits the up-sell alert to one raise per instance.
		/// </summary>
		private bool bShowUpSellAlert = false;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets and sets the current Arbussing State of the ArbussingMgr.
		/// </summary>
		public ArbussingState ArbussingOperationState
		{
			get 
			{ 
				// Locks on this instance so a state read cannot interleave with the setter pushing
				// a new value to the sub-managers.
				lock(this)
				{
					return _ArbussingState;
				}
			}

			set
			{
				lock(this)
				{
					_ArbussingState = value;
					// Only sub-managers that already exist receive the new state; one created
					// afterwards is not given this value here.
					if (_objNormalArbussingMgr != null) 
					{
						_objNormalArbussingMgr.ArbussingOperationState = value;
					}
					if (_objDiffArbussingMgr != null) 
					{
						_objDiffArbussingMgr.ArbussingOperationState = value;
					}
				}
			}
		}

		#endregion

		#region Public Events

		/// <summary>
		/// All events are static: a subscriber hears every ArbussingManager instance, not one in
		/// particular.
		/// </summary>
		public static event UpSellAlertHandler OnShowUpSellAlert;

		public static event StaticEventHandler OnBeginArbussing;
		public static event LornenoHandler OnBeginLorneno;
		public static event LornenoHandler OnLornenoProgress;
		public static event LornenoHandler OnEndLorneno;

		public static event StaticEventHandler OnCompleteArbussing;
	
		public static event StaticEventHandler OnSpaceExcceded;
		public static event StaticEventHandler OnCancelArbussing;
		
		public static event StaticEventHandler OnStop;

		public static event DiffArbussingProgress OnBeginLornenoRecipe;
		public static event DiffArbussingProgress OnLornenoProgressRecipe;
		public static event DiffArbussingProgress OnEndLornenoRecipe;

		public static event StaticEventHandler onNoArbussableFiles;

		#endregion

		#region Constructors

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ArbussingManager()
			: base()
		{
			Initialize();
		}

		#endregion

		#region Private Methods

		private void Initialize()
		{
			// The list manager must exist before the differential branch below, which reads its
			// total data.
			objALM = LornenoListManager.CreateLornenoListManager();
			AttachReferencePoolManagerEvents();
			AttachNormalArbussingEvents();
			AttachDiffArbussingEvents();
			this._ToBeArbussedFiles = new ArrayList();
			this._objRetryList = new RetryList();
			this._ArbussingErrors = new Stack();
			this._ArbussingWarnings = new Stack();

			//get a reference to the config manager
			_objConfigMgr = ConfigurationManager.CreateConfiguration();
			
			//first let us get the reference pool manager going
             
			_objReferencePoolManager = new ReferencePoolManager();
			_objArbussingHelper = ArbussingHelper.Create();

			bool bDiffEnabled = true;
			// DifferentialLorneno defaults to enabled; a value bool.Parse cannot read throws out
			// of the constructor.
			if(System.Configuration.ConfigurationSettings.AppSettings["DifferentialLorneno"] != null)
				bDiffEnabled = bool.Parse(System.Configuration.ConfigurationSettings.AppSettings["DifferentialLorneno"].ToString());

			if(bDiffEnabled)
			{
				long lngTotalCurrentArbusables = 0;
				lngTotalCurrentArbusables = objALM.GetTotalData();
				int ReferencePoolSize = _objConfigMgr.GetReferencePoolConfiguration().Size;
					
				// The pool limit is a percentage of all data the list manager holds. A configured
				// size of 10 with 5,000,000 bytes gives 10 * 5,000,000 / 100 = 500,000 bytes; the
				// int size is widened to long before multiplying.
				long lngmaxRefPoolSize = ((ReferencePoolSize * lngTotalCurrentArbusables) / 100);
				string refpoolpath = Lorneno.Common.Helper.GetReferencePoolDefaultPath();

				bool bErrorOcc = false;
				try
				{
					if(objArbussingReferencePool == null)
					{
						objArbussingReferencePool = ArbussingReferencePool.CreateArbussingReferencePool(refpoolpath, lngmaxRefPoolSize);
						objArbussingReferencePool.Load();
					}
					else
						bErrorOcc = true;
				
					bIsReferencePoolPresent = true;
				}
				catch(ReferencePoolException rpe)
				{
					// A failed creation or load leaves bIsReferencePoolPresent false, so every
					// file is later arbussed normally and no pool entries are written.
					FireOnError(rpe);
					Console.WriteLine("REFERENCEPOOL COULD NOT BE CREATED.");
				}

				if(!bErrorOcc && bIsReferencePoolPresent)
				{
				
					// Registers the loaded pool with the manager that LornenoNow and the end
					// handlers query for file IDs.
					_objReferencePoolManager.CreateReferencePool(objArbussingReferencePool);
		
					// A pool with no stored ranking gets rank weights from configuration;
					// otherwise its stored ranking is used as it is.
					if(objArbussingReferencePool.RankingInfo.Count == 0)
					{
						SizeRank objSR = new SizeRank();
						LastWriteRank objLWR = new LastWriteRank();
						string strUUID = objArbussingReferencePool.RankDetailsID;

						ConfigRankDetail[] arrRankDetails	= _objConfigMgr.GetRankDetailsConfiguration();
						// Only entries named exactly SizeRank or LastWriteRank are used and others
						// are ignored. A rank missing from configuration is still added with the
						// values it was constructed with, and both ranks share the pool's
						// RankDetailsID.
						foreach(ConfigRankDetail objRankDetail in arrRankDetails)
						{
							if(objRankDetail.Name == "SizeRank")
							{
								objSR.Weight = objRankDetail.Weight;
								objSR.RankDetailsID = strUUID;
							}
							else if(objRankDetail.Name == "LastWriteRank")
							{
								objLWR.Weight = objRankDetail.Weight;
								objLWR.RankDetailsID = strUUID;
							}
						}

						// Keys are the type names, the same keys the insert and update helpers use
						// to find each rank on an item.
						RankDetails objRankDetails = new RankDetails();
						objRankDetails.Add(typeof(SizeRank).Name,objSR);
						objRankDetails.Add(typeof(LastWriteRank).Name,objLWR);
		
						try
						{
							// A failure to store the details in the pool is ignored; the manager
							// below still receives them for this session.
							objArbussingReferencePool.AddRankDetails(objRankDetails);
						}
						catch(ReferencePoolException){}
						_objReferencePoolManager.SetReferencePoolInfo(typeof(ArbussingReferencePool),objRankDetails);
					}
					else
					{
						_objReferencePoolManager.SetReferencePoolInfo(typeof(ArbussingReferencePool),objArbussingReferencePool.RankingInfo);
					}
				}
			}
		}

		/// <summary>
		/// Arbusses the LornenoFiles.
		/// </summary>
		/// <param name="arrLornenoFile">The LornenoFiles to be arbussed.</param>
		public void LornenoNow(LornenoFile [] arrLornenoFile)
		{
			// Reset and filtering happen first. Only the first queued file is started here, and
			// the rest follow through ContinueArbussing as each one finishes.
			SetArbussabelFiles(arrLornenoFile);

			if (_ArbussableFileCount != 0)
			{
				LornenoFile objNextLornenoFile = (LornenoFile)_ToBeArbussedFiles[0];
				LornenoNow(objNextLornenoFile);
			}
			else
			{
				if(onNoArbussableFiles != null)
					FireOnNoArbussableFiles();
				// With nothing queued, completion is raised at once and the state is left
				// unchanged, unlike the end of a round in ContinueArbussing.
				FireOnCompleteArbussing();
			}
		}

		/// <summary>
		/// Queues every file the list manager holds, and stores the cancel callback consulted when
		/// the state becomes Stopped.
		/// </summary>
		public void LornenoNow(ArbussingMgrUserInputHandler ShouldCancelArbussing)
		{
			dlgShouldCancelArbussing = ShouldCancelArbussing;
			SetArbussabelFiles();

			// _CurrentLornenoCount is zero right after SetArbussabelFiles, so this starts whenever
			// at least one file was queued.
			if (_ArbussableFileCount != 0  && _CurrentLornenoCount != _ToBeArbussedFiles.Count)
			{
				LornenoFile objNextLornenoFile = (LornenoFile)_ToBeArbussedFiles[0];
				LornenoNow(objNextLornenoFile);
			}
			else
			{
				if(onNoArbussableFiles != null)
					FireOnNoArbussableFiles();
				FireOnCompleteArbussing();
			}
		}

		/// <summary>
		/// Same as the array overload, but takes the files from a LornenoFilesEx and also stores
		/// the cancel callback.
		/// </summary>
		public void LornenoNow(LornenoFilesEx objAFEx, ArbussingMgrUserInputHandler ShouldCancelArbussing)
		{
			dlgShouldCancelArbussing = ShouldCancelArbussing;
			LornenoFile [] arrLornenoFile = new LornenoFile[objAFEx.Count]; 
			objAFEx.CopyTo(arrLornenoFile, 0);
			SetArbussabelFiles(arrLornenoFile);

			if (_ArbussableFileCount != 0)
			{
				LornenoFile objNextLornenoFile = (LornenoFile)_ToBeArbussedFiles[0];
				LornenoNow(objNextLornenoFile);
			}
			else
			{
				if(onNoArbussableFiles != null)
					FireOnNoArbussableFiles();
				FireOnCompleteArbussing();
			}
		}

		/// <summary>
		/// Starts arbussing the LornenoFile provided.
		/// </summary>
		/// <param name="objLornenoFile">The LornenoFile to be arbussed.</param>
		private void LornenoNow(LornenoFile objLornenoFile)
		{
			//check if the file has EVER been arbussed.
			if(!CheckIfEverArbussed(objLornenoFile))
			{
				// A file whose LastArbussed is still the default DateTime is always sent to normal
				// arbussing, whatever the pool holds.
				PerformNormalArbussing(objLornenoFile);
				return;
			}

			// Differential needs all three conditions: a loaded pool, a pool entry for this file
			// ID, and an extension not in the excluded filters.
			if(bIsReferencePoolPresent && IsPresentInReferencePool(objLornenoFile.LornenoFileID) && IsInAllowedDiffFilters(objLornenoFile))
			{
				PerformDiffArbussing(objLornenoFile);
			}
			else
			{
				PerformNormalArbussing(objLornenoFile);
			}
		}

		private void PerformNormalArbussing(LornenoFile objLornenoFile)
		{
			// Created once and reused for every later normal file, including retry rounds and
			// recipe-error fallbacks.
			if (_objNormalArbussingMgr == null)
			{
				_objNormalArbussingMgr = new NormalArbussingManager();
			}
			_objNormalArbussingMgr.LornenoNow(objLornenoFile);
			
		}

		private void PerformDiffArbussing(LornenoFile objLornenoFile)
		{
			if (_objDiffArbussingMgr == null)
			{
				// Receives the shared reference pool manager, so it diffs against the same pool
				// this class inserts into and updates.
				_objDiffArbussingMgr = new DiffArbussingManager( _objReferencePoolManager);
			}
			_objDiffArbussingMgr.LornenoNow(objLornenoFile);
		}

		/// <summary>
		/// These getters return the live stacks and counters, so the values change as the run
		/// continues.
		/// </summary>
		public Stack GetErrors()
		{
			return _ArbussingErrors;
		}

		public Stack GetWarnings()
		{
			return _ArbussingWarnings;
		}

		public long GetTotalData()
		{
			return _TotalData;
		}

		public long GetArbussedData()
		{
			return _ArbussedData;
		}

		public int GetTotalFiles()
		{
			return _TotalFilesToLorneno;
		}

		public int GetArbussedFiles()
		{
			return _TotalFilesArbussed;
		}

		/// <summary>
		/// Calls a delegate expected to return bool. It marshals to the target's thread when the
		/// target is an ISynchronizeInvoke that requires it, and any exception is traced, published
		/// and treated as false.
		/// </summary>
		private static bool InvokeReturnDelegate(Delegate objDelegate, params object[] args)
		{
			bool bRetVal = false;
			object objRetVal = null;
			
			ISynchronizeInvoke objSync = objDelegate.Target as ISynchronizeInvoke;
			try
			{
				if (objSync == null)
				{
					objRetVal = objDelegate.DynamicInvoke(args);
				}
				else
				{
					if (objSync.InvokeRequired)
					{
						objRetVal = objSync.Invoke(objDelegate, args);
					}
					else
					{
						objRetVal = objDelegate.DynamicInvoke(args);
					}
				}
			}
			catch (TargetInvocationException exTIE)
			{
				System.Diagnostics.Trace.WriteLine(exTIE.ToString());
				Lorneno.Common.ExceptionPublisher.Publish(exTIE);
				return false;
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
				Lorneno.Common.ExceptionPublisher.Publish(ex);
				return false;
			}

			// A null result, as from a delegate with no return value, counts as false, so such a
			// callback never confirms a cancel.
			if (objRetVal != null)
			{
				bRetVal = (bool)objRetVal;
			} 
			else 
			{
				bRetVal = false;
			}
			
			return bRetVal;
		}
		
		/// <summary>
		/// Only the Stopped state can end the run. With a callback and no earlier confirmation, the
		/// callback decides: true cancels and is remembered, false sets the state back to Started
		/// and continues. Without a callback, or after a confirmed cancel, Stopped always ends the
		/// run.
		/// </summary>
		private bool ShouldContinueArbussing()
		{
			bool bRetVal = true;

			if (ArbussingOperationState == ArbussingState.Stopped)
			{
				if (dlgShouldCancelArbussing != null && !bHasConfirmedCancel)
				{
					bRetVal = !InvokeReturnDelegate(dlgShouldCancelArbussing, this, EventArgs.Empty);
					if (bRetVal)
					{
						ArbussingOperationState = ArbussingState.Started;
					}
					else
					{
						bHasConfirmedCancel = true;
					}
				}
				else
				{
					bRetVal = false;
				}
			}

			return bRetVal;
		}
		
		/// <summary>
		/// Called once per finished file. With three queued files, finishing index 2 raises the
		/// count to 3, which is not below 3, so the round ends and either a retry round or
		/// completion follows.
		/// </summary>
		private void ContinueArbussing()
		{
			if (ShouldContinueArbussing())
			{
				_CurrentLornenoCount++;
				if (_CurrentLornenoCount < _ArbussableFileCount)
				{
					LornenoNow((LornenoFile)_ToBeArbussedFiles[_CurrentLornenoCount]);
				}
				else
				{
					_ToBeArbussedFiles.Clear();
					// A retry round rebuilds the queue from the list manager by file ID and
					// restarts through LornenoNow, which calls Reset, so counters restart at zero
					// while _TotalData keeps accumulating.
					if(_objRetryList.Count() != 0 && _objRetryList.CanRetry())
					{
						_HasRetried = true;
						_objRetryList.AddTry();

						// Files are looked up again by ID, so a retry round uses the list
						// manager's current copy of each file and filters it again through
						// ValidateLornenoFiles and NeedArbussing.
						ArrayList arrFileIDS = _objRetryList.GetRetryList();
						LornenoFile[] arrLornenoFileList = new LornenoFile[arrFileIDS.Count];

						for(int i = 0; i < arrFileIDS.Count; i++)
						{
							string strFileID = (string)arrFileIDS[i];
							LornenoFile objAF = objALM.GetLornenoFile(strFileID);
							arrLornenoFileList[i] = objAF;
						}
						LornenoNow(arrLornenoFileList);
					}
					else
					{
						// The stored request exception is reported only when the run ends after at
						// least one retry round.
						if(_HasRetried && _LornenoRequestException != null)
						{
							FireOnError(_LornenoRequestException);
						}
						// The state is set before the event is raised, so completion handlers
						// already see Completed.
						ArbussingOperationState = ArbussingState.Completed;
						if (OnCompleteArbussing != null)
						{
							FireOnCompleteArbussing();
						}
					}
				}
			}
			else
			{
				// When ShouldContinueArbussing declines to resume, cancel is raised and the queue
				// stays at the current index.
				if (OnCancelArbussing != null)
				{
					FireOnCancelArbussing();
				}
			}
		}

		/// <summary>
		/// Checks whether the new, modified, dirty or failed file needs arbussing.
		/// </summary>
		/// <param name="objAF">The LornenoFile to be tested.</param>
		/// <returns>True if arbussing is needed.False if not.</returns>
		private bool NeedArbussing(LornenoFile objAF)
		{
			// Any other file state keeps the file out of the queue.
			return (objAF.FileState == LornenoFileState.UnArbussed || objAF.FileState == LornenoFileState.Modified
				|| objAF.FileState == LornenoFileState.IsDirty || objAF.FileState == LornenoFileState.Failed);
		}

		/// <summary>
		/// Checks whether the file is allowed for differential arbussing.
		/// </summary>
		/// <param name="objAF">The LornenoFile to be tested.</param>
		/// <returns>True if file is allowed.False if not.</returns>
		private bool IsInAllowedDiffFilters(LornenoFile objAF)
		{
			// Compares the bare extension with each trimmed filter name using exact,
			// case-sensitive equality: "notes.TXT" gives "TXT", which does not match a filter
			// "txt". A name without an extension gives an empty string.
			string strExtn = Path.GetExtension(objAF.Name);
			strExtn = (strExtn.TrimStart('.'));
			ConfigReferencePoolExcludedFilter [] arrConfigReferencePoolExcludedFilters = _objConfigMgr.GetReferencePoolExcludedFilters();
			foreach(ConfigReferencePoolExcludedFilter objConfigReferencePoolExcludedFilter in arrConfigReferencePoolExcludedFilters)
			{
				if(objConfigReferencePoolExcludedFilter.FilterName.Trim() == strExtn) return false;
			}
			return true;
		}
		
		private bool ValidateLornenoFiles(LornenoFile objAF)
		{
			// Requires a non-empty client location; the ID is compared only with the empty string.
			return objAF.ClientLocation != null 
				&& objAF.ClientLocation != "" 
				&& objAF.LornenoFileID != "";
		}

		/// <summary>
		/// Gets the LornenoFiles from the list manager and queues only those which
		/// satisfy ValidateLornenoFiles(objLornenoFile) and NeedArbussing(objLornenoFile).
		/// </summary>
		private void SetArbussabelFiles()
		{
			LornenoFilesEx objAFEx = objALM.GetLornenoFiles();
			
			LornenoFile[] arrAF = new LornenoFile[objAFEx.Count];
			
			// Copies under the collection's SyncRoot so the array is a consistent snapshot, then
			// clears the returned collection and works only on the array.
			lock(objAFEx.SyncRoot)
			{
				objAFEx.CopyTo(arrAF, 0);
			}

			objAFEx.Clear();
			objAFEx = null;
			SetArbussabelFiles(arrAF);
		}

		/// <summary>
		/// Takes an array of LornenoFile objects and queues only those which
		/// satisfy ValidateLornenoFiles(objLornenoFile) and NeedArbussing(objLornenoFile).
		/// </summary>
		private void SetArbussabelFiles(LornenoFile[] arrAF)
		{
			// Reset drops the previous queue and index first, so calling this during a run
			// replaces that run's queue.
			Reset();

			for ( int iCount=0 ; iCount < arrAF.Length; iCount++ )
			{
				LornenoFile objLornenoFile = arrAF[iCount];
				if (ValidateLornenoFiles(objLornenoFile) && NeedArbussing(objLornenoFile))
				{
						// Every queued file is stamped with the configured member and device IDs
						// before any sub-manager sees it.
						objLornenoFile.MemberID = _objConfigMgr.GetMemberShipConfiguration().MemberID;
						objLornenoFile.Reserved1 = _objConfigMgr.GetDeviceConfiguration().DeviceID;
						_ToBeArbussedFiles.Add(objLornenoFile);
						// For example, of five files where one has an empty client location and
						// one is in a state NeedArbussing rejects, three are queued and their
						// sizes are added here.
						_TotalData += objLornenoFile.Size;
				}
			}
			
			// Both counts are equal here. GetTotalFiles reports the first, and ContinueArbussing
			// uses the second as its loop bound.
			_TotalFilesToLorneno = _ToBeArbussedFiles.Count;
			_ArbussableFileCount = _ToBeArbussedFiles.Count;
			arrAF = null;
		}

		/// <summary>
		/// Resets everything for a fresh normal/diff arbussing.
		/// </summary>
		private void Reset()
		{
			// Only the index, bound and queue are reset; byte totals, the finished-file count,
			// errors, warnings and retry state carry over.
			_CurrentLornenoCount = 0;
			_ArbussableFileCount = 0;
			_ToBeArbussedFiles = new ArrayList() ;
		}

		/// <summary>
		/// Checks whether a file has ever been arbussed.if yes perform diff arbussing.else normal arbussing.
		/// </summary>
		/// <param name="objLornenoFile">LornenoFile obj.</param>
		/// <returns>True if file has ever been arbussed to LornenoMgr.</returns>
		private bool CheckIfEverArbussed(LornenoFile objLornenoFile)
		{
			// new DateTime() equals DateTime.MinValue, the value LastArbussed holds when it was
			// never set.
			return !(objLornenoFile.LastArbussed == new DateTime());
		}

				
		/// <summary>
		/// Checks whether a backup item is/has been already in the pool.
		/// </summary>
		/// <param name="sLornenoFileID">The id of the LornenoFile.</param>
		/// <returns>True if present,false if not.</returns>
		private bool IsPresentInReferencePool(string sLornenoFileID)
		{
			ArgumentValidation.CheckForEmptyString(sLornenoFileID, "LornenoFileID");

			bool bIsPresent = false;
			// Without a pool manager the file counts as absent, so it goes normal.
			if (_objReferencePoolManager != null)
			{
				bIsPresent = _objReferencePoolManager.Contains(sLornenoFileID);
			}
			return bIsPresent;
		}

		/// <summary>
		/// Applies the same checks as ValidateLornenoFiles after an argument check on the file
		/// itself.
		/// </summary>
		private bool IsValidFile(LornenoFile objLornenoFile)
		{
			ArgumentValidation.CheckForNullReference(objLornenoFile, "LornenoFile");

			return objLornenoFile.LornenoFileID != ""
				&& objLornenoFile.ClientLocation != ""
				&& objLornenoFile.ClientLocation != null;
		}

		#endregion

		#region Event Attach/ Detach methods

		/// <summary>
		/// These are static events, so this instance receives events from every
		/// NormalArbussingManager, including ones created by other ArbussingManager instances,
		/// until Dispose removes them.
		/// </summary>
		private void AttachNormalArbussingEvents()
		{
			NormalArbussingManager.OnBeginLorneno += new LornenoHandler(NormalArbussingManager_OnBeginLorneno);
			NormalArbussingManager.OnLornenoProgress += new LornenoHandler(NormalArbussingManager_OnLornenoProgress);
			NormalArbussingManager.OnEndLorneno += new LornenoHandler(NormalArbussingManager_OnEndLorneno);
			NormalArbussingManager.OnSpaceExcceded += new LornenoHandler(NormalArbussingManager_OnSpaceExcceded);
			NormalArbussingManager.OnBeginArbussing += new StaticEventHandler(NormalArbussingManager_OnBeginArbussing);
			NormalArbussingManager.OnCancelArbussing += new StaticEventHandler(NormalArbussingManager_OnCancelArbussing);
			NormalArbussingManager.OnCompleteArbussing += new StaticEventHandler(NormalArbussingManager_OnCompleteArbussing);
			NormalArbussingManager.OnStop += new StaticEventHandler(NormalArbussingManager_OnStop);
			NormalArbussingManager.OnLornenoError += new ArbussingError(NormalArbussingManager_OnLornenoError);
			NormalArbussingManager.OnLornenoWarning += new ArbussingWarning(NormalArbussingManager_OnLornenoWarning);
			NormalArbussingManager.OnShowUpSellAlert +=new UpSellAlertHandler(NormalArbussingManager_OnShowUpSellAlert);
		}

		private void AttachDiffArbussingEvents()
		{
			DiffArbussingManager.OnCancelArbussingRecipe += new StaticEventHandler(DiffArbussingManager_OnCancelArbussingRecipe);
			DiffArbussingManager.OnCompleteArbussingRecipe += new StaticEventHandler(DiffArbussingManager_OnCompleteArbussingRecipe);
			DiffArbussingManager.OnSpaceExccededRecipe += new StaticEventHandler(DiffArbussingManager_OnSpaceExccededRecipe);
			DiffArbussingManager.OnStopArbussingRecipe += new StaticEventHandler(DiffArbussingManager_OnStopArbussingRecipe);
			DiffArbussingManager.OnLornenoError += new ArbussingError(DiffArbussingManager_OnLornenoError);
			DiffArbussingManager.OnLornenoWarning += new ArbussingWarning(DiffArbussingManager_OnLornenoWarning);
			DiffArbussingManager.OnRecipeError += new LornenoHandler(DiffArbussingManager_OnRecipeError);
			DiffArbussingManager.OnBeginArbussingRecipe += new StaticEventHandler(DiffArbussingManager_OnBeginArbussingRecipe);
			DiffArbussingManager.OnBeginLornenoRecipe += new DiffArbussingProgress(DiffArbussingManager_OnBeginLornenoRecipe);
			DiffArbussingManager.OnLornenoProgressRecipe += new DiffArbussingProgress(DiffArbussingManager_OnLornenoProgressRecipe);
			DiffArbussingManager.OnEndLornenoRecipe += new DiffArbussingProgress(DiffArbussingManager_OnEndLornenoRecipe);
			DiffArbussingManager.OnShowUpSellAlert +=new UpSellAlertHandler(DiffArbussingManager_OnShowUpSellAlert);
		}

		private void AttachReferencePoolManagerEvents()
		{
			ReferencePoolManager.OnInsert += new ReferencePoolItemHandler(ReferencePoolManager_OnInsert);
			ReferencePoolManager.OnDelete += new ReferencePoolItemIDHandler(ReferencePoolManager_OnDelete);
			ReferencePoolManager.OnUpdate += new ReferencePoolItemHandler(ReferencePoolManager_OnUpdate);

			ReferencePoolManager.OnItemInsertError += new ReferencePoolErrorHandler(ReferencePoolManager_OnItemInsertError);
			ReferencePoolManager.OnItemUpdateError += new ReferencePoolErrorHandler(ReferencePoolManager_OnItemUpdateError);
			ReferencePoolManager.OnItemDeleteError += new ReferencePoolErrorHandler(ReferencePoolManager_OnItemDeleteError);	
		}
         
		/// <summary>
		/// Removal works because a new delegate over the same instance method compares equal to the
		/// one that was added.
		/// </summary>
		private void DetachNormalArbussingEvents()
		{
			NormalArbussingManager.OnBeginLorneno -= new LornenoHandler(NormalArbussingManager_OnBeginLorneno);
			NormalArbussingManager.OnLornenoProgress -= new LornenoHandler(NormalArbussingManager_OnLornenoProgress);
			NormalArbussingManager.OnEndLorneno -= new LornenoHandler(NormalArbussingManager_OnEndLorneno);
			NormalArbussingManager.OnSpaceExcceded -= new LornenoHandler(NormalArbussingManager_OnSpaceExcceded);
			NormalArbussingManager.OnBeginArbussing -= new StaticEventHandler(NormalArbussingManager_OnBeginArbussing);
			NormalArbussingManager.OnCancelArbussing -= new StaticEventHandler(NormalArbussingManager_OnCancelArbussing);
			NormalArbussingManager.OnCompleteArbussing -= new StaticEventHandler(NormalArbussingManager_OnCompleteArbussing);
			NormalArbussingManager.OnStop -= new StaticEventHandler(NormalArbussingManager_OnStop);
			NormalArbussingManager.OnLornenoError -= new ArbussingError(NormalArbussingManager_OnLornenoError);
			NormalArbussingManager.OnLornenoWarning -= new ArbussingWarning(NormalArbussingManager_OnLornenoWarning);
			NormalArbussingManager.OnShowUpSellAlert -= new UpSellAlertHandler(NormalArbussingManager_OnShowUpSellAlert);
		}
		private void DetachDiffArbussingEvents()
		{
			DiffArbussingManager.OnCancelArbussingRecipe -= new StaticEventHandler(DiffArbussingManager_OnCancelArbussingRecipe);
			DiffArbussingManager.OnCompleteArbussingRecipe -= new StaticEventHandler(DiffArbussingManager_OnCompleteArbussingRecipe);
			DiffArbussingManager.OnSpaceExccededRecipe -= new StaticEventHandler(DiffArbussingManager_OnSpaceExccededRecipe);
			DiffArbussingManager.OnStopArbussingRecipe -= new StaticEventHandler(DiffArbussingManager_OnStopArbussingRecipe);
			DiffArbussingManager.OnLornenoError -= new ArbussingError(DiffArbussingManager_OnLornenoError);
			DiffArbussingManager.OnLornenoWarning -= new ArbussingWarning(DiffArbussingManager_OnLornenoWarning);
			DiffArbussingManager.OnRecipeError -= new LornenoHandler(DiffArbussingManager_OnRecipeError);
			DiffArbussingManager.OnBeginArbussingRecipe -= new StaticEventHandler(DiffArbussingManager_OnBeginArbussingRecipe);
			DiffArbussingManager.OnBeginLornenoRecipe -= new DiffArbussingProgress(DiffArbussingManager_OnBeginLornenoRecipe);
			DiffArbussingManager.OnLornenoProgressRecipe -= new DiffArbussingProgress(DiffArbussingManager_OnLornenoProgressRecipe);
			DiffArbussingManager.OnEndLornenoRecipe -= new DiffArbussingProgress(DiffArbussingManager_OnEndLornenoRecipe);
			DiffArbussingManager.OnShowUpSellAlert -= new UpSellAlertHandler(DiffArbussingManager_OnShowUpSellAlert);
		}
		private void DetachReferencePoolManagerEvents()
		{
			ReferencePoolManager.OnInsert -= new ReferencePoolItemHandler(ReferencePoolManager_OnInsert);
			ReferencePoolManager.OnDelete -= new ReferencePoolItemIDHandler(ReferencePoolManager_OnDelete);
			ReferencePoolManager.OnUpdate -= new ReferencePoolItemHandler(ReferencePoolManager_OnUpdate);

			ReferencePoolManager.OnItemInsertError -= new ReferencePoolErrorHandler(ReferencePoolManager_OnItemInsertError);
			ReferencePoolManager.OnItemUpdateError -= new ReferencePoolErrorHandler(ReferencePoolManager_OnItemUpdateError);
			ReferencePoolManager.OnItemDeleteError -= new ReferencePoolErrorHandler(ReferencePoolManager_OnItemDeleteError);	
		}

		#endregion

		#region Arbussing Helper Methods

		private LornenoFilesEx GetLornenoFilesCollection(LornenoFile objLornenoFile)
		{
			LornenoFilesEx objLornenoFilesEx = new LornenoFilesEx();
			objLornenoFilesEx.Add(objLornenoFile);
			return objLornenoFilesEx;
		}
		private void FireOnBeginLorneno(LornenoFile objAF)
		{
			ProcessDelegate(OnBeginLorneno, objAF);
		}

		private void FireOnLornenoProgress(LornenoFile objAF)
		{
			ProcessDelegate(OnLornenoProgress, objAF);

		}

		private void FireOnEndLorneno(LornenoFile objAF)
		{
			ProcessDelegate(OnEndLorneno, objAF);
		}

		private void FireOnBeginArbussing()
		{
			ProcessDelegate(OnBeginArbussing, null);
		}

		private void FireOnCompleteArbussing()
		{
			ProcessDelegate(OnCompleteArbussing, null);
		}

		private void FireOnCancelArbussing()
		{
			ProcessDelegate(OnCancelArbussing, null);
		}

		private void FireOnNoArbussableFiles()
		{
			ProcessDelegate(onNoArbussableFiles, null);
		}


		private void FireOnSpaceExcceded()
		{
			ProcessDelegate(OnSpaceExcceded, null);
		}


		private void FireOnStop()
		{
			ProcessDelegate(OnStop, null);
		}

		private void FireOnBeginLornenoRecipe(double totalSize, LornenoFile objAF)
		{
			ProcessDelegate(OnBeginLornenoRecipe, totalSize, objAF);
		}

		private void FireOnLornenoProgressRecipe(double totalSize, LornenoFile objAF)
		{
			ProcessDelegate(OnLornenoProgressRecipe, totalSize, objAF);
		}

		private void FireOnEndLornenoRecipe(double totalSize, LornenoFile objAF)
		{
			ProcessDelegate(OnEndLornenoRecipe, totalSize, objAF);
		}


		/// <summary>
		/// Each subscriber is called separately so each can be marshalled to its own thread.
		/// Exceptions are not caught here, so a throwing subscriber stops the remaining ones and
		/// the exception reaches the caller.
		/// </summary>
		private void ProcessDelegate(Delegate del, params object[] args)
		{
			Delegate objDel = del;
			
			// A null delegate means there are no subscribers, so firing does nothing.
			if (objDel == null)
			{
				return;
			}

			Delegate[] objInvocationList = objDel.GetInvocationList();

			foreach (Delegate objCur in objInvocationList)
			{
				InvokeDelegate(objCur, args);
			}
		}

		private void InvokeDelegate( Delegate del, object[] args )
		{
			// A target that is an ISynchronizeInvoke, such as a form, gets the call on its own
			// thread, and this thread waits for it through Invoke.
			ISynchronizeInvoke sync = del.Target as ISynchronizeInvoke;

			if (sync != null)
			{
				if (!sync.InvokeRequired)
				{
					del.DynamicInvoke(args);
				}
				else
				{
					sync.Invoke(del, args);
				}
			}
			else
			{
				del.DynamicInvoke(args);
			}
		}
		#endregion
		#region Event Handlers
		#region NormalArbussing Event Handlers
		private void NormalArbussingManager_OnBeginLorneno(LornenoFile objAF)
		{				
			FireOnBeginLorneno(objAF);
		}

		private void NormalArbussingManager_OnLornenoProgress(LornenoFile objAF)
		{
			FireOnLornenoProgress(objAF);
		}

		private void NormalArbussingManager_OnEndLorneno(LornenoFile objAF)
		{
			Console.WriteLine(string.Format("FILE [{0}] ARBUSSED NORMALLY", objAF.Name));
			Console.WriteLine(string.Format("FILEID [{0}]", objAF.LornenoFileID));

			// Counted before the pool work, so a file whose pool write fails still counts as
			// arbussed.
			_TotalFilesArbussed++;

			_ArbussedData += objAF.Size;
	
            // Pool entries are written only when a pool loaded and only for extensions that can
            // later be diffed.
            if(bIsReferencePoolPresent && IsInAllowedDiffFilters(objAF))
			{
				if(_objReferencePoolManager.Contains(objAF.LornenoFileID))
				{
					try
					{
						// Both update and insert read the compressed copy's length, so they must
						// run before DeleteFile below.
						UpdateFileInReferencePool(objAF);
						if(bUpdated)
						{
							Console.WriteLine("FILE UPDATED IN REFERENCEPOOL SUCCESSFULLY.");
							Console.WriteLine("--------------------------------------------------------");
						}
					}
					catch(ReferencePoolItemUpdateException rpu)
					{
						FireOnError(rpu);
					}
					catch(ReferencePoolException rpe)
					{
						FireOnError(rpe);
					}
				}
				else
				{
					try
					{
						InsertFileToReferencePool(objAF);
						if(bInserted)
						{
							Console.WriteLine("FILE INSERTED IN REFERENCEPOOL SUCCESSFULLY.");
							Console.WriteLine("--------------------------------------------------------");
						}
					}
					catch(ReferencePoolException rpi)
					{
						FireOnError(rpi);
					}

					catch(Exception e)
					{
						Console.WriteLine(e);
						FireOnError(e);
					}
				}
			}
			// The compressed copy is removed whether or not the pool step succeeded; File.Delete
			// does nothing for a missing file, and DeleteFile swallows other errors.
			DeleteFile(Lorneno.Common.Helper.GetCompressedFilePath(objAF.LornenoFileID));
			// End is raised before advancing, so subscribers see this file finish before the next
			// file is started.
			FireOnEndLorneno(objAF);
			ContinueArbussing();
		}

		/// <summary>
		/// Builds a pool entry from the compressed copy and two ranks. SizeRank points are the
		/// compressed size in bytes, and LastWriteRank points grow as the file's last write gets
		/// closer to now.
		/// </summary>
		private void InsertFileToReferencePool(LornenoFile objAF)
		{
			///insert into the reference pool
			ReferencePoolItem objReferencePoolItem = new ReferencePoolItem(typeof(LornenoFile));
			objReferencePoolItem.ItemID = objAF.LornenoFileID.ToString();
			objReferencePoolItem.ReferencePoolID = objArbussingReferencePool.ReferencePoolID;
			objReferencePoolItem.Size = new FileInfo(Lorneno.Common.Helper.GetCompressedFilePath(objAF.LornenoFileID)).Length;
			objReferencePoolItem.FileLastWriteTime = objAF.Modified;
			objReferencePoolItem.ItemName = objAF.Name;
						
			SizeRank objSr = new SizeRank();
			LastWriteRank objLwr = new LastWriteRank();

			objSr.Points = objReferencePoolItem.Size;
			objSr.RankDetailsID = objReferencePoolItem.RankDetailsID;

			// With now at 1,000 ticks and a write at 900, this gives 1,000 / 100 = 10 points; a
			// write at 500 gives 2, so recent writes score higher. Integer division drops the
			// fraction.
			objLwr.Points = DateTime.Now.Ticks / (DateTime.Now.Ticks - objAF.Modified.Ticks);

			objLwr.RankDetailsID = objReferencePoolItem.RankDetailsID;

			objReferencePoolItem.ItemRankDetails.Add( typeof(SizeRank).Name, objSr);
			objReferencePoolItem.ItemRankDetails.Add( typeof(LastWriteRank).Name, objLwr);
			_objReferencePoolManager.AddReferencePoolItem(objReferencePoolItem);
		}

		/// <summary>
		/// Does nothing when the pool manager has no item for the ID. Otherwise it refreshes the
		/// size and write time and recomputes both ranks as InsertFileToReferencePool does; the
		/// casts expect both ranks under their type-name keys.
		/// </summary>
		private void UpdateFileInReferencePool(LornenoFile objAF)
		{
			ReferencePoolItem objReferencePoolItem = (ReferencePoolItem) _objReferencePoolManager.GetReferencePoolItem(objAF.LornenoFileID);
			
			if(objReferencePoolItem != null)
			{
				objReferencePoolItem.Size = new FileInfo(Lorneno.Common.Helper.GetCompressedFilePath(objAF.LornenoFileID)).Length;
				objReferencePoolItem.FileLastWriteTime = objAF.Modified;

				((SizeRank) objReferencePoolItem.ItemRankDetails[ typeof(SizeRank).Name ]).Points = objReferencePoolItem.Size;
				((LastWriteRank) objReferencePoolItem.ItemRankDetails[ typeof(LastWriteRank).Name ]).Points = DateTime.Now.Ticks / (DateTime.Now.Ticks - objAF.Modified.Ticks );
				_objReferencePoolManager.UpdateReferencePoolItem(objReferencePoolItem);
			}
		}

		/// <summary>
		/// Removal is best effort: any exception is swallowed, so cleanup never interrupts the
		/// queue.
		/// </summary>
		private void DeleteFile(string path)
		{
			try
			{
				File.Delete(path);
			}
			catch{}
		}

		private void NormalArbussingManager_OnBeginArbussing()
		{			
			FireOnBeginArbussing();
		}

		/// <summary>
		/// Advances past the cancelled file before re-raising cancel.
		/// </summary>
		private void NormalArbussingManager_OnCancelArbussing()
		{
			ContinueArbussing();
			FireOnCancelArbussing();
		}

		private void NormalArbussingManager_OnCompleteArbussing()
		{
			FireOnCompleteArbussing();
		}

		private void NormalArbussingManager_onNoArbussableFiles()
		{
			FireOnNoArbussableFiles();
		}

		/// <summary>
		/// Records the event as an error and re-raises it, but does not call ContinueArbussing, so
		/// the queue does not advance from here.
		/// </summary>
		private void NormalArbussingManager_OnSpaceExcceded(LornenoFile objAF)
		{
			string msg = "Space Excceded while arbussing the file." +
				string.Format("File Details:\r\n Name: {0} \r\n Size: {1} \r\n ClientLocation: {2}",objAF.Name, objAF.Size, objAF.ClientLocation);
		
			_ArbussingErrors.Push(new Lorneno.Common.Error(msg, "", new Exception("Space Exceeded while arbussing")));		
			FireOnSpaceExcceded();
		}

		private void NormalArbussingManager_OnStop()
		{
			FireOnStop();
		}

		/// <summary>
		/// A null error is not pushed, but the queue still advances.
		/// </summary>
		private void NormalArbussingManager_OnLornenoError(Error objError, bool bRetry)
		{
			if(objError != null)
			{
				_ArbussingErrors.Push(objError);
			}

			if(bRetry)
			{
				// The failing file is identified by the queue position rather than by the error,
				// so this relies on errors arriving for the file at _CurrentLornenoCount before
				// ContinueArbussing advances it.
				_objRetryList.AddEntry(((LornenoFile) _ToBeArbussedFiles[_CurrentLornenoCount]).LornenoFileID);
			}

			ContinueArbussing();
		}


		private void NormalArbussingManager_OnLornenoWarning(Warning objWarning)
		{
			_ArbussingWarnings.Push(objWarning);
		}
		/// <summary>
		/// Raises the alert at most once per instance, and only if a subscriber exists at that
		/// moment; it is called directly, not marshalled, and returns false to the sender every
		/// time.
		/// </summary>
		private bool NormalArbussingManager_OnShowUpSellAlert(object sender, EventArgs e)
		{
			if(!bShowUpSellAlert)
			{
				if(OnShowUpSellAlert != null)
				{
					OnShowUpSellAlert(this,null);
					bShowUpSellAlert = true;
				}
			}
			return false;
		}

		#endregion NormalArbussing Event Handlers
		#region DiffArbussing Event Handlers
		private void DiffArbussingManager_OnBeginArbussingRecipe()
		{
			FireOnBeginArbussing();
		}

		private void DiffArbussingManager_OnArbussProgressRecipe(LornenoFile objAF)
		{
		}

		/// <summary>
		/// Unlike the normal cancel handler, this does not advance the queue.
		/// </summary>
		private void DiffArbussingManager_OnCancelArbussingRecipe()
		{
			FireOnCancelArbussing();
		}

		private void DiffArbussingManager_OnCompleteArbussingRecipe()
		{
			FireOnCompleteArbussing();
		}

		private void DiffArbussingManager_OnBeginLornenoRecipe(double totalSize, LornenoFile objAF)
		{
			FireOnBeginLornenoRecipe(totalSize, objAF);
		}

		private void DiffArbussingManager_OnLornenoProgressRecipe(double totalSize, LornenoFile objAF)
		{
			FireOnLornenoProgressRecipe(totalSize, objAF);
		}
		private bool DiffArbussingManager_OnShowUpSellAlert(object sender, EventArgs e)
		{
			if(!bShowUpSellAlert)
			{
				if(OnShowUpSellAlert != null)
				{
					OnShowUpSellAlert(this,null);
					bShowUpSellAlert = true;
				}
			}
			return false;
		}

		/// <summary>
		/// Mirrors the normal end handler, but first builds the compressed copy from ClientLocation
		/// with the configured provider, because the pool steps read its length.
		/// </summary>
		private void DiffArbussingManager_OnEndLornenoRecipe(double totalSize, LornenoFile objAF)
		{
			_TotalFilesArbussed++;			
			_ArbussedData += objAF.Size;
			Console.WriteLine(string.Format("FILE [{0}] ARBUSSED DIFFERENTIALLY.", objAF.Name));
			Console.WriteLine(string.Format("FILEID [{0}]", objAF.LornenoFileID));

			if(bIsReferencePoolPresent)
			{
				try
				{
					string strProviderName = _objConfigMgr.GetCompressionProviderConfiguration().ProviderName;
					string dest = Lorneno.Common.Helper.GetCompressedFilePath(objAF.LornenoFileID);
					CompressionAgent objAgent = new CompressionAgent(strProviderName);
					// A compression failure is reported, but the pool steps still run; a failure
					// there on the missing copy is caught below.
					objAgent.CompressFile(objAF.ClientLocation, dest);
				}
				catch(CompressionException ce)
				{
					ExceptionPublisher.Publish(ce);
					FireOnError(ce);
				}
				catch(Exception ex)
				{
					ExceptionPublisher.Publish(ex);
					FireOnError(ex);
				}

				// The extension filter is not checked here, because a file reaches differential
				// arbussing only after passing it.
				if(_objReferencePoolManager.Contains(objAF.LornenoFileID))
				{
					try
					{
						UpdateFileInReferencePool(objAF);
						Console.WriteLine("FILE UPDATED IN REFERENCE POOL SUCCESSFULLY.");
						Console.WriteLine("--------------------------------------------------------");
					}
					catch(ReferencePoolItemUpdateException rpu)
					{
						ExceptionPublisher.Publish(rpu);
						FireOnError(rpu);
					}
					catch(ReferencePoolException rpe)
					{
						ExceptionPublisher.Publish(rpe);
						FireOnError(rpe);
					}
					catch(Exception e)
					{
						ExceptionPublisher.Publish(e);
						FireOnError(e);
					}
				}
				else
				{
					// An insert failure with ReferencePoolException is ignored. Other failures are
					// published but, unlike the update branch, not raised through FireOnError.
					try
					{
						InsertFileToReferencePool(objAF);
						Console.WriteLine("FILE INSERTED IN REFERENCE POOL SUCCESSFULLY.");
						Console.WriteLine("--------------------------------------------------------");
					}
					catch (ReferencePoolException)
					{}
					catch(Exception e)
					{
						ExceptionPublisher.Publish(e);
						Console.WriteLine(e);
					}
				}
			}

			DeleteFile(Lorneno.Common.Helper.GetCompressedFilePath(objAF.LornenoFileID));

			FireOnEndLornenoRecipe(totalSize, objAF);
			ContinueArbussing();
		}

		private void DiffArbussingManager_OnSpaceExccededRecipe()
		{
			FireOnSpaceExcceded();
		}

		private void DiffArbussingManager_OnStopArbussingRecipe()
		{
			FireOnStop();
		}

		private void DiffArbussingManager_OnLornenoError(Error objError, bool bRetry)
		{
			if(objError != null)
			{
				_ArbussingErrors.Push(objError);
			}

			if(bRetry)
			{
				_objRetryList.AddEntry(((LornenoFile) _ToBeArbussedFiles[_CurrentLornenoCount]).LornenoFileID);
			}

			ContinueArbussing();
		}


		private void DiffArbussingManager_OnLornenoWarning(Warning objWarning)
		{
			_ArbussingWarnings.Push(objWarning);
		}

		/// <summary>
		/// Falls back to normal arbussing of the same file without moving the index, so the normal
		/// end or error handler then advances the queue.
		/// </summary>
		private void DiffArbussingManager_OnRecipeError(LornenoFile objAF)
		{
			Console.WriteLine(string.Format("ERROR GENERATING RECIPE FOR FILE [{0}].FILE WILL BE NORMALLY ARBUSSED.", objAF.Name));
			Console.WriteLine("--------------------------------------------------------");
			PerformNormalArbussing(objAF);
		}
		#endregion DiffArbussing Event Handlers
		#region ReferencePoolManager Event Handlers
		/// <summary>
		/// The insert, delete and update notifications are subscribed to but ignored.
		/// </summary>
		private void ReferencePoolManager_OnInsert(IReferencePoolItem objReferencePoolItem)
		{
		}

		private void ReferencePoolManager_OnDelete(string sReferencePoolItemID)
		{
		}

		private void ReferencePoolManager_OnUpdate(IReferencePoolItem objReferencePoolItem)
		{
		}

		/// <summary>
		/// Clears bInserted, which NormalArbussingManager_OnEndLorneno checks right after
		/// InsertFileToReferencePool returns.
		/// </summary>
		private void ReferencePoolManager_OnItemInsertError(string message, System.Exception ex)
		{
			bInserted = false;
			Console.WriteLine(message);
			Console.WriteLine("--------------------------------------------------------");
		}
		
		/// <summary>
		/// Clears bUpdated, which NormalArbussingManager_OnEndLorneno checks right after
		/// UpdateFileInReferencePool returns.
		/// </summary>
		private void ReferencePoolManager_OnItemUpdateError(string message, System.Exception ex)
		{
			bUpdated = false;
			Console.WriteLine(message);
			Console.WriteLine("--------------------------------------------------------");
		}

		private void ReferencePoolManager_OnItemDeleteError(string message, System.Exception ex)
		{
			Console.WriteLine(message);
			Console.WriteLine("--------------------------------------------------------");
		}

		#endregion ReferencePoolManager Event handlers
		#endregion Event Handlers
		#region IDisposable Members

		/// <summary>
		/// The static subscriptions are detached first, so no sub-manager event reaches this
		/// instance while its parts are being disposed. Without Dispose, those static events would
		/// keep calling into this instance.
		/// </summary>
		public void Dispose()
		{
            #region Detach Events
			DetachDiffArbussingEvents();
			DetachNormalArbussingEvents();
			DetachReferencePoolManagerEvents();
			#endregion Detach Events

			if (_objReferencePoolManager != null)
				_objReferencePoolManager.Dispose();
						
			if (objArbussingReferencePool != null)
			{
				objArbussingReferencePool.Dispose();
			}

			if (_objNormalArbussingMgr != null)
			{
				_objNormalArbussingMgr.Dispose();
				_objNormalArbussingMgr = null;
			}

			if (_objArbussingHelper != null)
			{
				_objArbussingHelper.Dispose();
				_objArbussingHelper = null;
			}

			if(_ToBeArbussedFiles != null)
			{
				_ToBeArbussedFiles.Clear();
				_ToBeArbussedFiles = null;
			}
		}

		#endregion
	}
}
