/*
 * Event data pairing an operation type with the share contents it affected; both values are fixed
 * by the constructor and exposed read-only.
 */
using System;

using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	public class ContentOperationEventArgs : EventArgs
	{
		private LornenoShareContent [] _arrASC;
	
		private CollSvcOpType _enCollSvcOpType;

		public CollSvcOpType OperationType
		{
			get { return _enCollSvcOpType; }
		}

		/// <summary>
		/// Returns the stored array reference itself, so callers can still change its elements.
		/// </summary>
		public LornenoShareContent [] LornenoShareContents
		{
			get {  return _arrASC; }
		}

		public ContentOperationEventArgs(CollSvcOpType enCollSvcOpType, LornenoShareContent [] arrASC)
		{
			_arrASC = arrASC;

			_enCollSvcOpType = enCollSvcOpType;
		}
	}
}
