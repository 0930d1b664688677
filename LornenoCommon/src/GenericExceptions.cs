/*
 * Defines a family of exceptions rooted at BaseApplicationException, which extends
 * ApplicationException and can carry an error code, severity, recoverable flag and resolution
 * text. All of the subclasses offer the same four constructor shapes and pass them straight to the
 * base. LornenoServerException also records server-side error details, and its five-argument
 * constructor builds a chained inner exception from them.
 */
using System;

namespace Lorneno.Common
{
	/// <summary>
	/// Application Base Exception. All Exceptions must derive from this.
	/// </summary>
	public class BaseApplicationException : ApplicationException
	{
		/// <summary>
		/// These four fields are set only by the six-argument constructor and have no setters, so
		/// they never change after construction; the other constructors leave the strings null and
		/// the flag false.
		/// </summary>
		private string _errorCode;
		private string _exceptionSeverity;
		private bool _IsRecoverable;
		private string _Resolution;

		public BaseApplicationException()
		{
		}

		public BaseApplicationException(string message)
			: base(message)
		{
		}

		public BaseApplicationException(string message, Exception ex)
			: base(message, ex)
		{
		}

		/// <summary>
		/// This is the only base constructor that fills the extra fields, and every subclass's
		/// six-argument constructor forwards here unchanged.
		/// </summary>
		public BaseApplicationException(string message, Exception exception, string errorCode, string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(message, exception)
		{
			this._errorCode = errorCode;
			this._exceptionSeverity = exceptionSeverity;
			this._IsRecoverable = IsRecoverable;
			this._Resolution = resolution;
		}
		
		public string ErrorCode
		{
			get { return _errorCode; }
		}
		
		public string Severity
		{
			get { return _exceptionSeverity; }
		}
		
		/// <summary>
		/// False whenever any constructor other than the six-argument one was used, so callers
		/// cannot tell "not recoverable" from "not specified".
		/// </summary>
		public bool IsRecoverable
		{
			get { return _IsRecoverable; }
		}
		
		public string Resolution
		{
			get { return _Resolution; }
		}
	}

	/// <summary>
	/// Any Exception that occurs during web service call
	/// </summary>
	public class ServiceAgentException : BaseApplicationException
	{
		public ServiceAgentException()
		{
		}

		public ServiceAgentException(string Message) : base(Message)
		{
		}

		public ServiceAgentException(string Message, Exception ex) : base(Message, ex)
		{
		}
				
		public ServiceAgentException(string message, Exception ex, string errrCode,string exceptionSeverity,bool IsRecoverable,string resolution):base(message,ex,errrCode,exceptionSeverity, IsRecoverable,resolution)
		{
		}
	}

	/// <summary>
	/// Any Exception that occurs during web service call
	/// </summary>
	public class WebAccessException : BaseApplicationException
	{
		public WebAccessException()
		{
		}

		public WebAccessException(string Message) : base(Message)
		{
		}

		public WebAccessException(string Message, Exception ex) : base(Message, ex)
		{
		}

		public WebAccessException(string message, Exception ex, string errrCode,string exceptionSeverity,bool IsRecoverable,string resolution):base(message,ex,errrCode,exceptionSeverity, IsRecoverable,resolution)
		{
		}
	}

	

	/// <summary>
	/// Any error applicable to Protocolwhile communicating with web service.
	/// </summary>
	public class LornenoProtocolViolationException : BaseApplicationException
	{
		public LornenoProtocolViolationException()
		{
		}

		public LornenoProtocolViolationException(string Message) : base(Message)
		{
		}

		public LornenoProtocolViolationException(string Message, Exception ex) : base(Message, ex)
		{
		}

		public LornenoProtocolViolationException(string message, Exception ex, string errorCode,string exceptionSeverity,bool IsRecoverable,string resolution):base(message,ex,errorCode,exceptionSeverity, IsRecoverable,resolution)
		{
		}
	}
	
	/// <summary>
	/// Any recieve exception from web service.
	/// </summary>
	public class RecieveFailureException : BaseApplicationException
	{
		public RecieveFailureException()
		{
		}

