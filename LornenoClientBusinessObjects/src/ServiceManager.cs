/*
 * Calls two web service agents, one for membership and one for content, which the constructor
 * builds from the stored web connection and membership settings. Synchronous methods return
 * converted results; on a WebAccessException they publish a server disconnection through
 * ConnectionManager and then rethrow. Begin-style methods pass a private callback to an agent, and
 * that callback checks the AsyncResult and raises one of the static events. Every event goes
 * through ProcessDelegate, which calls each subscriber in turn and marshals to the subscriber's
 * thread when its target implements ISynchronizeInvoke. The membership callback also writes the
 * returned figures into the configuration and saves it.
 */
using System;
using System.ComponentModel;

using Lorneno.Client.Base;
using Lorneno.Common;
using Lorneno.Server;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Calls the membership and content web services and raises their results as events.
	/// </summary>
	public class ServiceManager : WebCallManager
	{
		#region Delegates

		/// <summary>
		/// Each delegate is the signature of one static event below. Handlers are called with
		/// DynamicInvoke, so the arguments each Fire method passes must match these parameter lists
		/// in count and type.
		/// </summary>
		public delegate void MemberShipHandler(ConfigMemberShip objMemberShip);
		public delegate void LoginStatusHandler(LoginStatus enLoginStatus);
		public delegate void RegistrationHandler(Status objStatus);
		public delegate void GetDefaultConfigurationHandler(Base.DefaultConfiguration objDefaultConfiguration);
		public delegate void FiltersHandler(string[] arrFilters);
		public delegate void ArbussingPolicyHandler(Base.ArbussingPolicy objArbussingPolicy);
		public delegate void RecurrencePatternHandler(Base.RecurrencePattern objRecurrencePattern);
		public delegate void SendCourierHandler(string status);
		public delegate void SendErrorReportHandler(string status);
		public delegate void MemberHandler(Member objMember);
		public delegate void MemberShipStatusHandler(MemberShipStatus enMemberShipStatus);
        public delegate void SynchronizeLornenoFilesHandler(string[] arrAFs);
		public delegate void BeginSendErrorReportHandler(string strServerFilePath);
		public delegate void RetreiveContactAddressesHandler(CourierReceiver[] arrCourierReceiver);
		public delegate void RetreiveCourierFilesHandler(Lorneno.Client.Base.LornenoFile[] arrLornenoFiles);
		#endregion

		#region Errors

		public static event ErrorHandler OnGetMemberShipError;

		#endregion

		#region Events

		/// <summary>
		/// The events are static, so a handler subscribed once receives results from every
		/// ServiceManager instance. The handler stays referenced until it is removed.
		/// </summary>
		public static event MemberShipHandler OnGetMemberShipSuccess;
		public static event LoginStatusHandler OnLogin;
		public static event RegistrationHandler OnRegister;
		public static event GetDefaultConfigurationHandler OnGetDefaultCOnfiguration;
		public static event FiltersHandler OnGetFilters;
		public static event ArbussingPolicyHandler OnGetArbussingPolicy;
		public static event RecurrencePatternHandler OnGetRecurrencePattern;
		public static event SendCourierHandler OnSendCourier;
		public static event EventHandler OnServerFilesDeleted;
		public static event MemberHandler OnLoginSuccess;
		public static event MemberShipStatusHandler OnGetMemberShipStatus;
        public static event SynchronizeLornenoFilesHandler OnSynchronizeLornenoFiles;
		public static event BeginSendErrorReportHandler OnBeginSendErrorReport;
		public static event SendErrorReportHandler OnSendErrorReport;
		public static event RetreiveContactAddressesHandler OnRetrieveContactAddresses;
		public static event RetreiveCourierFilesHandler OnRetrieveCourieredFiles;
		#endregion

		/// <summary>
		/// Both agents are created in the constructor and reused by every server call on this
		/// instance.
		/// </summary>
		MemberManagementServiceAgent _MmbrMgmtSvcAgnt = null;
		ContentManagementServiceAgent _CnttMgmtSvcAgnt = null;
		/// <summary>
		/// Used by GetMemberShipCallBack to read, update and save the membership configuration.
		/// </summary>
		ConfigurationManager objConfigMgr = null;

        /// <summary>
        /// Set the first time LoginCallBack raises the faulty SOAP header error. Nothing shown
        /// resets it, so that error is raised at most once per instance.
        /// </summary>
        bool hasLoginInvalidOperationReported = false;

		#region Constructor
		/// <summary>
		/// Only a ConfigurationNotInitiliazedException from the first step and a
		/// ServiceAgentInitException from the second are wrapped in ServiceMgrInitException. Any
		/// other exception leaves the constructor unchanged.
		/// </summary>
		public ServiceManager()
		{			
			try
			{
				objConfigMgr = ConfigurationManager.CreateConfiguration();
			}			
			catch(ConfigurationNotInitiliazedException ex)
			{
				ServiceMgrInitException objSME = new ServiceMgrInitException("Unable to initialize the configuration manager.", ex);
				throw objSME;				
			}

			try
			{
				ConfigurationManager objConfigurationManager = ConfigurationManager.CreateConfiguration();
				ConfigWebConnection[] arr_WebConnCng = objConfigurationManager.GetWebConnectionConfiguration();
				ConfigMemberShip objMemberShipCng = objConfigurationManager.GetMemberShipConfiguration();

				// The web connection array must hold at least two entries. Entry 1 addresses the
				// membership service and entry 0 the content service, and both agents carry the
				// stored member ID and proxy settings.
				_MmbrMgmtSvcAgnt = new MemberManagementServiceAgent(arr_WebConnCng[1].ServiceAddress, objMemberShipCng.MemberID, objConfigurationManager.GetProxyInformation());
				_CnttMgmtSvcAgnt = new ContentManagementServiceAgent(arr_WebConnCng[0].ServiceAddress, objMemberShipCng.MemberID,objConfigurationManager.GetProxyInformation());							
			}
			catch(ServiceAgentInitException ex)
			{
				ServiceMgrInitException objSME = new ServiceMgrInitException("Unable to initialize service agent.", ex);
				throw objSME;
			}			
		}					
		#endregion

		#region Member Functions

		#region Server Operations

		/// <summary>
		/// Synchronous. A WebAccessException is published as a server disconnection and then
		/// rethrown to the caller.
		/// </summary>
		public void AddDevice(Member objMember, Device objDevice)
		{			
			try
			{
				_CnttMgmtSvcAgnt.AddDevice( Convert.ToContentWebMember(objMember), Convert.ToDevice(objDevice) );
			}
			catch(WebAccessException ex)
			{
				ConnectionManager.PublishServerDisconnection();
				throw ex;
			}			
		}

		/// <summary>
		/// Sends a content member that carries only the member ID. Returns the converted devices,
		/// or null in three cases: the server returned null, the SOAP header was rejected, or any
		/// other non-connection exception occurred. Those exceptions are published, not thrown.
		/// </summary>
		public Device[] GetDevices(string strMemberID)
		{
			Lorneno.Server.ContentManagementService.Device[] objWebDevices = null;			

			try
			{				
				Lorneno.Server.ContentManagementService.Member objContentMember = new Lorneno.Server.ContentManagementService.Member();						
				objContentMember.MemberID = strMemberID;

				objWebDevices = _CnttMgmtSvcAgnt.GetDevices(objContentMember);
				if(objWebDevices != null) return Convert.ToDevice(objWebDevices);
			}
			catch(WebAccessException ex)
			{
				ConnectionManager.PublishServerDisconnection();
				throw ex;
			}			
			catch(InvalidSoapHeaderException wex)
			{
				// The rejected header is both logged and reported through the base class's
				// faulty-header notification, and the method then falls through to return null.
				ExceptionPublisher.Publish(wex);
				FireOnFaultySoapHeaderError( wex );								
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			return null;		
		}

		/// <summary>
		/// Returns null when the server returns no membership; otherwise it converts the web
		/// membership to the client type. Connection failures are reported and rethrown, and other
		/// exceptions reach the caller unchanged.
		/// </summary>
		public MemberShip GetMemberShipSync(Member objMember)
		{
			Base.MemberShip objMembership = null;

			Lorneno.Server.MemberManagementService.MemberShip objWebMembership = null;

			try
			{
				objWebMembership = _MmbrMgmtSvcAgnt.GetMembership( Convert.ToWebMember(objMember) );

				if(objWebMembership == null) return null;

				objMembership = Convert.ToMemberShip( objWebMembership );
			}
			catch(WebAccessException ex)
			{
				ConnectionManager.PublishServerDisconnection();
				throw ex;
			}
			return objMembership;
		}

		/// <summary>
		/// Only MemberID is copied to the web member. The result arrives later in
		/// GetMemberShipCallBack, not as a return value.
		/// </summary>
		public void GetMemberShip(Member objMember)
		{
			Lorneno.Server.MemberManagementService.Member objContentMember = new Lorneno.Server.MemberManagementService.Member();
			objContentMember.MemberID = objMember.MemberID;

			_MmbrMgmtSvcAgnt.BeginGetMembership( objContentMember, new MembershipCallbackDelegate(GetMemberShipCallBack) );
		}

		/// <summary>
		/// When CanContinue rejects the result, the error goes to NotifyError and no status event
		/// is raised.
		/// </summary>
		private void GetMemberShipCallBack(Lorneno.Server.MemberManagementService.MemberShip objwebMemberShip, AsyncResult ar)
		{
			if( !CanContinue(ar) )
			{
				NotifyError(ar);
				return;
			}

			// A call that returns no membership is reported as Failure.
			if (objwebMemberShip == null)
			{
				if(OnGetMemberShipStatus != null) FireOnGetMemberShip(MemberShipStatus.Failure);
				return;
			}

			// Field mapping example: the server's Balance becomes SpaceLeft and SpaceAllocated
			// becomes SpaceProvided. SpaceOccupied and ExpirationDate carry over as SpaceOccupied
			// and ValidUpto.
			ConfigMemberShip cng = objConfigMgr.GetMemberShipConfiguration();		
			cng.SpaceLeft = objwebMemberShip.Balance;
			cng.SpaceOccupied = objwebMemberShip.SpaceOccupied;
			cng.SpaceProvided = objwebMemberShip.SpaceAllocated;
			cng.ValidUpto = objwebMemberShip.ExpirationDate;  
			    		
			// Save runs before the Success event fires, so handlers that read the membership
			// configuration already see the new values.
			objConfigMgr.SetMemberShipConfiguration( cng );
			objConfigMgr.Save();

			if(OnGetMemberShipStatus != null) FireOnGetMemberShip(MemberShipStatus.Success);			
		}

		/// <summary>
		/// Sends only LoginID and Password. Returns null when authentication yields no member.
		/// Connection failures are reported and rethrown.
		/// </summary>
		public Member LoginSync(Member objMember)
		{
			Lorneno.Server.MemberManagementService.Member objContentMember = new Lorneno.Server.MemberManagementService.Member();
			objContentMember.LoginID = objMember.LoginID;
			objContentMember.Password = objMember.Password;

			Lorneno.Server.MemberManagementService.Member objWebMember = null;

			try
			{
				objWebMember = _MmbrMgmtSvcAgnt.Authenticate(objContentMember);
			
				if(objWebMember == null) return null;
			}
			catch(WebAccessException ex)
			{
				ConnectionManager.PublishServerDisconnection();
				throw ex;
			}
			return Convert.ToMember( objWebMember );
		}

		/// <summary>
		/// Asynchronous form of LoginSync; the outcome is reported through OnLogin or
		/// OnLoginSuccess from LoginCallBack.
		/// </summary>
		public void Login(Member objMember)
		{
			Lorneno.Server.MemberManagementService.Member objContentMember = new Lorneno.Server.MemberManagementService.Member();
			objContentMember.LoginID = objMember.LoginID;
			objContentMember.Password = objMember.Password;

			_MmbrMgmtSvcAgnt.BeginAuthenticate( objContentMember, new AuthenticateCallbackDelegate(LoginCallBack) );
		}

		/// <summary>
		/// After NotifyError, the error kind decides the outcome. A timeout or rejected SOAP header
		/// stops here with no OnLogin event. A WebAccessException raises Disconnected. Any other
		/// non-LornenoServerException raises Error and then continues to the faulty-header report
		/// at the end.
		/// </summary>
		private void LoginCallBack(Lorneno.Server.MemberManagementService.Member objWebMember, AsyncResult ar)
		{
            if (!CanContinue(ar))
            {
                NotifyError(ar);

                // These two exception kinds raise no login status at all; only NotifyError sees
                // them.
                if (ar.Exception is WebServiceCallTimeout || ar.Exception is InvalidSoapHeaderException) return;
                else
                {
                    LoginStatus objLoginStatus = LoginStatus.Error;

                    // A connection failure is reported as Disconnected and skips the Failure and
                    // faulty-header checks below.
                    if (ar.Exception as WebAccessException != null)
                    {
                        objLoginStatus = LoginStatus.Disconnected;
                        
                        if (OnLogin != null) FireOnLogin(objLoginStatus);

                        return;
                    }

                    // Any other error apart from a refused login is reported to OnLogin as Error.
                    if (!(ar.Exception is LornenoServerException) && OnLogin != null) FireOnLogin(objLoginStatus);
                }                
            }

			// A null member together with a LornenoServerException means the server refused the
			// credentials, which is reported as Failure.
			if(objWebMember == null && ar.Exception != null && ar.Exception.GetType().Equals(typeof(LornenoServerException) ) )
			{
				// The type test here is an exact match, while the earlier test used "is". A
				// subclass of LornenoServerException therefore raises neither Error nor Failure
				// and reaches only the faulty-header report.
				LoginStatus objLoginStatus = LoginStatus.Failure;
                if (OnLogin != null) FireOnLogin(objLoginStatus);
				return;
			}

			// Only a call without an exception is treated as an authenticated member.
			if(ar.Exception == null)
			{
				Base.Member objMember = Convert.ToMember( objWebMember );				

				// An inactive account is reported as InActive; it does not raise OnLoginSuccess or
				// publish a connection.
				if(objMember.IsActive == false)
				{
					LoginStatus objLoginStatus = LoginStatus.InActive;
                    if (OnLogin != null) FireOnLogin(objLoginStatus);
					return;
				}

                if (OnLoginSuccess != null) FireOnLoginSuccess(objMember);
				// Publishing the connection follows the success event, so OnLoginSuccess handlers
				// run before connection listeners.
				ConnectionManager.PublishServerConnection();
			}

			// This is reached after an Error status was raised, or after a null-free
			// LornenoServerException. The flag limits this report to one per instance.
			if (CanContinue(ar) == false && ar.Exception != null && hasLoginInvalidOperationReported == false)
			{
                hasLoginInvalidOperationReported = true;
				FireOnFaultySoapHeaderError( ar.Exception );
			}
		}

		public void DeleteServerFilesByExtension(Member objMember, string[] filters)
		{
            
		}

		/// <summary>
		/// Converts each client file to its web form in the same order. An empty array is still
		/// sent as an empty request. Success is reported through OnServerFilesDeleted.
		/// </summary>
		public void DeleteServerFiles(Member objMember, Lorneno.Client.Base.LornenoFile[] arrAFs)
		{
			Base.LornenoFile[] arr_AFs = arrAFs;
			Lorneno.Server.ContentManagementService.LornenoFile[] objWeb_AFs = new Lorneno.Server.ContentManagementService.LornenoFile[ arr_AFs.Length ];

			for(int i = 0; i < arr_AFs.Length; i++)
			{
				objWeb_AFs[i] = Convert.ToWebLornenoFile(arr_AFs[i]);
			}						
			_CnttMgmtSvcAgnt.BeginDeleteLornenoFile(Convert.ToContentWebMember(objMember), objWeb_AFs, new AsyncCallbackDelegate(DeleteServerFileCallBack));
		}

		/// <summary>
		/// Deletion success carries no data; failures go only to NotifyError.
		/// </summary>
		private void DeleteServerFileCallBack(AsyncResult ar)
		{			
			if( !CanContinue(ar) )
			{
				NotifyError(ar);
				return;
			}

			FireOnServerFilesDeleted();						
		}		

		/// <summary>
		/// Converts the files as DeleteServerFiles does. The server's answer comes back as file IDs
		/// in UpdateServerFilesCallBack.
		/// </summary>
		public void UpdateServerFiles(Member objMember, Lorneno.Client.Base.LornenoFile[] arrAFs)
		{									
			Base.LornenoFile[] arr_AFs = arrAFs;
			Lorneno.Server.ContentManagementService.LornenoFile[] _AFs = new Lorneno.Server.ContentManagementService.LornenoFile[ arr_AFs.Length ];

			for(int i = 0; i < arr_AFs.Length; i++)
			{
				_AFs[i] = Convert.ToWebLornenoFile(arr_AFs[i]);
			}	

			_CnttMgmtSvcAgnt.BeginUpdateLornenoFiles(Convert.ToContentWebMember(objMember), _AFs, new UpdateLornenoFilesCallBackDelegate(UpdateServerFilesCallBack));
		}

		/// <summary>
		/// The returned IDs are forwarded as they are to OnSynchronizeLornenoFiles subscribers.
		/// </summary>
		private void UpdateServerFilesCallBack(string[] arrLornenoFileIDs, AsyncResult ar)
		{
            if (!CanContinue(ar))
            {
                NotifyError(ar);
                return;
            }

            FireOnSynchronizeLornenoFiles(arrLornenoFileIDs);           
		}		
		#endregion

		#region Fire methods

		/// <summary>
		/// Each Fire method copies the static event into a local variable and passes it to
		/// ProcessDelegate. That method returns at once when no handler is subscribed.
		/// </summary>
		private void FireOnGetMemberShip(MemberShipStatus enMemberShipStatus)
		{						
			MemberShipStatusHandler _OnGetMemberShip = ServiceManager.OnGetMemberShipStatus;
			this.ProcessDelegate( _OnGetMemberShip, enMemberShipStatus);			
		}		

		private void FireOnRetrieveCourieredFiles(Lorneno.Client.Base.LornenoFile[] arrLornenoFiles)
		{
			RetreiveCourierFilesHandler _OnRetrieveCourieredFiles = ServiceManager.OnRetrieveCourieredFiles;
			// A reference-type array converts to object[], so passing it straight to the params
			// parameter would spread its elements into separate arguments. Wrapping it keeps the
			// array as the single handler argument.
			this.ProcessDelegate(_OnRetrieveCourieredFiles, new object[] { arrLornenoFiles });
		}

		private void FireOnRetrieveContactAddresses(CourierReceiver[] arrCourierReceivers)
		{
			RetreiveContactAddressesHandler _OnRetrieveContactAddresses = ServiceManager.OnRetrieveContactAddresses;
			this.ProcessDelegate(_OnRetrieveContactAddresses, new object[] { arrCourierReceivers });
		}


		private void FireOnSendCourier(string status)
		{
			SendCourierHandler _OnSendCourier = ServiceManager.OnSendCourier;
			this.ProcessDelegate(_OnSendCourier, status);
		}
		private void FireOnLogin(LoginStatus enLoginStatus)
		{			
			LoginStatusHandler _OnLogin = ServiceManager.OnLogin;
			this.ProcessDelegate( _OnLogin, enLoginStatus );
		}
		private void FireOnRegisterSuccess(Status objStatus)
		{
			RegistrationHandler _OnRegister = ServiceManager.OnRegister;
			this.ProcessDelegate(_OnRegister, objStatus);
		}
		private void FireOnGetDefaultCOnfiguration(Base.DefaultConfiguration objDefaultConfiguration) 
		{
			GetDefaultConfigurationHandler _OnGetDefaultCOnfiguration = ServiceManager.OnGetDefaultCOnfiguration;
			this.ProcessDelegate( _OnGetDefaultCOnfiguration, objDefaultConfiguration );
		}
		private void FireOnGetMemberShipError(Exception ex)
		{
			ErrorHandler _OnGetMemberShipError= ServiceManager.OnGetMemberShipError;
			this.ProcessDelegate(_OnGetMemberShipError, ex);
		}

        private void FireOnSynchronizeLornenoFiles()
        {
            SynchronizeLornenoFilesHandler _OnSynchronizeLornenoFiles = ServiceManager.OnSynchronizeLornenoFiles;
            // new object[1] holds one null element, so subscribers receive a null file ID array.
            this.ProcessDelegate(_OnSynchronizeLornenoFiles, new object[1]);
        }

		private void FireOnGetMemberShipSucess(ConfigMemberShip objMemberShip)
		{
			MemberShipHandler _OnGetMemberShipSuccess = ServiceManager.OnGetMemberShipSuccess;
			this.ProcessDelegate(_OnGetMemberShipSuccess, objMemberShip );
		}

		private void FireOnGetFilters(string[] arrFilters)
		{
			FiltersHandler _OnGetFilters = ServiceManager.OnGetFilters;
			this.ProcessDelegate(_OnGetFilters, new object[] { arrFilters });
		}

		private void FireOnGetArbussingPolicy(ArbussingPolicy objArbussingPolicy)
		{
			ArbussingPolicyHandler _OnGetArbussingPolicy = ServiceManager.OnGetArbussingPolicy;
			this.ProcessDelegate(_OnGetArbussingPolicy, objArbussingPolicy);
		}

		private void FireOnGetRecurrencePattern(RecurrencePattern objRecurrencePattern)
		{
			RecurrencePatternHandler _OnGetRecurrencePattern = ServiceManager.OnGetRecurrencePattern;
			this.ProcessDelegate(_OnGetRecurrencePattern, objRecurrencePattern);
		}

		private void FireOnServerFilesDeleted()
		{			
			// Passes this and EventArgs.Empty to match the standard EventHandler sender and
			// event-argument parameters.
			this.ProcessDelegate( ServiceManager.OnServerFilesDeleted, this, EventArgs.Empty );
		}

		private void FireOnLoginSuccess(Member objMember)
		{
			MemberHandler _OnMemberUpdate = ServiceManager.OnLoginSuccess;
			this.ProcessDelegate(_OnMemberUpdate, objMember);			
		}		

		private void FireOnBeginSendErrorReport(string strServerFilePath)
		{
			BeginSendErrorReportHandler _OnBeginSendErrorReport = ServiceManager.OnBeginSendErrorReport;
			this.ProcessDelegate(_OnBeginSendErrorReport, strServerFilePath);
		}

		private void FireOnSendErrorReport(string status)
		{
			SendErrorReportHandler _OnSendErrorReport = ServiceManager.OnSendErrorReport;
			this.ProcessDelegate(_OnSendErrorReport, status);
		}

		private void FireOnSynchronizeLornenoFiles(string[] arrLornenoFileIDs)
		{
			SynchronizeLornenoFilesHandler _OnSynchronizeLornenoFiles = ServiceManager.OnSynchronizeLornenoFiles;
			this.ProcessDelegate(_OnSynchronizeLornenoFiles, new object[] { arrLornenoFileIDs });
		}
		#endregion						
		
		/// <summary>
		/// Walks a copy of the invocation list, so each subscriber is called separately in
		/// subscription order. An exception from a direct call stops the remaining subscribers.
		/// </summary>
		private void ProcessDelegate(Delegate del, params object[] args)
		{			
			Delegate _del = del;
			// no invocation!
			if(_del == null) return;
			
			Delegate[] delegates = _del.GetInvocationList();
			foreach(Delegate del1 in delegates)
			{
				InvokeDelegate(del1, args);
			}
		}

		/// <summary>
		/// Marshals with Invoke only when the target is an ISynchronizeInvoke that reports
		/// InvokeRequired; otherwise the handler runs on the calling thread. DynamicInvoke wraps a
		/// handler's exception in TargetInvocationException.
		/// </summary>
		private void InvokeDelegate(Delegate del, object[] args)
		{			
			ISynchronizeInvoke synchTarget = del.Target as ISynchronizeInvoke;			
			
			if(synchTarget != null)
			{
				if(!synchTarget.InvokeRequired) 
				{
					del.DynamicInvoke(args);
				}
				else
				{
					try 
					{
						// Exceptions from a marshalled call are published and swallowed, so the
						// loop in ProcessDelegate continues with the next subscriber.
						synchTarget.Invoke(del, args);
					} 
					catch(Exception ex) 
					{
						ExceptionPublisher.Publish(ex);
					}
				}
			}
			else del.DynamicInvoke(args);
		}		
		#endregion
	}
}
