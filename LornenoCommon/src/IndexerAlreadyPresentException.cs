/*
 * Defines an exception type derived from ApplicationException that passes each constructor's
 * arguments straight to the base.
 */
using System;

namespace Lorneno.Common
{
	public class IndexerAlreadyPresentException : ApplicationException
	{
		public IndexerAlreadyPresentException() : base()
		{
		}

		public IndexerAlreadyPresentException(String Message) : base(Message)
		{
		}

		/// <summary>
		/// Passes ex to the base as the inner exception, so handlers can still see the underlying
		/// cause.
		/// </summary>
		public IndexerAlreadyPresentException(String Message, Exception ex) : base(Message, ex)
		{
		}

	}
}
