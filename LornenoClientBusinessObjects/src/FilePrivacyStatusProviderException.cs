using System;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Raised by FilePrivacyStatusProvider for configuration, service-agent and status-file
	/// failures. The constructors that take an exception keep the original error as the inner
	/// exception.
	/// </summary>
	public class FilePrivacyStatusProviderException : BaseApplicationException
	{
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public FilePrivacyStatusProviderException():base()
		{
			
		}
		
		/// <summary>
		/// Constructor to throw custom message to handle the exception
		/// </summary>
		/// <param name="Message">Custom Message</param>
		public FilePrivacyStatusProviderException(String Message):base(Message)
		{
			
		}
		
		/// <summary>
		/// Constructor to throw custom message to handle the exception
		/// </summary>
		/// <param name="Message">Custom Message</param>
		/// <param name="ex">Wrap the System Exception</param>
		public FilePrivacyStatusProviderException(String Message , Exception ex):base(Message,ex)
		{
			
		}

		/// <summary>
		/// Constructor with Errorcode
		/// </summary>
		public FilePrivacyStatusProviderException(String Message, Exception ex, String errorCode, String exceptionSeverity, bool IsRecoverable, string resolution) : base(Message,ex,errorCode,exceptionSeverity,IsRecoverable,resolution){}
	}
}
