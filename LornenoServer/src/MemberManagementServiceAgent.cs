/*
 * Wraps the MemberManagement SOAP proxy for authentication and membership lookup, with a blocking
 * form and a callback form of each. The callback forms start the proxy's Begin call with the
 * caller's delegate as async state. They also register a one-time thread-pool wait on the call's
 * wait handle, timed by the MinwebServiceTimeout setting, which runs AsyncTimeoutCallback with an
 * AsyncTimeoutCallbackInfo. On completion, the private callbacks pass the result and an
 * AsyncResult to InvokeAutoCallback, or a null result and a mapped Error result on failure.
 * Dispose releases the proxy.
 */
using System;
using System.Net;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Configuration;

using Microsoft.Web.Services2.Messaging;
using Microsoft.Web.Services2.Attachments;
using Lorneno.Server.MemberManagementService;
using Member = Lorneno.Server.MemberManagementService.Member;
using MemberShip = Lorneno.Server.MemberManagementService.MemberShip;

using Lorneno.Client.Base;
using Lorneno.Common;

namespace Lorneno.Server
{
	/// <summary>
	/// Summary description for MemberManagementServiceAgent.
	/// </summary>
	public class MemberManagementServiceAgent : AutoCallbackServiceAgent, IDisposable
	{		
		static ResourceManager resourceManager;
		static MemberManagementServiceAgent()
		{
			resourceManager = new ResourceManager("Lorneno.Server.NewExceptions",Assembly.GetExecutingAssembly());
		}
		private MemberManagement _proxy=null;
		private string _strMemberID=string.Empty;
		
		/// <summary>
		/// Requires a non-empty url and non-null proxy information, otherwise throws
		/// ServiceAgentInitException. The encrypted returning address comes from
		/// MemberManagementServiceReturningAddress.
		/// </summary>
		public MemberManagementServiceAgent(string url, string strMemberID, ConfigProxyInformation objConfigProxyInformation)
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

			_proxy = new MemberManagement();
			_proxy.Url = url;
						
			if(objConfigProxyInformation.ProxyMode == true)
			{
				// Int32.Parse makes a missing or non-numeric ServerPort throw during construction.
				WebProxy proxy= new WebProxy(objConfigProxyInformation.ProxyServerName,Int32.Parse(objConfigProxyInformation.ServerPort));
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
				_proxy.Proxy = WebProxy.GetDefaultProxy(); 
				_proxy.Proxy.Credentials = CredentialCache.DefaultCredentials; 
			}
			string strAddress = ConfigurationSettings.AppSettings["MemberManagementServiceReturningAddress"];		
			
			CryptoSettingsGenerator cryptoGen = new CryptoSettingsGenerator();
			CryptoSettings crSet = cryptoGen.GetGeneralCryptoSettings();
			string strDecrytedAddress = RijndaelCryptoHelper.Decrypt(strAddress,crSet);

			Microsoft.Web.Services2.Addressing.EndpointReference edr =
				new Microsoft.Web.Services2.Addressing.EndpointReference(new Uri(url),new Uri(strDecrytedAddress));
			_proxy.Destination = edr;
		}
		/// <summary>
		/// Blocking. Exceptions are logged, mapped by ExceptionHelper.GetRelevantException and
		/// thrown.
		/// </summary>
		public Member Authenticate(Member objMember)
		{
			try
			{

				return _proxy.Authenticate(objMember);
				
			}
			catch(Exception ex)
			{				
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// dlg must be an AuthenticateCallbackDelegate, because AuthenticateCallback casts the
		/// async state to that type. waitTime is in seconds: a setting of 30 gives
		/// TimeSpan(0,0,0,30). A missing setting makes Int32.Parse throw after the call has already
		/// started.
		/// </summary>
		public void BeginAuthenticate(Member objMember, Delegate dlg)
		{			
			IAsyncResult asyncResult = _proxy.BeginAuthenticate(objMember,new AsyncCallback(AuthenticateCallback), dlg);
			WaitOrTimerCallback timeoutTask = new WaitOrTimerCallback(AsyncTimeoutCallback);
			int waitTime = Int32.Parse(System.Configuration.ConfigurationSettings.AppSettings["MinwebServiceTimeout"]);
			Object obj = new AsyncTimeoutCallbackInfo("Authenticate",asyncResult,true);
			// executeOnlyOnce is true, so AsyncTimeoutCallback runs once, either when the handle
			// signals or when waitTime elapses.
			ThreadPool.RegisterWaitForSingleObject(asyncResult.AsyncWaitHandle,timeoutTask ,obj ,new TimeSpan(0,0,0,waitTime),true);
		}
		/// <summary>
		/// On failure the delegate gets null as the member and an Error AsyncResult built by
		/// ExceptionHelper.
		/// </summary>
		private void AuthenticateCallback(IAsyncResult ar)
		{
			try
			{
				//Full Login
				Member objMemberFull = _proxy.EndAuthenticate(ar);
				AuthenticateCallbackDelegate dlg = (AuthenticateCallbackDelegate)ar.AsyncState;				
				InvokeAutoCallback(dlg,new object[]{objMemberFull, new AsyncResult(AsyncOpState.Completed,null)});
			}
			catch(Exception ex)
			{				
				ExceptionPublisher.Publish(ex);
				AsyncResult arObj = ExceptionHelper.GetRelevantAsyncResult(ex);
				AuthenticateCallbackDelegate dlg = (AuthenticateCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg,new object[]{null,arObj});
			}
		}
		public MemberShip GetMembership(Member objMember)
		{
			try
			{
				return _proxy.GetMembership(objMember);
				
			}
			catch(Exception ex)
			{				
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// dlg must be a MembershipCallbackDelegate. The timeout info names the operation
		/// "GetMemberShip" and uses the same MinwebServiceTimeout seconds.
		/// </summary>
		public void BeginGetMembership(Member objMember, Delegate dlg)
		{
			IAsyncResult asyncResult = _proxy.BeginGetMembership(objMember,new AsyncCallback(GetMembershipCallback), dlg);
			WaitOrTimerCallback timeoutTask = new WaitOrTimerCallback(AsyncTimeoutCallback);
			int waitTime = Int32.Parse(System.Configuration.ConfigurationSettings.AppSettings["MinwebServiceTimeout"]);
			Object obj = new AsyncTimeoutCallbackInfo("GetMemberShip",asyncResult,true);
			ThreadPool.RegisterWaitForSingleObject(asyncResult.AsyncWaitHandle,timeoutTask ,obj ,new TimeSpan(0,0,0,waitTime),true);
		}
		private void GetMembershipCallback(IAsyncResult ar)
		{
			try
			{
				MemberShip objMembership = _proxy.EndGetMembership(ar);
				MembershipCallbackDelegate dlg = (MembershipCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg,new object[]{objMembership, new AsyncResult(AsyncOpState.Completed,null)});
			}
			catch(Exception ex)
			{				
				ExceptionPublisher.Publish(ex);
				AsyncResult arObj = ExceptionHelper.GetRelevantAsyncResult(ex);
				MembershipCallbackDelegate dlg = (MembershipCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg,new object[]{null,arObj});
			}
		}
		
		#region IDisposable Members

		/// <summary>
		/// Disposes the underlying proxy, so neither the blocking nor the callback calls can be
		/// used afterwards.
		/// </summary>
		public void Dispose()
		{			
				_proxy.Dispose();			
		}

		#endregion
	}
}
