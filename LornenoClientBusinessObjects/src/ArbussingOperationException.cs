/*
 * Declares a sealed serializable exception whose constructors only forward their arguments to
 * ApplicationException.
 */
using System;

namespace Lorneno.Client.BusinessObjects
{
	[Serializable]
	public sealed class ArbussingOperationException : ApplicationException
	{
		public ArbussingOperationException() : base() { }
		public ArbussingOperationException(string Message) : base(Message) { }
		/// <summary>
		/// Passes ex to the base as the inner exception.
		/// </summary>
		public ArbussingOperationException(string Message, Exception ex) : base(Message, ex) { }
	}
}
