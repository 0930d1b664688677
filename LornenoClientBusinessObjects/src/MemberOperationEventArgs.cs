/*
 * Event data pairing an operation type with the share members it affected; both values are fixed
 * by the constructor and exposed read-only.
 */
using System;

using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	public class MemberOperationEventArgs : EventArgs
	{
		private LornenoShareMember [] _arrASM;
	
		private CollSvcOpType _enCollSvcOpType;

		public CollSvcOpType OperationType
		{
			get { return _enCollSvcOpType; }
		}

		/// <summary>
		/// Returns the stored array reference itself, so callers can still change its elements.
		/// </summary>
		public LornenoShareMember [] LornenoShareMembers
		{
			get {  return _arrASM; }
		}

		public MemberOperationEventArgs(CollSvcOpType enCollSvcOpType, LornenoShareMember [] arrASM)
		{
			_arrASM = arrASM;

			_enCollSvcOpType = enCollSvcOpType;
		}
	}
}
