using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Recycled archival files keyed by RecycleArchivalFileID.
	/// </summary>
	public class RecycleArchivalFiles : IndexedCollectionBase
	{
		public RecycleArchivalFiles() : base("RecycleArchivalFileID", typeof(RecycleArchivalFile))
		{
		}

		/// <summary>
		/// The file's RecycleArchivalFileID is used as the key, so it must be set before the call.
		/// </summary>
		public void Add(RecycleArchivalFile objRAF)
		{
			base.Add(objRAF.RecycleArchivalFileID, objRAF);
		}

		public void Remove(RecycleArchivalFile objRAF)
		{
			base.Remove(objRAF.RecycleArchivalFileID);
		}
	}
}
