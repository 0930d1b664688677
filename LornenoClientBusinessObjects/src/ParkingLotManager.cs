/*
 * Compares the server's list of parked files with the local catalogue kept by LornenoListManager
 * and sorts the server entries into new and modified lists. GetServerImageDS starts an
 * asynchronous request through the service agent. The callback turns each returned row into a
 * LornenoFile and classifies it, marking catalogue records ModifiedOnServer when the server
 * timestamp is later. It then calls UpdateClientImage to drop catalogue and recycle-bin entries
 * that the server no longer lists. Callers read the NewFiles and ModifiedFiles collections after
 * OnServerImageDS reports a status string; its handlers are static, so subscribers hear from every
 * instance.
 */
using System;
using System.Globalization;
using System.IO;
using System.Data; 
using System.Collections;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Server;
using Member = Lorneno.Server.ContentManagementService.Member;


namespace  Lorneno.Client.BusinessObjects
{

	#region ParkingLotManager Class

	/// <summary>
	/// Calls CanContinue, NotifyError and FireOnError without defining them, so they come from
	/// WebCallManager; this class uses them to judge and report each asynchronous call.
	/// </summary>
	public class ParkingLotManager : WebCallManager
	{
		
		#region Class Members
												
		/// <summary>
		/// Built once in the constructor, and every server request this class makes goes through
		/// it.
		/// </summary>
		private ContentManagementServiceAgent	sa;
		/// <summary>
		/// Both handler fields are static, so one subscription receives events raised by any
		/// instance; the add and remove accessors lock on the type to serialize changes.
		/// </summary>
		private static OnServerImageDSHandler   serverImageDSHandlers;
		private static OnServerImageDSHandler   serverImageDSByTimeStampHandlers;
		/// <summary>
		/// Holds server entries that have no catalogue record and no matching file on disk; the
		/// Resolve methods also append to it.
		/// </summary>
		private LornenoFilesEx					NewFiles;
		/// <summary>
		/// Holds server entries whose last timestamp is later than the catalogue's, kept at minute
		/// precision in the callbacks and at second precision in ResolveModifiedFile.
		/// </summary>
		private LornenoFilesEx					ModifiedFiles;
		private LornenoFilesEx					AbsentFiles;
		/// <summary>
		/// Stays at the default DateTime until a refresh completes, so callers can compare against
		/// DateTime.MinValue to see that none has happened.
		/// </summary>
		private DateTime						dtLastParkingRefresh;

		#endregion Class Members		

		#region Constructor
		
		public ParkingLotManager()
		{			
			try
			{	
				ConfigurationManager cm = ConfigurationManager.CreateConfiguration();
				ConfigWebConnection[] cwc = cm.GetWebConnectionConfiguration();
				ConfigMemberShip cms = cm.GetMemberShipConfiguration();	
					
				// Only the first configured web connection is used.
				sa = new ContentManagementServiceAgent(cwc[0].ServiceAddress,cms.MemberID,cm.GetProxyInformation());							
			}
			catch(ServiceAgentInitException e)
			{
				// Only a service-agent failure is wrapped; exceptions raised while reading the
				// configuration propagate unchanged.
				throw new ParkingLotMgrInitException("Error creating parking lot manager.",e);
			}
			
			NewFiles				= new LornenoFilesEx();
			ModifiedFiles			= new LornenoFilesEx();
			AbsentFiles				= new LornenoFilesEx();
			dtLastParkingRefresh    = new DateTime();
		}

		#endregion Constructor

		#region Events
		
		public static event OnServerImageDSHandler OnServerImageDS
		{
			// Delegate.Combine with a null first argument returns the added handler, so the first
			// subscription needs no special case.
			add	{ lock (typeof(ParkingLotManager)) { serverImageDSHandlers = (OnServerImageDSHandler)Delegate.Combine(serverImageDSHandlers, value); } }
			remove { lock (typeof(ParkingLotManager)) { serverImageDSHandlers = (OnServerImageDSHandler)Delegate.Remove(serverImageDSHandlers, value); } }
		}

