/*
 * Describes one reference pool item together with its ranking: a Rank and a RankDetails set hang
 * off each item, and the string IDs mapped as RANKID, RANKDETAILSID and REFERENCEPOOLID link it to
 * them. The Type-taking constructor builds those parts and their IDs, while the parameterless one
 * leaves them null to be filled later. Clone builds an independent copy, copying the rank and the
 * four known rank detail kinds field by field rather than sharing the originals.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	[EntityMap("REFERENCEPOOLITEMS")]
	public class ReferencePoolItem : DataObject, IReferencePoolItem, IComparable, ICloneable, IDisposable
	{	
		private string _ReferencePoolItemID;
		private string _Name;
		private long _Size;
		private string _Location;								
		private string _sItemType; 
		private string _sReferencePoolID;

		private Rank _Rank;
		/// <summary>
		/// Set only by the typed constructor and exposed read-only; it is null for items made with
		/// the parameterless constructor.
		/// </summary>
		private Type _ActualType;
		private RankDetails _RankDetails;
		private DateTime _LastWriteTime;
		private string _sRankID;
		private string _sRankDetailsID;
		/// <summary>
		/// Leaves rank, rank details, their IDs, ActualType and ItemType all null, so callers must
		/// set them before relying on ItemRank or ItemRankDetails.
		/// </summary>
		public ReferencePoolItem() : base()
		{
			
		}

		public ReferencePoolItem(Type ActualType) 
		{
			_ActualType = ActualType;
			_RankDetails = new RankDetails();
			_Rank = new Rank();
			// Two fresh GUIDs. RankID is also written into the new Rank, so the item's RANKID and
			// the rank object start out equal, whereas RankDetailsID is kept only on the item.
			_sRankID = Guid.NewGuid().ToString();
			_sRankDetailsID = Guid.NewGuid().ToString();
			// ItemType holds the short type name, e.g. "LornenoFile" for typeof(LornenoFile), not
			// the namespace-qualified name.
			_sItemType = ActualType.Name;
			_Rank.RankID = _sRankID;												
		}

		public string Location 
		{
			get 
			{
				return _Location;
			}
			set 
			{
				_Location = value;
			}
		}

		public DateTime FileLastWriteTime
		{
			get
			{
				return _LastWriteTime;	
			}
			set
			{
				_LastWriteTime = value;
			}
		}
		

		[PropertyMap("ITEMID")]
		[PrimaryKey]
		public string ItemID 
		{
			get 
			{
				return _ReferencePoolItemID;
			}
			set 
			{
				_ReferencePoolItemID = value;
			}
		}

		public string ItemName 
		{
			get 
			{
				return this._Name;
			}
			set 
			{
				this._Name = value;
			}
		}

		/// <summary>
		/// The setter does not touch RankID, so after assigning a Rank whose RankID differs, the
		/// item's RankID and ItemRank.RankID hold different values until one is set to match.
		/// </summary>
		public Rank ItemRank 
		{
			get 
			{
				return _Rank;
			}
			set 
			{
				_Rank = value;
			}
		}

		[PropertyMap("RANKDETAILSID")]
		public string RankDetailsID 
		{
			get 
			{
				return _sRankDetailsID;
			}
			set 
			{
				_sRankDetailsID = value;
			}
		}
		

		public Type ActualType 
		{
			get 
			{
				return _ActualType;
			}
		}

		[PropertyMap("ITEMTYPE")]
		public string ItemType 
		{
			get 
			{
				return _sItemType;
			}
			set 
			{						
				this._sItemType = value;
			}
		}

		[PropertyMap("ITEMSIZE")]
		public long Size 
		{
			get 
			{
				return this._Size;
			}
			set 
			{
				this._Size = value;
			}
		}


		public RankDetails ItemRankDetails 
		{
			get 
			{
				return _RankDetails;
			}
			set 
			{
				_RankDetails = value;
			}
		}

		[PropertyMap("REFERENCEPOOLID")]
		public string ReferencePoolID 
		{
			get 
			{
				return _sReferencePoolID;
			}
			set 
			{		
				this._sReferencePoolID = value;
			}
		}

		[PropertyMap("RANKID")]
		public string RankID 
		{
			get 
			{
				return this._sRankID;
			}
			set 
			{		
				this._sRankID = value;						
			}
		}

		#region IComparable Members

		public int CompareTo(object obj)
		{
			return 0;
		}

		#endregion IComparable Members

		#region ICloneable Members

		/// <summary>
		/// Builds the copy through the typed constructor, so ActualType of the copy is always
		/// LornenoFile whatever this item was made with.
		/// </summary>
		public object Clone()
		{
			ReferencePoolItem oReferencePoolItem = new ReferencePoolItem(typeof(LornenoFile));
 
			oReferencePoolItem.ItemID = ItemID;
			oReferencePoolItem.Size = Size;
			oReferencePoolItem.Location = Location;
			oReferencePoolItem.ItemName = ItemName;
			oReferencePoolItem.ItemType = ItemType;
			oReferencePoolItem.RankDetailsID = RankDetailsID;
			oReferencePoolItem.RankID = RankID;
			oReferencePoolItem.ReferencePoolID = ReferencePoolID;
			// If ItemRank is null, the copy keeps the Rank its own constructor made, whose RankID
			// is a new GUID and not the copied RankID.
			Rank oRank = new Rank();
			if (ItemRank != null) 
			{
				oRank.RankValue = ItemRank.RankValue;
				oRank.RankID = ItemRank.RankID;
				oReferencePoolItem._Rank = oRank;
			}
            
			// Only SizeRank, TypeRank, UsageRank and LastWriteRank entries, looked up by short
			// type name, are carried over. Each copy gets only Points and Weight, so RankDetailsID
			// and Description stay unset and RankDetailID is whatever the new object's constructor
			// assigns.
			RankDetails oRankDetails = new RankDetails();

			SizeRank oSizeRank = new SizeRank();
			TypeRank oTypeRank = new TypeRank();
			UsageRank oUsageRank = new UsageRank();
			LastWriteRank oLastWriteRank = new LastWriteRank();
			// Nothing is copied if ItemRankDetails is null, which is the case for items made with the
			// parameterless constructor.
			if (ItemRankDetails != null && ItemRankDetails.Contains(typeof(SizeRank).Name)) 
			{
				oSizeRank.Points = ((IRankDetail)ItemRankDetails[typeof(SizeRank).Name]).Points;
				oSizeRank.Weight = ((IRankDetail)ItemRankDetails[typeof(SizeRank).Name]).Weight;
				oRankDetails.Add(typeof(SizeRank).Name,oSizeRank);
			}
			if (ItemRankDetails != null && ItemRankDetails.Contains(typeof(TypeRank).Name)) 
			{
				oTypeRank.Points = ((IRankDetail)ItemRankDetails[typeof(TypeRank).Name]).Points;
				oTypeRank.Weight = ((IRankDetail)ItemRankDetails[typeof(TypeRank).Name]).Weight;
				oRankDetails.Add(typeof(TypeRank).Name,oTypeRank);
			}

			if (ItemRankDetails != null && ItemRankDetails.Contains(typeof(UsageRank).Name)) 
			{
				oUsageRank.Points = ((IRankDetail)ItemRankDetails[typeof(UsageRank).Name]).Points;
				oUsageRank.Weight = ((IRankDetail)ItemRankDetails[typeof(UsageRank).Name]).Weight;
				oRankDetails.Add(typeof(UsageRank).Name,oUsageRank);
			}

			if (ItemRankDetails != null && ItemRankDetails.Contains(typeof(LastWriteRank).Name)) 
			{
				oLastWriteRank.Points = ((IRankDetail)ItemRankDetails[typeof(LastWriteRank).Name]).Points;
				oLastWriteRank.Weight = ((IRankDetail)ItemRankDetails[typeof(LastWriteRank).Name]).Weight;
				oRankDetails.Add(typeof(LastWriteRank).Name,oLastWriteRank);
			}
			// FileLastWriteTime is not copied, so the clone keeps DateTime.MinValue.
			oReferencePoolItem._RankDetails = oRankDetails;
			return oReferencePoolItem;
		}

		#endregion ICloneable Members
		#region IDisposable Members

		public void Dispose()
		{
			
		}

		#endregion IDisposable Members


	
	}
}