		public RecieveFailureException(string Message) : base(Message)
		{
		}

		public RecieveFailureException(string Message, Exception ex) : base(Message, ex)
		{
		}

		public RecieveFailureException(string message, Exception ex, string errorCode,string exceptionSeverity,bool IsRecoverable,string resolution):base(message,ex,errorCode,exceptionSeverity, IsRecoverable,resolution)
		{
		}
	}

	/// <summary>
	/// Error while preparing soap headers, Digesting or signring
	/// </summary>
	public class InvalidSoapHeaderException : BaseApplicationException
	{
		public InvalidSoapHeaderException()
		{
		}

		public InvalidSoapHeaderException(string Message) : base(Message)
		{
		}

		public InvalidSoapHeaderException(string Message, Exception ex) : base(Message, ex)
		{
		}

		public InvalidSoapHeaderException(string message, Exception ex, string errorCode,string exceptionSeverity,bool IsRecoverable,string resolution):base(message,ex,errorCode, exceptionSeverity, IsRecoverable,resolution)
		{
		}
	}
	
	/// <summary>
	/// Follows the same pattern as its siblings: four constructors forwarding to
	/// BaseApplicationException, with no added state.
	/// </summary>
	public class WebServiceCallTimeout : BaseApplicationException
	{
		public WebServiceCallTimeout()
		{
		}

		public WebServiceCallTimeout(string Message) : base(Message)
		{
		}

		public WebServiceCallTimeout(string Message, Exception ex) : base(Message, ex)
		{
		}

		public WebServiceCallTimeout(string message, Exception ex, string errorCode,string exceptionSeverity,bool IsRecoverable,string resolution):base(message,ex,errorCode, exceptionSeverity, IsRecoverable,resolution)
		{
		}
	}

	/// <summary>
	/// Exception returned by Lorneno when reported by Server.
	/// </summary>
	public class LornenoServerException : BaseApplicationException
	{
		/// <summary>
		/// These are filled only by the five-argument constructor below; the other four
		/// constructors leave all of them null.
		/// </summary>
		private string _errorCodeName;
		private string _errorMessage;
		private Exception _exception;
		private string _details;
		
		public LornenoServerException()
		{
		}

		public LornenoServerException(string Message) : base(Message)
		{
		}

		public LornenoServerException(string Message, Exception ex) : base(Message, ex)
		{
		}

		public LornenoServerException(string message, Exception ex, string errorCode,string exceptionSeverity,bool IsRecoverable,string resolution):base(message,ex,errorCode,exceptionSeverity, IsRecoverable,resolution)
		{
		}
		
		/// <summary>
		/// Chains to the six-argument constructor, so the base fields are set before this body
		/// runs. Message becomes errorMessage, and InnerException is a new Exception whose message
		/// is details and whose own inner exception is ex. ErrorCode is errorCode, Severity and
		/// Resolution are null, and IsRecoverable is false. For example, errorCode "E1" with
		/// details "d" gives ErrorCode "E1" and InnerException.Message "d".
		/// </summary>
		public LornenoServerException(string errorCodeName, string errorCode, string errorMessage, string details, Exception ex) : this(errorMessage, new Exception(details, ex), errorCode, null, false, null)
		{
			this._errorCodeName = errorCodeName;
			this._errorMessage = errorMessage;
			this._exception = ex;
			this._details = details;
		}
		
		public string ErrorCodeName
		{
			get { return _errorCodeName; }
		}
		
		public string Details
		{
			get { return _details; }
		}
		
		/// <summary>
		/// When built by the five-argument constructor this holds the same string as Message.
		/// </summary>
		public string ErrorMessage
		{
			get { return _errorMessage; }
		}
		
		/// <summary>
		/// Returns the ex passed to the five-argument constructor, which also sits at
		/// InnerException.InnerException, and is null for every other constructor.
		/// </summary>
		public Exception Exception
		{
			get { return _exception; }
		}
	}
}