		public static event OnServerImageDSHandler OnServerImageDSByTimeStamp
		{
			add	{ lock (typeof(ParkingLotManager)) { serverImageDSByTimeStampHandlers = (OnServerImageDSHandler)Delegate.Combine(serverImageDSByTimeStampHandlers, value); } }
			remove { lock (typeof(ParkingLotManager)) { serverImageDSByTimeStampHandlers = (OnServerImageDSHandler)Delegate.Remove(serverImageDSByTimeStampHandlers, value); } }
		}
		
		#endregion Events 

		#region Public API 		
	
		/// <summary>
		/// Returns as soon as the request is sent; the outcome reaches callers only through
		/// OnServerImageDS or, on conversion errors, through FireOnError.
		/// </summary>
		public void GetServerImageDS()
		{			
			ConfigurationManager cm = null;
			
			try
			{
				cm = ConfigurationManager.CreateConfiguration();
			}
			catch (ConfigurationNotInitiliazedException exp)
			{
				// A configuration that was never initialised is reported as a
				// ConfigurationMgrInitException before any server call is made.
				throw new ConfigurationMgrInitException("Error creating configuration manager.",exp);
			}

			ConfigMemberShip cm1		= cm.GetMemberShipConfiguration();
	
			Member  objMember			= new Member();
																	
			objMember.MemberID						= cm1.MemberID;
							
			// The result arrives asynchronously in GetLornenoFileDSCallback. The new and modified
			// lists keep accumulating across calls and are never cleared here.
			sa.BeginGetLornenoFileDS(objMember, new GetLornenoFilesDSCallbackDelegate(GetLornenoFileDSCallback));					
		}

