/*
 * Holds one membership record as a serializable data object. Each private field backs exactly one
 * property, and every property carries Persistable and a PropertyMap of the same name, with
 * MemberShipID marked as the primary key.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	[Serializable]
	[EntityMap("MemberShip")]
	public class MemberShip : DataObject
	{	
		private string _MemberShipID;
		private long   _SpaceAllocated;
		private long   _SpaceOccupied;
		private long   _Balance;
		private DateTime _TransactionDate;
		private DateTime _ExpirationDate;
		/// <summary>
		/// Leaves every field at its default: a null ID, zero for the space and balance figures,
		/// and DateTime.MinValue for both dates.
		/// </summary>
		public MemberShip()
		{			
		}			
		[PrimaryKey]
		[PropertyMap("MemberShipID")]
		[Persistable]
		public string MemberShipID
		{
			get
			{
				return _MemberShipID;
			}
			set
			{
				_MemberShipID = value;
			}
		}
		[PropertyMap("SpaceAllocated")]
		[Persistable]
		public long SpaceAllocated
		{
			get
			{
				return _SpaceAllocated;
			}
			set
			{
				// Setters store values as given with no range checks, so nothing ties
				// SpaceOccupied to SpaceAllocated.
				_SpaceAllocated = value;
			}
		}
		[PropertyMap("SpaceOccupied")]
		[Persistable]
		public long SpaceOccupied
		{
			get
			{
				return _SpaceOccupied;
			}
			set
			{
				_SpaceOccupied = value;
			}
		}	
		[PropertyMap("Balance")]
		[Persistable]
		public long Balance
		{
			get
			{
				return _Balance;
			}
			set
			{
				_Balance = value;
			}
		}	
		[PropertyMap("TransactionDate")]
		[Persistable]
		public DateTime TransactionDate
		{
			get
			{
				return _TransactionDate;
			}	
			set
			{
				_TransactionDate = value;
			}
		}	
		[PropertyMap("ExpirationDate")]
		[Persistable]
		public DateTime ExpirationDate
		{
			get
			{
				return _ExpirationDate;
			}
			set
			{
				_ExpirationDate = value;
			}
		}
	}
}
