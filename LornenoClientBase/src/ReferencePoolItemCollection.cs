/*
 * Keeps reference pool items in an ArrayList sorted by RankComparer, plus a Hashtable mapping each
 * ItemID to that item's current index in the list, so a lookup by ID is a hash probe and an
 * indexed read. Every add, delete, update and Sort call re-sorts the list and then rewrites every
 * index, which keeps the two in step. The three events are static, so handlers see changes from
 * every collection instance.
 */
using System;
using System.Collections;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
	[Serializable]
	public class ReferencePoolItemCollection
	{		
		private Hashtable _ReferencePoolItems;
		private ArrayList _SortedList;
		public static event ReferencePoolItemHandler OnInsertItem;
		public static event ReferencePoolItemIDHandler OnDeleteItem;
		public static event ReferencePoolItemHandler OnUpdateItem;

		public ReferencePoolItemCollection()
		{
            _ReferencePoolItems = new Hashtable();	
			_SortedList = new ArrayList();						
		}


		/// <summary>
		/// The key is cast to string, so a non-string key throws InvalidCastException instead of
		/// returning null.
		/// </summary>
		public IReferencePoolItem this[object referencePoolItemID] 
		{
			get 
			{
				if (_ReferencePoolItems.Contains((string)referencePoolItemID)) 
				{					
					int nIndex = (int)_ReferencePoolItems[(string)referencePoolItemID];
					return (IReferencePoolItem)_SortedList[nIndex];
				}
				return null;
			}
		}

		public int Count
		{
			get
			{
				if (_SortedList != null)
				{
					return _SortedList.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		public void AddItem(IReferencePoolItem objReferencePoolItem) 
		{
			ArgumentValidation.CheckForNullReference(objReferencePoolItem,"ReferencePoolItem");
			ArgumentValidation.CheckForEmptyString(objReferencePoolItem.ItemID, "ReferencePoolItemID");
			// An item whose ItemID is already present is still appended; both stay in the list,
			// and the hashtable ends up pointing at whichever sorts later.
			_SortedList.Add(objReferencePoolItem);					
			_SortedList.Sort(new RankComparer(RankComparer.SortOrder.Ascending));																								
			for (int counter = 0; counter < _SortedList.Count; counter++) 
			{
				_ReferencePoolItems[((IReferencePoolItem)_SortedList[counter]).ItemID] = counter;
			}
			if(OnInsertItem != null)
			{
				OnInsertItem(objReferencePoolItem);
			}
		}

		public void DeleteItem(string sReferencePoolItemID) 
		{
			ArgumentValidation.CheckForEmptyString(sReferencePoolItemID,"ReferencePoolItemID");
			if(_ReferencePoolItems.Contains(sReferencePoolItemID))
			{
				// Re-indexing is needed because removal shifts later items down: with A, B, C at
				// 0, 1, 2, deleting B leaves C at 1, and the loop rewrites C's entry from 2 to 1.
				int nIndex = (int) _ReferencePoolItems[sReferencePoolItemID];
				_SortedList.RemoveAt(nIndex);				
				_ReferencePoolItems.Remove(sReferencePoolItemID);				
				_SortedList.Sort(new RankComparer(RankComparer.SortOrder.Ascending));
				for (int counter = 0; counter < _SortedList.Count; counter++) 
				{					
					_ReferencePoolItems[((IReferencePoolItem)_SortedList[counter]).ItemID] = counter;
				}
				if(OnDeleteItem != null)
				{
					OnDeleteItem(sReferencePoolItemID);
				}
			}						
		}

		public void UpdateItem(IReferencePoolItem objReferencePoolItem) 
		{
			ArgumentValidation.CheckForNullReference(objReferencePoolItem,"ReferencePoolItem");
			ArgumentValidation.CheckForEmptyString(objReferencePoolItem.ItemID, "ReferencePoolItemID");
			if(_ReferencePoolItems.Contains(objReferencePoolItem.ItemID))
			{
				// Sorting again is needed because the replacement may rank differently from the
				// item it replaces.
				int nIndex = (int) _ReferencePoolItems[objReferencePoolItem.ItemID];				
				_SortedList[nIndex] = objReferencePoolItem;
				_SortedList.Sort(new RankComparer(RankComparer.SortOrder.Ascending));
				for (int counter = 0; counter < _SortedList.Count; counter++) 
				{
					_ReferencePoolItems[((IReferencePoolItem)_SortedList[counter]).ItemID] = counter;
				}
			}						
			// Raised whether or not the ID was found, even though nothing changes in the not-found
			// case.
			if(OnUpdateItem != null)
			{
				OnUpdateItem(objReferencePoolItem);
			}
		}

		public IReferencePoolItem GetItem(string sReferencePoolItemID) 
		{
			// Unlike Contains, no empty-string check is made; a null ID makes Hashtable.Contains
			// throw ArgumentNullException.
			if(_ReferencePoolItems.Contains(sReferencePoolItemID))
			{
				int nIndex = (int) _ReferencePoolItems[sReferencePoolItemID];
				return (IReferencePoolItem)_SortedList[nIndex];
			}
			else
			{
				return null;
			}
		}
		
		public bool Contains(string sReferencePoolItemID) 
		{
			ArgumentValidation.CheckForEmptyString(sReferencePoolItemID,"ReferencePoolItemID");
			if (_ReferencePoolItems == null)
			{
				return false;
			}
			return _ReferencePoolItems.Contains(sReferencePoolItemID);				
		}
		
		/// <summary>
		/// A descending order lasts only until the next add, delete or update, since each of those
		/// re-sorts ascending.
		/// </summary>
		public void Sort(RankComparer.SortOrder sortOrder) 
		{
			_SortedList.Sort(new RankComparer(sortOrder));
			for (int counter = 0; counter < _SortedList.Count; counter++) 
			{
				_ReferencePoolItems[((IReferencePoolItem)_SortedList[counter]).ItemID] = counter;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _SortedList.GetEnumerator();
		}
	}
}