		/// <summary>
		/// Runs when the data set arrives. A failed call or a missing list manager ends with a
		/// Failure event. Otherwise each row is classified and the catalogue is reconciled, and
		/// only then do the refresh time and the Success event follow.
		/// </summary>
		private void GetLornenoFileDSCallback(DataSet dsLornenoFiles, AsyncResult ar)
		{
			Status status;

			// Subscribers still get a Failure status here, so a caller waiting on the event is not
			// left hanging when the web call fails.
			if(!CanContinue(ar))
			{
				status = Status.Failure;
				NotifyError(ar);				
				if (serverImageDSHandlers != null) 
				{
					FireOnServerImageDS(status.ToString());
				}
				return;
			}

			LornenoListManager alm = null;
			try 
			{
				alm = LornenoListManager.CreateLornenoListManager();
			} 
			catch (LornenoListMgrInitException exp)
			{
				ExceptionPublisher.Publish(exp);

				status = Status.Failure;
				NotifyError(ar);				
				if (serverImageDSHandlers != null) 
				{
					FireOnServerImageDS(status.ToString());
				}
				return;
			}

			LornenoFilesEx objNewServerImage = new LornenoFilesEx();
		
			bool bGetLornenoFiles = false;

			// A null set, a set with no tables or a first table with no rows all skip the loop but
			// still reach UpdateClientImage with an empty image, so every catalogued entry that
			// has a LastArbussed stamp is then removed.
			bGetLornenoFiles = (dsLornenoFiles != null && dsLornenoFiles.Tables.Count > 0 && dsLornenoFiles.Tables[0].Rows.Count > 0);

			if (bGetLornenoFiles) 
			{
				// Any conversion error below, such as a DBNull in a date column or an unknown enum
				// name, jumps to the catch; the catalogue then stays unreconciled, no
				// OnServerImageDS event fires and the refresh time is not updated.
				try
				{
					// Rows are read from last to first, which sets the order in which entries are
					// appended to NewFiles and ModifiedFiles.
					for (int i=dsLornenoFiles.Tables[0].Rows.Count-1; i > -1 ; --i)
					{
						DataRow objDR = dsLornenoFiles.Tables[0].Rows[i];
															
						LornenoFile objAF = new LornenoFile();
                                                
						objAF.Accessed					=	System.Convert.ToDateTime(objDR["Accessed"]);						
						objAF.LornenoFileID				=	objDR["LornenoFileID"].ToString();
						objAF.ClientLocation			=	objDR["ClientLocation"].ToString();
						objAF.CompressionVersion		=	objDR["CompressionVersion"].ToString();
						objAF.ContentDetailsID			=	objDR["ContentDetailsID"].ToString();
						objAF.ContentType				=	objDR["ContentType"].ToString();
						objAF.Created					=	System.Convert.ToDateTime(objDR["Created"]);						
						objAF.CurrentVersion			=	objDR["CurrentVersion"].ToString();
						objAF.Description				=	objDR["Description"].ToString();						
						objAF.DeviceID					=	objDR["DeviceID"].ToString();
						objAF.EncryptionVersion			=	objDR["EncryptionVersion"].ToString();
						// The third argument makes Enum.Parse ignore case, so "modifiedonserver"
						// and "ModifiedOnServer" give the same state.
						objAF.FileState					=	(LornenoFileState) Enum.Parse(typeof(LornenoFileState),objDR["FileState"].ToString(),true);						
						objAF.Keywords					=	objDR["Keywords"].ToString();
						objAF.LastArbussed				=	System.Convert.ToDateTime(objDR["LastArbussed"]);
						objAF.MemberID					=	objDR["MemberID"].ToString();
						objAF.Modified					=	System.Convert.ToDateTime(objDR["Modified"]);
						objAF.Name						=	objDR["Name"].ToString();
						objAF.OriginalChecksum			=	objDR["OriginalChecksum"].ToString();
						objAF.RenderedChecksum			=	objDR["RenderedChecksum"].ToString();
						objAF.RenderedSize				=	System.Convert.ToInt64(objDR["RenderedSize"]);
						objAF.Reserved0					=	objDR["Reserved0"].ToString();
						objAF.Reserved1					=	objDR["Reserved1"].ToString();
						objAF.Reserved2					=	objDR["Reserved2"].ToString();
						objAF.Reserved3					=	objDR["Reserved3"].ToString();
						objAF.Reserved4					=	objDR["Reserved4"].ToString();
						objAF.Size						=	System.Convert.ToInt64(objDR["Size"]);
						objAF.Tag						=	objDR["Tag"].ToString();
						objAF.TransactionDate			=	System.Convert.ToDateTime(objDR["TransactionDate"]);
						objAF.Type						=	(LornenoEntityType) Enum.Parse(typeof(LornenoEntityType),objDR["Type"].ToString(),true);
						objAF.Versionized				=	System.Convert.ToBoolean(objDR["Versionized"]);
						objAF.WatchLocationInfo			=	objDR["WatchLocationInfo"].ToString();

						objNewServerImage.Add(objAF);

						// The catalogue record is cloned before its state is changed. The copy is
						// then written back with UpdateLornenoFile.
						LornenoFile objCF = alm.GetLornenoFile(objAF.LornenoFileID);
						
						LornenoFile objCAF = null;

						if(objCF != null)
						{
							objCAF = (LornenoFile) objCF.Clone();
						}
						
						if(objCAF == null)
						{							
							// With no catalogue record, the entry counts as new only when no file
							// sits at ClientLocation with the same creation minute.
							if(!this.IsPhysicallyPresent(objAF))
							{								
								NewFiles.Add(objAF);
							}
						}
						else
						{
							LornenoFile objClientAF = objCAF;

							// Seconds are cut off on both sides, so 10:15:59 on the server and
							// 10:15:02 on the client both become 10:15 and do not count as
							// modified, while 10:16:00 against 10:15:59 does.
							DateTime dtServerLastArbussed = new DateTime(objAF.LastArbussed.Year,objAF.LastArbussed.Month,objAF.LastArbussed.Day,objAF.LastArbussed.Hour,objAF.LastArbussed.Minute,0,0,CultureInfo.InvariantCulture.Calendar);
							DateTime dtClientLastArbussed = new DateTime(objClientAF.LastArbussed.Year,objClientAF.LastArbussed.Month,objClientAF.LastArbussed.Day,objClientAF.LastArbussed.Hour,objClientAF.LastArbussed.Minute,0,0,CultureInfo.InvariantCulture.Calendar);							

							if(dtServerLastArbussed > dtClientLastArbussed)
							{
								// The catalogue is written only when its state actually changes,
								// but the entry is still added to ModifiedFiles on every refresh
								// while the server stays newer.
								if(objClientAF.FileState != LornenoFileState.ModifiedOnServer)
								{
									objClientAF.FileState = LornenoFileState.ModifiedOnServer;

									alm.UpdateLornenoFile(objClientAF);
								}

								// The server copy gets the same state so that readers of
								// ModifiedFiles see ModifiedOnServer on it.
								objAF.FileState = LornenoFileState.ModifiedOnServer;

								ModifiedFiles.Add(objAF);
							}
						}
					}
 
					// Reconciliation needs the complete server image to know which catalogue
					// entries have vanished, so it runs after the loop.
					UpdateClientImage(objNewServerImage);
				}
				catch (Exception exp)
				{
					ExceptionPublisher.Publish(exp);
					FireOnError(exp);
					return;
				}
			}
			else
			{
				UpdateClientImage(objNewServerImage);
			}
			// Local time is recorded, and only on the success path.
			dtLastParkingRefresh = DateTime.Now;
			
			status = Status.Success;			
			
			if (serverImageDSHandlers != null) 
			{
				FireOnServerImageDS(status.ToString());
			}
		}

