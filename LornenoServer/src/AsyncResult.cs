/*
 * Carries the outcome of asynchronous service calls back to callers. AsyncResult pairs a
 * completion state with the exception behind an error, and the service agents pass it as the last
 * argument to their callback delegates. AsyncTimeoutCallbackInfo bundles an operation name with a
 * pending IAsyncResult for the thread-pool timeout wait that MemberManagementServiceAgent
 * registers. STRINGS holds error texts, plus the code that ExceptionHelper uses for disconnection
 * failures.
 */
using System;

namespace Lorneno.Server
{

	/// <summary>
	/// The agents' success paths pair Completed with a null Exception, while
	/// ExceptionHelper.GetRelevantAsyncResult builds only Error results.
	/// </summary>
	public enum AsyncOpState
	{
		Completed,
		Error,
		Cancelled
	}

	public class AsyncResult
	{
		private Exception _exception;
		private AsyncOpState _enOperationState;
		/// <summary>
		/// The constructor does not set this, so it stays null until a caller assigns AsyncState.
		/// </summary>
		private object _AsyncState ;
		/// <summary>
		/// ex is stored as given, and success paths pass null, so check OperationState before
		/// reading Exception.
		/// </summary>
		public AsyncResult(AsyncOpState enOperationState, Exception ex)
		{
			_exception = ex;
			_enOperationState = enOperationState;
		}		
		public Exception Exception
		{
			get
			{
				return _exception;
			}
		}
		public AsyncOpState OperationState
		{
			get
			{
				return _enOperationState;
			}
		}
		public object AsyncState
		{
			get
			{
				return _AsyncState;
			}
			set
			{
				_AsyncState = value;
			}
		}
	}

	/// <summary>
	/// State object that MemberManagementServiceAgent hands to
	/// ThreadPool.RegisterWaitForSingleObject. ar is the pending call whose wait handle is watched,
	/// and both of its uses pass true for hasReturn.
	/// </summary>
	internal sealed class AsyncTimeoutCallbackInfo
	{
		public string OperationName=string.Empty;
		public System.IAsyncResult ar;
		public bool hasReturn ;
		public AsyncTimeoutCallbackInfo()
		{}
		public AsyncTimeoutCallbackInfo(string Operation, IAsyncResult result, bool returns)
		{
			ar = result;
			hasReturn = returns;			
			// A null operation name is stored as empty, so OperationName stays non-null whichever
			// constructor is used.
			if(Operation == null)
				this.OperationName = string.Empty;
			else
				this.OperationName = Operation;			
		}


	}
	
	public class STRINGS
	{
		/// <summary>
		/// ExceptionHelper uses this both as the WebAccessException error code and as the resource
		/// key for its message, when a WebException is neither a protocol violation nor a receive
		/// failure.
		/// </summary>
		public const string ERR_SERVICEAGENT_DISCONNECTION = "36";
		public const string ERR_SERVICEAGENT_BEGINARBUS = "Error occured in the service agent while begin lorneno & error cause is client.";
		public const string ERR_SERVICEAGENT_LORNENO = "Error occured in the service agent while lorneno & error cause is client.";
		public const string ERR_SERVICEAGENT_ENDARBUS = "Error occured in the service agent while end lorneno & error cause is client.";
		public const string ERR_SERVICEAGENT_RETRIEVE = "Error occured in the service agent while retrieve & error cause is client.";
		public const string ERR_SERVICEAGENT_ENDRETRIEVE = "Error occured in the service agent while end retrieve & error cause is client.";
		public const string ERR_SERVICEAGENT_AUTHENTICATE = "Error occured in the service agent while authenticate & error cause is client.";
        public const string ERR_SERVICEAGENT_MemberShip = "Error occured in the service agent while MemberShip & error cause is client.";
		public const string ERR_SERVICEAGENT_GETSERVERIMAGE = "Error occured in the service agent while MemberShip & error cause is client.";
		public const string ERR_SERVICEAGENT_GETFILTERS = "Error occured in the service agent while retrieving filters & error cause is client.";
		public const string ERR_SERVICEAGENT_GETDEVICES = "Error occured in the service agent while retrieving devices & error cause is client.";
		public const string ERR_SERVICEAGENT_GETRECURRENCEPATTERN = "Error occured in the service agent while retrieving recurrence pattern & error cause is client.";
		public const string ERR_SERVICEAGENT_GETARBUSSINGCONFIGURATION = "Error occured in the service agent while retrieving arbussing configuration & error cause is client.";
	}
}
