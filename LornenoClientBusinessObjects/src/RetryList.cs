using System;
using System.Collections;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The IDs of the files whose transfer failed in a way worth trying again, and the number of
	/// retry rounds already made. A round takes the IDs (GetRetryList empties the list), so only
	/// files that fail again come back for the next round, and at most MAX_TRIES rounds are made.
	/// </summary>
	public class RetryList
	{
		private const int MAX_TRIES = 3;

		private ArrayList _arrIDs = new ArrayList();
		private int _iTries = 0;

		public RetryList()
		{
		}

		/// <summary>
		/// Adds the ID once, however often it fails in a round.
		/// </summary>
		public void AddEntry(string strID)
		{
			if (!_arrIDs.Contains(strID))
				_arrIDs.Add(strID);
		}

		public int Count()
		{
			return _arrIDs.Count;
		}

		public bool CanRetry()
		{
			return _iTries < MAX_TRIES;
		}

		public void AddTry()
		{
			_iTries++;
		}

		/// <summary>
		/// The IDs of this round; the list is left empty for the next.
		/// </summary>
		public ArrayList GetRetryList()
		{
			ArrayList arrIDs = _arrIDs;
			_arrIDs = new ArrayList();
			return arrIDs;
		}
	}
}