		/// <summary>
		/// Does the same classification as GetLornenoFileDSCallback for an array of service objects
		/// converted through Convert.ToLornenoFile. Unlike that method, it leaves FileState on the
		/// server copy as received, and it locks both result lists for each row.
		/// </summary>
		private void GetLornenoFileCallback(Lorneno.Server.ContentManagementService.LornenoFile[] arrLornenoFile, AsyncResult ar)
		{
			Status status;			

			if(!CanContinue(ar))
			{
				status = Status.Failure;
				NotifyError(ar);				
				if (serverImageDSHandlers != null) 
				{
					FireOnServerImageDS(status.ToString());
				}
				return;
			}

			LornenoListManager alm = null;
			try 
			{
				alm = LornenoListManager.CreateLornenoListManager();
			} 
			catch (LornenoListMgrInitException exp)
			{
				ExceptionPublisher.Publish(exp);
				
				status = Status.Failure;
				NotifyError(ar);				
				if (serverImageDSHandlers != null) 
				{
					FireOnServerImageDS(status.ToString());
				}
				return;
			}

			LornenoFilesEx objNewServerImage = new LornenoFilesEx();
		
			bool bGetLornenoFiles = false;

			// Null and empty arrays are both replaced with an empty array, so the loop is skipped
			// and UpdateClientImage runs with an empty image.
			bGetLornenoFiles = (arrLornenoFile == null );
						
			if(!bGetLornenoFiles)
			{
				bGetLornenoFiles = (arrLornenoFile.Length == 0 )?true:bGetLornenoFiles;
			}

			if (bGetLornenoFiles) 
			{
				arrLornenoFile = new Lorneno.Server.ContentManagementService.LornenoFile[0];
			}				

			try
			{
				for(int i =0; i< arrLornenoFile.Length; ++i)
				{				
					// NewFiles is locked before ModifiedFiles on every row, and any other code
					// that takes both locks has to keep that order.
					lock(NewFiles)
					{
						lock(ModifiedFiles)
						{
							LornenoFile objServerAF = new LornenoFile();							
							objServerAF = Convert.ToLornenoFile(arrLornenoFile[i]);

							objNewServerImage.Add(objServerAF);

							LornenoFile objCF = alm.GetLornenoFile(objServerAF.LornenoFileID);

							LornenoFile objCAF = null;

							if(objCF != null)
							{
								objCAF = (LornenoFile) objCF.Clone();
							}
						
							if(objCAF == null)
							{
								if(!this.IsPhysicallyPresent(objServerAF))
								{
									NewFiles.Add(objServerAF);								
								}
							}
							else
							{
								LornenoFile objClientAF = objCAF;
								
								DateTime dtServerLastArbussed = new DateTime(objServerAF.LastArbussed.Year,objServerAF.LastArbussed.Month,objServerAF.LastArbussed.Day,objServerAF.LastArbussed.Hour,objServerAF.LastArbussed.Minute,0,0,CultureInfo.InvariantCulture.Calendar);
								DateTime dtClientLastArbussed = new DateTime(objClientAF.LastArbussed.Year,objClientAF.LastArbussed.Month,objClientAF.LastArbussed.Day,objClientAF.LastArbussed.Hour,objClientAF.LastArbussed.Minute,0,0,CultureInfo.InvariantCulture.Calendar);							

								if(dtServerLastArbussed > dtClientLastArbussed)
								{
									if(objClientAF.FileState != LornenoFileState.ModifiedOnServer)
									{
										objClientAF.FileState = LornenoFileState.ModifiedOnServer;

										alm.UpdateLornenoFile(objClientAF);
									}								

									ModifiedFiles.Add(objServerAF);
								}
							}
						}
					}
				}
 
				UpdateClientImage(objNewServerImage);
				// Here the refresh time is set inside the try, so a reconciliation failure leaves
				// the earlier value in place.
				dtLastParkingRefresh = DateTime.Now;
			}
			catch (Exception exp)
			{
				ExceptionPublisher.Publish(exp);
				FireOnError(exp);															
				return;
			}			

			status = Status.Success;			

			if (serverImageDSHandlers != null) 
			{
				FireOnServerImageDS(status.ToString());
			}
		}		

