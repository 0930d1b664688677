using System;
using System.Collections;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Puts items in the reference pool, ranked by the weights of the pool's rank details (the
	/// rank of an item is the sum of each rank detail's points times its weight), and reports each
	/// change or failure through its events.
	/// </summary>
	public class ReferencePoolManager : IDisposable
	{
		public static event ReferencePoolItemHandler OnInsert;
		public static event ReferencePoolItemHandler OnUpdate;
		public static event ReferencePoolItemIDHandler OnDelete;
		public static event ReferencePoolErrorHandler OnItemInsertError;
		public static event ReferencePoolErrorHandler OnItemUpdateError;
		public static event ReferencePoolErrorHandler OnItemDeleteError;

		private IReferencePool _objReferencePool;
		/// <summary>
		/// The rank weights of each kind of pool, by the pool's type.
		/// </summary>
		private Hashtable _htRankDetails = new Hashtable();

		public ReferencePoolManager()
		{
		}

		public void CreateReferencePool(IReferencePool objReferencePool)
		{
			_objReferencePool = objReferencePool;
		}

		public void SetReferencePoolInfo(Type typPool, RankDetails objRankDetails)
		{
			_htRankDetails[typPool] = objRankDetails;
		}

		public bool Contains(string sReferencePoolItemID)
		{
			return _objReferencePool != null && _objReferencePool.Contains(sReferencePoolItemID);
		}

		public IReferencePoolItem GetReferencePoolItem(string sReferencePoolItemID)
		{
			return _objReferencePool.GetItem(sReferencePoolItemID);
		}

		public void AddReferencePoolItem(ReferencePoolItem objReferencePoolItem)
		{
			try
			{
				SetRank(objReferencePoolItem);
				_objReferencePool.AddItem(objReferencePoolItem);
			}
			catch (Exception ex)
			{
				if (OnItemInsertError != null)
					OnItemInsertError(ex.Message, ex);
				return;
			}
			if (OnInsert != null)
				OnInsert(objReferencePoolItem);
		}

		public void UpdateReferencePoolItem(ReferencePoolItem objReferencePoolItem)
		{
			try
			{
				SetRank(objReferencePoolItem);
				_objReferencePool.UpdateItem(objReferencePoolItem);
			}
			catch (Exception ex)
			{
				if (OnItemUpdateError != null)
					OnItemUpdateError(ex.Message, ex);
				return;
			}
			if (OnUpdate != null)
				OnUpdate(objReferencePoolItem);
		}

		public void DeleteReferencePoolItem(string sReferencePoolItemID)
		{
			try
			{
				_objReferencePool.DeleteItem(sReferencePoolItemID);
			}
			catch (Exception ex)
			{
				if (OnItemDeleteError != null)
					OnItemDeleteError(ex.Message, ex);
				return;
			}
			if (OnDelete != null)
				OnDelete(sReferencePoolItemID);
		}

		/// <summary>
		/// The item's rank: its rank details' points, each times the weight of that rank detail.
		/// </summary>
		private void SetRank(ReferencePoolItem objReferencePoolItem)
		{
			RankDetails objWeights = (RankDetails)_htRankDetails[_objReferencePool.GetType()];
			double dRank = 0;
			foreach (DictionaryEntry objEntry in objReferencePoolItem.ItemRankDetails)
			{
				if (objWeights != null && objWeights[objEntry.Key] != null)
					dRank += ((IRankDetail)objEntry.Value).Points * ((IRankDetail)objWeights[objEntry.Key]).Weight;
			}
			objReferencePoolItem.ItemRank.RankValue = (float)dRank;
		}

		public void Dispose()
		{
			_objReferencePool = null;
		}
	}
}
