/*
 * Orders IReferencePoolItem objects by their ItemRank.RankValue, ascending or descending as chosen
 * at construction, ascending by default.
 */
using System;
using System.Collections;
namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for RankComparer.
	/// </summary>
	public class RankComparer:ICollection,IComparer
	{
		public enum SortOrder
		{
			Ascending,
			Descending
		}
	
		SortOrder _sortOrder;
	 	
public RankComparer()
		{
			_sortOrder=SortOrder.Ascending;
		}
		public RankComparer(SortOrder sortOrder)
		{
			_sortOrder=sortOrder;
		}
		/// <summary>
		/// A null x sorts first even when y is also null, a null y sorts last, and the same
		/// reference counts as equal. Otherwise values 2 and 5 give -1 ascending and 1 descending,
		/// and a non-IReferencePoolItem argument throws InvalidCastException.
		/// </summary>
		int IComparer.Compare(object x, object y ) 
		{
			if(x==null)return(-1);
			if(y==null)return(1);
			if(x==y)return(0);
			
			IReferencePoolItem t1=(IReferencePoolItem)x;
			IReferencePoolItem t2=(IReferencePoolItem)y;
			if(_sortOrder==SortOrder.Ascending)
			{
				if(t1.ItemRank.RankValue==t2.ItemRank.RankValue)return(0);
				else
				{
					if(t1.ItemRank.RankValue<t2.ItemRank.RankValue)return(-1);
					return(1);
				}
			}
			// In descending mode, a higher RankValue comes first.
			if(t1.ItemRank.RankValue==t2.ItemRank.RankValue)return(0);
			if(t1.ItemRank.RankValue>t2.ItemRank.RankValue)return(-1);
			return(1);
		}


		
		public bool	IsSynchronized
		{get{return(false);}}
		
		public int Count
		{get{return(0);}}
		
		public  void  CopyTo(Array array,int index)
		{}
		
		public	object SyncRoot
		{get{return(null);}}
		
		public IEnumerator 	GetEnumerator()
		{return(null);}

	}
}
