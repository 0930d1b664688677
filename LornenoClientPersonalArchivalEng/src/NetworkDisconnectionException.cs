/*
 * Signals a lost network connection, derived directly from ApplicationException with the three
 * standard constructors for message and cause.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	public class NetworkDisconnectionException: ApplicationException
	{
		public NetworkDisconnectionException()
		{
		}
		public NetworkDisconnectionException(string message) 
			: base (message) 
		{
		}

		public NetworkDisconnectionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
