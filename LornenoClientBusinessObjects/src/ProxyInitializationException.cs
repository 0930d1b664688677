namespace Lorneno.Client.BusinessObjects
{
	using System;
	using Lorneno.Common;

	/// <summary>
	/// Summary description for ProxyInitializationException.
	/// </summary>
	public class ProxyInitializationException : BaseApplicationException
	{
		/// <summary>
		/// Instantiates the new instance of class <see cref="ProxyInitializationException"/>
		/// </summary>
		public ProxyInitializationException()
		{
		}

		/// <summary>
		/// Instantiates the new instance of class <see cref="ProxyInitializationException"/> with the error message
		/// </summary>
		/// <param name="message">Error Message</param>
		public ProxyInitializationException(string message) : base(message)
		{
		}

		/// <summary>
		/// Instantiates the new instance of class <see cref="ProxyInitializationException"/> with the error message and the source exception
		/// </summary>
		/// <param name="message">Error Message</param>
		/// <param name="exception">Source Exception</param>
		public ProxyInitializationException(string message, Exception exception) : base(message, exception)
		{
		}

		/// <summary>
		/// Constructors for Proxy Initialization Exception
		/// </summary>
		public ProxyInitializationException(string message, Exception exception, string errorCode,
			string exceptionSeverity, bool IsRecoverable, string resolution)
			: base(message, exception, errorCode, exceptionSeverity, IsRecoverable, resolution)
		{
		}
	}
}