		/// <summary>
		/// Returns true only when a file exists at ClientLocation and its creation time, cut to the
		/// minute and converted to UTC, equals the server's Created cut to the minute. A file
		/// created locally at 12:30:40 in UTC+2 becomes 10:30 and matches a server Created of
		/// 10:30:05.
		/// </summary>
		private bool IsPhysicallyPresent(LornenoFile objServerAF)
		{
			
			if(File.Exists(objServerAF.ClientLocation))
			{
				FileInfo fi			= new FileInfo(objServerAF.ClientLocation);
			
				DateTime dtServerCreationDateTime = new DateTime(objServerAF.Created.Year,objServerAF.Created.Month,objServerAF.Created.Day,objServerAF.Created.Hour,objServerAF.Created.Minute,0,0);
				DateTime dtClientCreationDateTime = new DateTime(fi.CreationTime.Year,fi.CreationTime.Month,fi.CreationTime.Day,fi.CreationTime.Hour,fi.CreationTime.Minute,0,0);

				// The client value has an unspecified kind, so ToUniversalTime treats it as local
				// time, while the server value is compared as it stands.
				if(dtServerCreationDateTime == dtClientCreationDateTime.ToUniversalTime())
				{
					return true;
				}

				return false;
			}

			return false;
		}

		/// <summary>
		/// Hands out the live collection and not a copy, so later refreshes change what the caller
		/// already holds.
		/// </summary>
		public LornenoFilesEx GetNewFiles()
		{
			return NewFiles;
		}

		public LornenoFilesEx GetModifiedFiles()
		{
			return ModifiedFiles;
		}

		public DateTime GetParkingRefreshTime()
		{
			return dtLastParkingRefresh;
		}

