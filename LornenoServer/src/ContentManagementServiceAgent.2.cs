/*
 * Wraps the ContentManagement SOAP proxy for the client. The constructor sets the URL, the HTTP
 * proxy and its credentials, and a WS-Addressing destination. Each callback operation starts the
 * proxy's Begin call with a private completion method and passes the caller's delegate as async
 * state. On completion that method ends the call and hands InvokeAutoCallback an object[] holding
 * the result followed by an AsyncResult. Any exception is mapped through
 * ExceptionHelper.GetRelevantAsyncResult and delivered with a null result rather than thrown, so
 * the delegate must accept exactly the argument list its completion method builds.
 */
using System;
using System.Data;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Configuration;

using Microsoft.Web.Services2.Attachments;
using Microsoft.Web.Services2.Messaging;

using Lorneno.Server.ContentManagementService;

using Lorneno.Common;
using Lorneno.Client.Base;
using System.Web.Services;
using System.Xml.Serialization;

namespace Lorneno.Server
{
	public class ContentManagementServiceAgent : AutoCallbackServiceAgent
	{		
		static ResourceManager resourceManager;
		static ContentManagementServiceAgent()
		{
			resourceManager = new ResourceManager("Lorneno.Server.NewExceptions",Assembly.GetExecutingAssembly());
		}

		private ContentManagement _proxy = null;
		private string _strMemberID=string.Empty;
		
		/// <summary>
		/// Throws ServiceAgentInitException if url is null or empty or the proxy information is
		/// null. strMemberID is kept and later replaces the member ID passed to GetRecentFilesList.
		/// </summary>
		public ContentManagementServiceAgent(string url, string strMemberID, ConfigProxyInformation objConfigProxyInformation)
		{			
			if(url == null || url == string.Empty)
			{
				throw new ServiceAgentInitException("URL cannot be null.");
			}
			if(objConfigProxyInformation == null)
			{
				throw new ServiceAgentInitException("WebConnection object cannot be null");
			}

			_strMemberID = strMemberID;

			_proxy = new ContentManagement();
			// Overrides the URL that the proxy's constructor read from AppSettings or its
			// localhost default.
			_proxy.Url = url;

			

			if(objConfigProxyInformation.ProxyMode == true)
			{
				// ServerPort is parsed with Int32.Parse, so a missing or non-numeric port throws
				// here, before the agent is usable.
				WebProxy proxy= new WebProxy(objConfigProxyInformation.ProxyServerName,Int32.Parse(objConfigProxyInformation.ServerPort));
				// An empty user name falls back to the process's default credentials. A null user
				// name is not equal to string.Empty, so it takes the explicit-credential branch.
				if(objConfigProxyInformation.ProxyUserName != string.Empty)
				{
					NetworkCredential myNetworkCredential = new NetworkCredential(objConfigProxyInformation.ProxyUserName, objConfigProxyInformation.ProxyPassword, objConfigProxyInformation.DomainName);
					proxy.Credentials = myNetworkCredential;
				}
				else
				{
					proxy.Credentials = CredentialCache.DefaultCredentials;
				}
				_proxy.Proxy = proxy;			
			}
			else
			{
				// Without proxy mode, the system default proxy is used and authenticates with the
				// default credentials.
				_proxy.Proxy = WebProxy.GetDefaultProxy(); 
				_proxy.Proxy.Credentials = CredentialCache.DefaultCredentials; 
			}

			// The returning address is stored encrypted in AppSettings and decrypted with the
			// general crypto settings. The result must be an absolute URI, or new Uri throws when
			// the destination is built.
			string strAddress = ConfigurationSettings.AppSettings["ContentMgmntReturningAddress"];			
			
			CryptoSettingsGenerator cryptoGen = new CryptoSettingsGenerator();
			CryptoSettings crSet = cryptoGen.GetGeneralCryptoSettings();
			string strDecrytedAddress = RijndaelCryptoHelper.Decrypt(strAddress,crSet);

			Microsoft.Web.Services2.Addressing.EndpointReference edr =
				new Microsoft.Web.Services2.Addressing.EndpointReference(new Uri(url),new Uri(strDecrytedAddress));
			_proxy.Destination = edr;
		}		
		
		/// <summary>
		/// Returns immediately. dlg travels as the async state and is later called with (string
		/// result, AsyncResult).
		/// </summary>
		public void RetrieveData(string strFileData, string strData, string strCorrelationID, Delegate dlg)
		{			
		    _proxy.BeginRetrieveData(strFileData,strData,strCorrelationID,new AsyncCallback(RetrieveDataCallback),dlg);
		}
		

