/*
 * Event data pairing an operation type with the shares it affected; both values are fixed by the
 * constructor and exposed read-only.
 */
using System;

using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	public class ShareOperationEventArgs : EventArgs
	{
		private LornenoShare [] _arrAS;
	
		private CollSvcOpType _enCollSvcOpType;

		public CollSvcOpType OperationType
		{
			get { return _enCollSvcOpType; }
		}

		/// <summary>
		/// Returns the stored array reference itself, so callers can still change its elements.
		/// </summary>
		public LornenoShare [] LornenoShares
		{
			get {  return _arrAS; }
		}


		public ShareOperationEventArgs(CollSvcOpType enCollSvcOpType, LornenoShare [] arrAS)
		{
			_arrAS = arrAS;

			_enCollSvcOpType = enCollSvcOpType;
		}
	}
}
