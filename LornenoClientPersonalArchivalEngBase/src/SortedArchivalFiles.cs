using System;
using System.Collections;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// The files of an archival run in the order they are put into archival sets: Sort orders
	/// them by ClientLocation, which keeps the files of a folder together. TotalData is their
	/// summed FileSize.
	/// </summary>
	public class SortedArchivalFiles : CollectionBase
	{
		private long _TotalData;

		public long TotalData
		{
			get {return _TotalData;}
		}

		public int Add(ArchivalFile objAF)
		{
			return List.Add(objAF);
		}

		/// <summary>
		/// A file that is not in the list is passed over: after each batch the archival manager
		/// removes every file of the set so far, also those of earlier batches.
		/// </summary>
		public void Remove(ArchivalFile objAF)
		{
			if(List.Contains(objAF))
				List.Remove(objAF);
		}

		public void Sort()
		{
			InnerList.Sort(new ClientLocationComparer());
		}

		protected override void OnInsertComplete(int index, object value)
		{
			_TotalData += ((ArchivalFile)value).FileSize;
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			_TotalData -= ((ArchivalFile)value).FileSize;
		}

		protected override void OnClearComplete()
		{
			_TotalData = 0;
		}

		private class ClientLocationComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return string.CompareOrdinal(((ArchivalFile)x).ClientLocation, ((ArchivalFile)y).ClientLocation);
			}
		}
	}
}