		/// <summary>
		/// Looks up each DeletedLornenoFileID, marks a copy of its catalogue record NotInParking
		/// and resets LastArbussed to the default; UpdateClientImage skips entries with that
		/// default stamp. Ids without a record are skipped, and all updates go in one batch.
		/// </summary>
		private void UpdateServerDeletedFiles(DataTable dtDeletedFiles)
		{
			LornenoListManager objALM = LornenoListManager.CreateLornenoListManager();
			LornenoFilesEx objAFEx = new LornenoFilesEx();

			for (int i=0;i<dtDeletedFiles.Rows.Count;++i)
			{
				DataRow objDR = dtDeletedFiles.Rows[i];

				LornenoFile objClientAF = objALM.GetLornenoFile(objDR["DeletedLornenoFileID"].ToString());
				
				if(objClientAF != null)
				{
					LornenoFile objClientActualAF = (LornenoFile) objClientAF.Clone();

					objClientActualAF.FileState	= LornenoFileState.NotInParking;
					objClientActualAF.LastArbussed = new DateTime();

					objAFEx.Add(objClientActualAF);
				}				
			}

			objALM.UpdateLornenoFiles(objAFEx);
		}
		
		/// <summary>
		/// Removes from the catalogue, the reference pool and the recycle bin every entry whose id
		/// is absent from the server image. Each removed catalogue entry is re-added as a bare
		/// record that keeps only its ClientLocation.
		/// </summary>
		private void UpdateClientImage(LornenoFilesEx objServerImage)
		{
			LornenoListManager objALM = LornenoListManager.CreateLornenoListManager();

			#region Load Reference Pool

			long lTotalData = objALM.GetTotalData();
			ConfigurationManager objCM = ConfigurationManager.CreateConfiguration();
			
			int iRefPoolSize = objCM.GetReferencePoolConfiguration().Size; 
			// The configured size is a percentage of the total data; a Size of 10 with 5,000,000
			// in total gives a limit of 500,000, and the int is widened to long before
			// multiplying.
			long lMaxRefPoolSize = iRefPoolSize * lTotalData / 100;
			
			string strRefPoolLocn  = Lorneno.Common.Helper.GetReferencePoolDefaultPath();
			
			ArbussingReferencePool objARP = null;
			
			try
			{
				objARP = ArbussingReferencePool.CreateArbussingReferencePool(strRefPoolLocn, lMaxRefPoolSize);
				objARP.Load();
			}
			catch (Exception )
			{
				objARP = null;
			}

			#endregion Load Reference Pool

			LornenoListManager objALM1 = null;
			
			try
			{
				objALM1 = LornenoListManager.CreateLornenoListManager();
			}
			catch(LornenoListMgrInitException e)
			{
				throw new ParkingLotMgrException("Error initializing lorneno list manager.",e);
			}

			LornenoFilesEx objAFEx = objALM1.GetLornenoFiles();
							
			LornenoFilesEx objDefunctAFEx = new LornenoFilesEx();

			ArrayList objAL = new ArrayList();
			
			foreach(LornenoFile objAF in objAFEx)
			{
				// Entries still carrying the default LastArbussed are never treated as defunct,
				// whatever the server image holds.
				if(objAF.LastArbussed != new DateTime()) 
				{
					LornenoFile objCAF = objAF;
					// The indexer returns null when the id is missing from the server image, which
					// marks the entry as gone from the server.
					if(objServerImage[objCAF.LornenoFileID] == null)
					{
						objDefunctAFEx.Add(objCAF);

						#region Delete from Reference Pool

						if(objARP != null && objARP.Contains(objCAF.LornenoFileID) )
						{
							try
							{							
								objARP.DeleteItem(objCAF.LornenoFileID);
							}
							catch (Exception)
							{
							}
						}
				
						#endregion Delete from Reference Pool			

						// The placeholder keeps only the local path, so a record of the file's
						// location survives the permanent delete below.
						LornenoFile objDeletedAF = new LornenoFile();
						objDeletedAF.ClientLocation = objCAF.ClientLocation;
						objCAF = null;

						objAL.Add(objDeletedAF);
					}
				}						
			}
				
			if(objDefunctAFEx.Count != 0)
			{
				try
				{
					objALM1.DeleteLornenoFilesPermanently(objDefunctAFEx,false);
				}
				catch(LornenoFileDeleteException e)
				{
					throw new ParkingLotMgrException("Error while updating client image when server image is retrived from the server.",e);
				}
							
				// The array fits the placeholder list because each defunct entry added exactly one
				// placeholder; the count is read before Clear empties the collection.
				LornenoFile[] arrDeletedAF = new LornenoFile[objDefunctAFEx.Count];
				objDefunctAFEx.Clear();
				objDefunctAFEx = null;

				objAL.CopyTo(arrDeletedAF,0);
			
				try
				{
					objALM1.AddLornenoFiles(arrDeletedAF);
				}
				catch(LornenoFileInsertException e)
				{
					throw new ParkingLotMgrException("Error while updating client image when server image is retrived from the server.",e);
				}								

				arrDeletedAF = null;
			}
				
			// Recycle-bin entries are matched against the server image without the LastArbussed
			// filter used above.
			LornenoFilesEx objAFExRecycleBin = objALM1.GetRecycleLornenoFiles();

			LornenoFilesEx objDefunctAFExRecycleBin = new LornenoFilesEx();
			foreach(LornenoFile objAF in objAFExRecycleBin)
			{
				if(objServerImage[objAF.LornenoFileID] == null)
				{
					objDefunctAFExRecycleBin.Add(objAF);
				}
			}

			if(objDefunctAFExRecycleBin.Count != 0)
			{
				objALM1.DeleteLornenoFilesFromRecycleBin(objDefunctAFExRecycleBin);
			}

			objDefunctAFExRecycleBin.Clear();
			objDefunctAFExRecycleBin = null;

			objServerImage = null;
		}