		/// <summary>
		/// Passes straight through to the proxy, with no exception mapping like the completion
		/// methods apply.
		/// </summary>
		public string EndRetrieveData(IAsyncResult ar)
		{
		    return _proxy.EndRetrieveData(ar);
		}
		/// <summary>
		/// Both branches read the delegate from ar.AsyncState, so the caller is called back either
		/// way, with a null string when the call failed.
		/// </summary>
		private void RetrieveDataCallback(IAsyncResult ar)
		{			
			try
			{
				string objLornenoFile = _proxy.EndRetrieveData(ar);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{objLornenoFile, new AsyncResult(AsyncOpState.Completed,null)});
			}
			catch(Exception ex)
			{
				AsyncResult arObj = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{null,arObj});
			}
		}





		/// <summary>
		/// dlg receives one AsyncResult argument, matching AsyncCallbackDelegate.
		/// </summary>
		public void LornenoPublish(LornenoFile objLornenoFile, string strCorrelationID, Delegate dlg)
		{			
		    _proxy.BeginLornenoPublish(objLornenoFile,strCorrelationID,new AsyncCallback(LornenoPublishCallback),dlg);
		}
		

		public void EndLornenoPublish(IAsyncResult ar)
		{
		    _proxy.EndLornenoPublish(ar);
		}
		private void LornenoPublishCallback(IAsyncResult ar)
		{			
			try
			{
				_proxy.EndLornenoPublish(ar);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[1]{new AsyncResult(AsyncOpState.Completed,null)});
			}
			catch(Exception ex)
			{
				AsyncResult arObj = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[1]{arObj});
			}
		}








		/// <summary>
		/// dlg receives (LornenoFile[], AsyncResult), matching GetLornenoFilesCallbackDelegate. The
		/// given strMemberID is sent unchanged.
		/// </summary>
		public void GetLornenoFiles(LornenoFileState enState,Level enLevel,string strMemberID,string strParentFileID,Delegate dlg)
		{			
		    _proxy.BeginGetLornenoFiles(enState,enLevel,strMemberID,strParentFileID,new AsyncCallback(GetLornenoFilesCallback),dlg);
		}
		public LornenoFile[] EndGetLornenoFiles(IAsyncResult ar)
		{
		    return _proxy.EndGetLornenoFiles(ar);
		}
		private void GetLornenoFilesCallback(IAsyncResult ar)
		{			
			try
			{
				LornenoFile[] arrLornenoFile = _proxy.EndGetLornenoFiles(ar);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{arrLornenoFile, new AsyncResult(AsyncOpState.Completed,null)});
			}
			catch(Exception ex)
			{
				AsyncResult arObj = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{null,arObj});
			}
		}


		#region GetLornenoFilesDataSet
		/// <summary>
		/// Same pattern as GetLornenoFiles, but the result is a DataSet, matching
		/// GetLornenoFilesDSCallbackDelegate.
		/// </summary>
		public void GetLornenoFilesDS(LornenoFileState enState,Level enLevel,string strMemberID,string strParentFileID,Delegate dlg)
		{			
			_proxy.BeginGetLornenoFilesDS(enState,enLevel,strMemberID,strParentFileID,new AsyncCallback(GetLornenoFilesDSCallback),dlg);
		}
		public DataSet EndGetLornenoFilesDS(IAsyncResult ar)
		{
			return _proxy.EndGetLornenoFilesDS(ar);
		}
		private void GetLornenoFilesDSCallback(IAsyncResult ar)
		{			
			try
			{
				DataSet dsLornenoFiles = _proxy.EndGetLornenoFilesDS(ar);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{dsLornenoFiles, new AsyncResult(AsyncOpState.Completed,null)});
			}
			catch(Exception ex)
			{
				AsyncResult arObj = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{null,arObj});
			}
		}
		#endregion

        /// <summary>
        /// Blocks on the web call. The strMemberID argument is overwritten with the member ID given
        /// to the constructor, and failures are logged, mapped by
        /// ExceptionHelper.GetRelevantException and thrown.
        /// </summary>
        public LornenoFile[] GetRecentFilesList(LornenoFileState enState, Level enLevel, string strMemberID,string strParentFileID)
		{
			try
			{
                strMemberID = this._strMemberID;
				return _proxy.GetLornenoFiles(enState, enLevel, strMemberID,strParentFileID);
				
			}
			catch(Exception ex)
			{				
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}


		/// <summary>
		/// On success the delegate receives the string[] of file IDs returned by the server,
		/// matching UpdateLornenoFilesCallBackDelegate.
		/// </summary>
		public void UpdateLornenoFiles(LornenoFile[] objLornenoFiles, Delegate dlg)
		{
			_proxy.BeginUpdateLornenoFiles(objLornenoFiles,new AsyncCallback(UpdateLornenoFilesCallback),dlg);
		}

		/// <summary>
		/// The string[] of IDs that the proxy returns is discarded here.
		/// </summary>
		public void EndUpdateLornenoFiles(IAsyncResult ar)
		{
		    _proxy.EndUpdateLornenoFiles(ar);
		}
		private void UpdateLornenoFilesCallback(IAsyncResult ar)
		{			
			try
			{
				string[] arrLornenoFileIDs = _proxy.EndUpdateLornenoFiles(ar);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{arrLornenoFileIDs, new AsyncResult(AsyncOpState.Completed,null)});
			}
			catch(Exception ex)
			{
				AsyncResult arObj = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{null,arObj});
			}
		}
		

		/// <summary>
		/// dlg receives (Device[], AsyncResult), matching DeviceCallbackDelegate. Here strMemberID
		/// is sent as given, not replaced.
		/// </summary>
		public void GetDevices(string strMemberID, Delegate dlg)
		{			
		    _proxy.BeginGetDevices(strMemberID,new AsyncCallback(GetDevicesCallback),dlg);
		}

		
		public Device[] EndGetDevices(IAsyncResult ar)
		{
			return _proxy.EndGetDevices(ar);
		}
		/// <summary>
		/// When the call fails, arrDevice is delivered as null together with the mapped Error
		/// result.
		/// </summary>
		private void GetDevicesCallback(IAsyncResult ar)
		{			
			try
			{
				Device[] arrDevice = _proxy.EndGetDevices(ar);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{arrDevice, new AsyncResult(AsyncOpState.Completed,null)});
			}
			catch(Exception ex)
			{
				AsyncResult arObj = ExceptionHelper.GetRelevantAsyncResult(ex);
				Delegate dlgObj = (Delegate)ar.AsyncState;
				InvokeAutoCallback(dlgObj,new object[]{null,arObj});
			}
		}
	}
}
