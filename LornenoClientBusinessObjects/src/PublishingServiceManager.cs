using System;
using System.ComponentModel;

using Lorneno.Client.Base;
using Lorneno.Server.PublishingService;
using Lorneno.Server;
using Member = Lorneno.Client.Base.Member;
using LornenoFile = Lorneno.Client.Base.LornenoFile;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Wraps the arguments that are passed to the PublishOperationCompletedDelegate.
	/// </summary>
	public class PublishEventArgs : EventArgs
	{
		/// <summary>
		/// Only the fields that match the state are kept. The rest stay null, whatever was passed
		/// in.
		/// </summary>
		private PublishOperationState _enPublishOperationState = PublishOperationState.None;
		private Exception _exception = null;
		private Lorneno.Server.PublishingService.Publication[] _arrPublications = null;
		

		/// <summary>
		/// Initializes a new instance of ActiveLorneno.Client.BusinessObjects.PublishEventArgs
		/// </summary>
		/// <param name="enPublishOperationState">State of the Operation.</param>
		/// <param name="arrPublications">Array of Publication objects returned from processing GetPublishedContent operation.</param>
		/// <param name="ex">Exception object representing the error if any.</param>
		public PublishEventArgs(PublishOperationState enPublishOperationState, Lorneno.Server.PublishingService.Publication[] arrPublications, Exception ex)
		{
			_enPublishOperationState = enPublishOperationState ;
			_arrPublications = null;
			_exception = null;
			// Publications are kept only for RetrieveComplete, and the exception only for the
			// three error states.
			switch(enPublishOperationState)
			{
				 case PublishOperationState.RetrieveComplete:
					 _arrPublications = arrPublications;
					break;

				 case PublishOperationState.PublishError:
				 case PublishOperationState.UnpublishError:
				 case PublishOperationState.RetrieveError:
					 _exception=ex;
					break;
			}
		}

		/// <summary>
		/// Returns the state of the publish operation that the event is associated with.
		/// </summary>
		public PublishOperationState OperationState
		{
			get
			{
				return _enPublishOperationState;
			}
		}

		/// <summary>
		/// Gets the exception occured during processing the publish operation.
		/// </summary>
		public Exception Exception
		{
			get
			{
				return _exception;
			}
		}

		/// <summary>
		/// Gets the array of Publication objects representing the content downloaded as part of GetPublishedContent operation.
		/// </summary>
		public Lorneno.Server.PublishingService.Publication[] ReceivedContent
		{
			get
			{
				return _arrPublications;
			}
		}
	}

	/// <summary>
	/// Delegate to be implemented by clients to be notified on completion of publish operation.
	/// </summary>
	/// <param name="args">Object of type ActiveLorneno.Client.BusinessObjects.PublishEventArgs containing information on the publish operation.</param>
	public delegate void PublishOperationCompletedDelegate(PublishEventArgs args);

	/// <summary>
	/// This class provides the following functionalities.
	/// 1> Publish
	///	2> Unpublish
	///	3> Retrieve published content
	///
	///	This class exposes the event PublishOperationCompleted to notify the clients regarding completion
	///	of the asynchronous operation initiated.
	/// </summary>
	public class PublishingServiceManager
	{
		private ConfigurationManager objConfigMgr = null;
		private Lorneno.Server.PublishingServiceAgent _PubSvcAgnt = null;
		
		public event PublishOperationCompletedDelegate PublishOperationCompleted;

		public PublishingServiceManager()
		{
			try
			{				
				objConfigMgr = ConfigurationManager.CreateConfiguration();
				// Get the service address from configuration.
		    	ConfigWebConnection[] arrWebConnConfig = objConfigMgr.GetWebConnectionConfiguration();
				ConfigMemberShip objConfigMemberShip=objConfigMgr.GetMemberShipConfiguration();
				// Index 3 of the web connection list is the publishing service entry. If the list
				// is shorter, IndexOutOfRangeException is not caught here. If the entry is null,
				// the agent stays null and every call ends in the error event.
				if(arrWebConnConfig[3] != null)
				{	
					_PubSvcAgnt = new Lorneno.Server.PublishingServiceAgent(arrWebConnConfig[3].ServiceAddress, objConfigMemberShip.MemberID, objConfigMgr.GetProxyInformation());
				}
			}
			catch(ConfigurationNotInitiliazedException ceni)
			{
				throw new ServiceMgrInitException("Unable to initialize the configuration manager.", ceni);
			}
			catch(ServiceAgentInitException saie)
			{
				throw new ServiceMgrInitException("Unable to initialize service agent.", saie);
			}

		}

		/// <summary>
		/// This method processes the GetPublishedContent request in synchronous mode.
		/// </summary>
		/// <param name="objMember">The member for whom the published content needs to be retrieved.</param>
		/// <returns>Returns set of publication objects.</returns>
		/// <remarks>
		/// Usually this method will be used in the context where there is no UI. For example Lorneno service. 
		/// Wherever there is UI refrain from using this method to avoid unnecessary blocking of the caller thread.
		/// </remarks>
		public Publication[] GetPublishedContent(Member objMember)
		{
		    // Errors are not thrown. They go to the PublishOperationCompleted event and the method
		    // returns null, so callers must both check for null and subscribe to learn why.
		    try
			{
				return _PubSvcAgnt.GetPublishedContent(Convert.ToWebPublishMember(objMember));
			}
			catch(Exception e)
			{
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.RetrieveError, null, e);
				FireOnPublishOperationCompleted(pea);
			}
			return null;
		}

		/// <summary>
		/// This method processes the GetPublishedContent request in asynchronous mode.
		/// </summary>
		/// <param name="objMember">The member for whom the published content needs to be retrieved.</param>
		/// <remarks>
		/// Client needs to register to the PublishOperationCompleted event of this object in order to get notifications regarding the info downloaded.
		/// </remarks>
		public void BeginGetPublishedContent(Member objMember)
		{
			try
			{
				_PubSvcAgnt.BeginGetPublishedContent(Convert.ToWebPublishMember(objMember),new GetPublishedContentCallbackDelegate(GetPublishedContentCallback));
			}
			catch(Exception e)
			{
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.RetrieveError, null, e);
				FireOnPublishOperationCompleted(pea);
			}
		}
		
		/// <summary>
		/// Runs when the async call finishes, on whatever thread the agent uses; InvokeDelegate
		/// moves each handler onto its own UI thread when needed.
		/// </summary>
		private void GetPublishedContentCallback(Publication[] arrPublications, AsyncResult result)
		{
			if(result.OperationState == AsyncOpState.Completed)
			{
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.RetrieveComplete,arrPublications, null);
				FireOnPublishOperationCompleted(pea);
			}
			else
			{				
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.RetrieveError, null, result.Exception);
				FireOnPublishOperationCompleted(pea);
			}
		}

		/// <summary>
		/// This method Publishes the file with the given info in synchronous mode.
		/// </summary>
		/// <param name="objMember">Object representing the member requesting the operation.</param>
		/// <param name="arrFiles">Array containing the info on the files.</param>
		/// <remarks>
		/// Usually this method will be used in the context where there is no UI. For example Lorneno service. 
		/// Wherever there is UI refrain from using this method to avoid unnecessary blocking of the caller thread.
		/// </remarks>
		public void Publish(Member objMember,LornenoFile[] arrFiles)
		{
			// Failures go only to the event; a caller with no subscriber never learns the publish
			// failed.
			try
			{
				_PubSvcAgnt.Publish(Convert.ToWebPublishMember(objMember),Convert.ToWebPublishFileArray(arrFiles));
			}
			catch(Exception e)
			{
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.PublishError, null, e);							
				FireOnPublishOperationCompleted(pea);				
			}
		}

		/// <summary>
		/// This method Publishes the file with the given info in asynchronous mode.
		/// </summary>
		/// <param name="objMember">Object representing the member requesting the operation.</param>
		/// <param name="arrFiles">Array containing the info on the files.</param>
		/// <remarks>
		/// Client needs to register to the PublishOperationCompleted event of this object in order to get notifications regarding the info downloaded.
		/// </remarks>
		public void BeginPublish(Member objMember, LornenoFile[] arrFiles)
		{
			try
			{
				_PubSvcAgnt.BeginPublish(Convert.ToWebPublishMember(objMember),Convert.ToWebPublishFileArray(arrFiles),new AsyncCallbackDelegate(PublishCallback));
			}
			catch(Exception e)
			{
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.PublishError, null, e);							
				FireOnPublishOperationCompleted(pea);			
			}
		}

		private void PublishCallback(AsyncResult result)
		{
			if(result.OperationState == AsyncOpState.Completed)
			{
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.PublishComplete,null, null);
				FireOnPublishOperationCompleted(pea);
			}
			else
			{				
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.PublishError, null, result.Exception);
				FireOnPublishOperationCompleted(pea);
			}
		}

		/// <summary>
		/// This method Unpublishes the file with the given info in synchronous mode.
		/// </summary>
		/// <param name="objMember">Object representing the member requesting the operation.</param>
		/// <param name="arrFiles">Array containing the info on the files.</param>
		/// <remarks>
		/// Usually this method will be used in the context where there is no UI. For example Lorneno service. 
		/// Wherever there is UI refrain from using this method to avoid unnecessary blocking of the caller thread.
		/// </remarks>
		public void Unpublish(Member objMember, LornenoFile[] arrFiles)
		{
			try
			{
				_PubSvcAgnt.Unpublish(Convert.ToWebPublishMember(objMember),Convert.ToWebPublishFileArray(arrFiles));
			}
			catch(Exception e)
			{
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.UnpublishError, null, e);
				FireOnPublishOperationCompleted(pea);
			}
		}
		
		/// <summary>
		/// This method Unpublishes the file with the given info in asynchronous mode.
		/// </summary>
		/// <param name="objMember">Object representing the member requesting the operation.</param>
		/// <param name="arrFiles">Array containing the info on the files.</param>
		/// <remarks>
		/// Client needs to register to the PublishOperationCompleted event of this object in order to get notifications regarding the info downloaded.
		/// </remarks>
		public void BeginUnpublish(Member objMember, LornenoFile[] arrFiles)
		{
			try
			{
				_PubSvcAgnt.BeginUnpublish(Convert.ToWebPublishMember(objMember),Convert.ToWebPublishFileArray(arrFiles),new AsyncCallbackDelegate(UnpublishCallback));
			}
			catch(Exception e)
			{
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.UnpublishError, null, e);
				FireOnPublishOperationCompleted(pea);
			}
		}

		private void UnpublishCallback(AsyncResult result)
		{
			if(result.OperationState == AsyncOpState.Completed)
			{
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.UnpublishComplete,null, null);
				FireOnPublishOperationCompleted(pea);
			}
			else
			{				
				PublishEventArgs pea=new PublishEventArgs(PublishOperationState.UnpublishError, null, result.Exception);
				FireOnPublishOperationCompleted(pea);
			}
		}

		private void FireOnPublishOperationCompleted(PublishEventArgs args)
		{
			ProcessDelegate(PublishOperationCompleted, new object[] {args});
		}

		/// <summary>
		/// Works on the invocation list so each handler can be marshalled on its own.
		/// </summary>
		private void ProcessDelegate(Delegate dlg, params object[] args)
		{
			Delegate eventHandler = dlg;

			if (eventHandler == null)
				return;

			Delegate[] listeners = eventHandler.GetInvocationList();
			foreach(Delegate listener in listeners)
				InvokeDelegate(listener, args);
		}

		private void InvokeDelegate(Delegate dlg, object[] args)
		{
			// A handler whose target is a control, or another ISynchronizeInvoke, is run on that
			// object's thread with a blocking Invoke. Other handlers run on the calling thread.
			ISynchronizeInvoke synchronizer = dlg.Target as ISynchronizeInvoke;
			if(synchronizer != null)
			{
				if (!synchronizer.InvokeRequired)
					dlg.DynamicInvoke(args);
				else
					synchronizer.Invoke(dlg, args);
			}
			else
				dlg.DynamicInvoke(args);
		}
	}
}