		/// <summary>
		/// Entries with no catalogue record go straight to NewFiles; unlike the callbacks, no check
		/// is made for a file already on disk.
		/// </summary>
		public void ResolveParkingFiles(LornenoFilesEx objParkingAFEx)
		{						
			LornenoListManager objALM = LornenoListManager.CreateLornenoListManager();

			foreach(LornenoFile objServerAF in objParkingAFEx)
			{								
				LornenoFile objAF = objALM.GetLornenoFile(objServerAF.LornenoFileID);
				if(objAF == null)
				{
					ResolveParkingFile(objServerAF);
				}				
			}
		}

		/// <summary>
		/// Only entries that already have a catalogue record are passed on, which
		/// ResolveModifiedFile depends on when it clones the record.
		/// </summary>
		public void ResolveModifiedFiles(LornenoFilesEx objModifiedAFEx)
		{						
			LornenoListManager objALM = LornenoListManager.CreateLornenoListManager();

			foreach(LornenoFile objServerAF in objModifiedAFEx)
			{								
				LornenoFile objAF = objALM.GetLornenoFile(objServerAF.LornenoFileID);
				if(objAF != null)
				{
					ResolveModifiedFile(objServerAF);															
				}				
			}
		}

		private void ResolveModifiedFile(LornenoFile objServerAF)
		{
			LornenoListManager objALM = LornenoListManager.CreateLornenoListManager();

			LornenoFile objCF = objALM.GetLornenoFile(objServerAF.LornenoFileID);
			LornenoFile objClientAF = (LornenoFile) objCF.Clone();

			// This comparison keeps the seconds, so 10:15:59 against 10:15:02 counts as modified
			// here, though the callbacks treat them as equal.
			DateTime dtServerLastArbussed = new DateTime(objServerAF.LastArbussed.Year,objServerAF.LastArbussed.Month,objServerAF.LastArbussed.Day,objServerAF.LastArbussed.Hour,objServerAF.LastArbussed.Minute,(objServerAF.LastArbussed.Second),0);
			DateTime dtClientLastArbussed = new DateTime(objClientAF.LastArbussed.Year,objClientAF.LastArbussed.Month,objClientAF.LastArbussed.Day,objClientAF.LastArbussed.Hour,objClientAF.LastArbussed.Minute,(objClientAF.LastArbussed.Second),0);							
		
			if(dtServerLastArbussed > dtClientLastArbussed)
			{
				if(objClientAF.FileState != LornenoFileState.ModifiedOnServer)
				{
					objClientAF.FileState = LornenoFileState.ModifiedOnServer;

					objALM.UpdateLornenoFile(objClientAF);
				}								

				ModifiedFiles.Add(objServerAF);
			}
		}

