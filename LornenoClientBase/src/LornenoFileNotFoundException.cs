using System;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// This file holds wrapper exceptions for the processing, returned over the remote connection 
	/// from the server back to the client, so that it can be represented locally on the client.
	/// </summary>
	#region heavyweight Remote exceptions
    
	/// <summary>
	/// A File not found exception, as returned by the Lorneno server
	/// </summary>
	public class LornenoFileNotFoundException : ApplicationException
	{
		/// <summary>
		/// With no message given, the base ApplicationException supplies its default text.
		/// </summary>
		public LornenoFileNotFoundException() : base()
		{}

		public LornenoFileNotFoundException(string sMessage) : base (sMessage)
		{}

		/// <summary>
		/// Keeps the given exception as InnerException so the underlying cause stays visible on the
		/// client.
		/// </summary>
		public LornenoFileNotFoundException(string sMessage, Exception innerException) : base (sMessage, innerException)
		{}
	}
	#endregion
}
