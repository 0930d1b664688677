/*
 * Wraps the publishing SOAP proxy to publish files, unpublish them, and list a member's published
 * content, each in a blocking form and a callback form. Every call first overwrites
 * objMember.MemberID with the member ID given to the constructor, so the ID already on the Member
 * is not sent. Blocking calls and Begin methods map any exception through
 * ExceptionHelper.GetRelevantException and throw it. Once a call has started, a private completion
 * method passes the result and an AsyncResult to InvokeAutoCallback, with a null result and a
 * mapped Error result on failure.
 */
using System;
using System.Net;
using System.Resources;
using System.Configuration;

using Lorneno.Server.PublishingService;
using Member = Lorneno.Server.PublishingService.Member;
using LornenoFile = Lorneno.Server.PublishingService.LornenoFile;

using Microsoft.Web.Services2.Attachments;
using Microsoft.Web.Services2.Messaging;

using Lorneno.Client.Base;
using Lorneno.Common;

namespace Lorneno.Server
{
	/// <summary>
	/// Summary description for PublishingServiceAgent.
	/// </summary>
	public class PublishingServiceAgent : AutoCallbackServiceAgent
	{
		
		private PublishingSvc _proxy = null;
		private string _strMemberID=string.Empty;
			   
		/// <summary>
		/// Requires a non-empty url and non-null proxy information. strMemberID is stored and
		/// stamped onto each Member passed in later, and the encrypted returning address comes from
		/// PublishingServiceReturningAddress.
		/// </summary>
		public PublishingServiceAgent(string url, string strMemberID, ConfigProxyInformation objConfigProxyInformation)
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

			_proxy = new PublishingSvc();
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
			string strAddress = ConfigurationSettings.AppSettings["PublishingServiceReturningAddress"];		
			
			CryptoSettingsGenerator cryptoGen = new CryptoSettingsGenerator();
			CryptoSettings crSet = cryptoGen.GetGeneralCryptoSettings();
			string strDecrytedAddress = RijndaelCryptoHelper.Decrypt(strAddress,crSet);

			Microsoft.Web.Services2.Addressing.EndpointReference edr =
				new Microsoft.Web.Services2.Addressing.EndpointReference(new Uri(url),new Uri(strDecrytedAddress));
			_proxy.Destination = edr;
		}


		
		
		/// <summary>
		/// objMember must not be null. Setting MemberID on null raises NullReferenceException,
		/// which GetRelevantException turns into a generic LornenoServerException.
		/// </summary>
		public void Unpublish(Member objMember, LornenoFile[] arrFiles)
		{
			try
			{
				objMember.MemberID = this._strMemberID;			

				_proxy.UnPublish(objMember, arrFiles);
				
			}
			catch(Exception ex)
			{				
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// Returns the proxy's IAsyncResult. dlg must take a single AsyncResult, as
		/// AsyncCallbackDelegate does. Exceptions raised while starting the call are thrown here,
		/// while those from the call itself arrive through dlg.
		/// </summary>
		public IAsyncResult BeginUnpublish(Member objMember, LornenoFile[] arrFiles, Delegate dlg)
		{
			try
			{
				objMember.MemberID = this._strMemberID;
				
				return _proxy.BeginUnPublish(objMember, arrFiles, new AsyncCallback(UnpublishCallback), dlg);
			}
			catch(Exception ex)
			{				
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		
		/// <summary>
		/// Reports Completed, or the mapped Error result, as the only argument.
		/// </summary>
		private void UnpublishCallback(IAsyncResult ar)
		{
			try
			{
				_proxy.EndUnPublish(ar);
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


		
		
		public void Publish(Member objMember, LornenoFile[] arrFiles)
		{
			try
			{
				objMember.MemberID = this._strMemberID;

				_proxy.Publish(objMember, arrFiles);
				
			}
			catch(Exception ex)
			{				
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// Same contract as BeginUnpublish: dlg takes one AsyncResult, and start-up failures are
		/// thrown.
		/// </summary>
		public IAsyncResult BeginPublish(Member objMember, LornenoFile[] arrFiles, Delegate dlg)
		{
			try
			{
				objMember.MemberID = this._strMemberID;
				
				return _proxy.BeginPublish(objMember, arrFiles,new AsyncCallback(PublishCallback), dlg);
			}
			catch(Exception ex)
			{				
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		private void PublishCallback(IAsyncResult ar)
		{
			try
			{
				_proxy.EndPublish(ar);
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



		public Publication[] GetPublishedContent(Member objMember)
		{
			try
			{
				objMember.MemberID = this._strMemberID;

				return _proxy.GetPublishedContent(objMember);
				
			}
			catch(Exception ex)
			{				
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		/// <summary>
		/// Unlike the other Begin methods, dlg is typed, and the completion method casts the async
		/// state back to GetPublishedContentCallbackDelegate.
		/// </summary>
		public IAsyncResult BeginGetPublishedContent(Member objMember, GetPublishedContentCallbackDelegate dlg)
		{
			try
			{
				objMember.MemberID = this._strMemberID;
				
				return _proxy.BeginGetPublishedContent(objMember,new AsyncCallback(GetPublishedContentCallback), dlg);
			}
			catch(Exception ex)
			{				
				throw ExceptionHelper.GetRelevantException(ex);
			}
		}
		private void GetPublishedContentCallback(IAsyncResult ar)
		{
			try
			{
				// On failure, arrPublication is delivered as null together with an Error
				// AsyncResult.
				Publication[] arrPublication = _proxy.EndGetPublishedContent(ar);
				GetPublishedContentCallbackDelegate dlg = (GetPublishedContentCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg,new object[]{arrPublication, new AsyncResult(AsyncOpState.Completed,null)});
			}
			catch(Exception ex)
			{
				AsyncResult arObj = ExceptionHelper.GetRelevantAsyncResult(ex);
				GetPublishedContentCallbackDelegate dlg = (GetPublishedContentCallbackDelegate)ar.AsyncState;
				InvokeAutoCallback(dlg,new object[]{null,arObj});
			}
		}
	}
}