		private void ResolveParkingFile(LornenoFile objParkingAF)
		{
			NewFiles.Add(objParkingAF);
		}

		/// <summary>
		/// Sends an entry without a catalogue record to NewFiles and any other entry to the
		/// modified-file check.
		/// </summary>
		private void ResolveServerImage(LornenoFile objServerAF)
		{
			LornenoListManager objALM = LornenoListManager.CreateLornenoListManager();

			LornenoFile objCF = objALM.GetLornenoFile(objServerAF.LornenoFileID);

			LornenoFile objClientAF = null;

			if(objCF != null)
			{
				objClientAF = (LornenoFile) objCF.Clone();
			}
						
			if(objClientAF == null)
			{							
				this.ResolveParkingFile(objServerAF);
				return;
			}
			
			this.ResolveModifiedFile(objServerAF);			
		}

		/// <summary>
		/// Returns false only when the file exists and its last write time equals Modified to the
		/// tick; a missing file, or any difference in time, makes it new.
		/// </summary>
		private bool IsNewFile(LornenoFile objAF)
		{			
			string	strEntityPath	= objAF.ClientLocation;

			if(File.Exists(strEntityPath))
			{
				FileInfo fi = new FileInfo(strEntityPath);								

				if(fi.LastWriteTime == objAF.Modified)
				{
					return false;
				}
			}

			return true;
		}
		#endregion Public API

		#region Event Firing

		private void FireOnServerImageDSByTimeStamp(string status)
		{
			// Raises the timestamp-based event through the same per-subscriber dispatch as
			// OnServerImageDS.
			ProcessDelegate(serverImageDSByTimeStampHandlers, status);
		}

		private void FireOnServerImageDS(string status)
		{
			ProcessDelegate(serverImageDSHandlers, status);
		}

		#endregion Event Firing			
		
		#region Private Helper Methods

        /// <summary>
        /// Calls each subscriber separately, so one whose target needs marshalling can be sent to
        /// its own thread without affecting the others; a null delegate means no subscribers.
        /// </summary>
        private void ProcessDelegate(Delegate del, params object[] args)
        {
            if (del == null)
            {
                return;
            }

            Delegate[] delegates = del.GetInvocationList();

            foreach (Delegate d in delegates)
            {
                InvokeDelegate(d, args);
            }
        }

        private void InvokeDelegate(Delegate del, object[] args)
        {
            // Controls and other targets that implement ISynchronizeInvoke are called on their own
            // thread when the caller is on a different one.
            System.ComponentModel.ISynchronizeInvoke target = del.Target as System.ComponentModel.ISynchronizeInvoke;

            if (target !=null)
            {
                if (!target.InvokeRequired)
                {
                    del.DynamicInvoke(args);
                    return;
                }
                else
                {
                    try
                    {
                        // Invoke blocks until the handler finishes, and its exceptions are
                        // published and swallowed. Exceptions from a direct DynamicInvoke call
                        // instead propagate as TargetInvocationException and stop the remaining
                        // subscribers.
                        target.Invoke(del, args);
                    }
                    catch(Exception e)
                    {
                        ExceptionPublisher.Publish(e);
                    }

                }
            }
            else
            {
                del.DynamicInvoke(args);
            }
        }
        #endregion Private Helper Methods
	}

	#endregion ParkingLotManager Class 
}
