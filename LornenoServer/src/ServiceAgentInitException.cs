using System;
using Lorneno.Common;

namespace Lorneno.Server
{
	/// <summary>
	/// Thrown by a service agent's constructor when its URL or proxy settings are missing.
	/// </summary>
	public class ServiceAgentInitException : BaseApplicationException
	{
		public ServiceAgentInitException(string Message) : base(Message)
		{
		}
	}
}
