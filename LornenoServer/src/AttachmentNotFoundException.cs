using System;
using Lorneno.Common;

namespace Lorneno.Server
{
	/// <summary>
	/// Thrown by DimeHelper when the SOAP context holds no attachment of the asked name.
	/// </summary>
	public class AttachmentNotFoundException : BaseApplicationException
	{
		public AttachmentNotFoundException(string Message) : base(Message)
		{
		}
	}
}
