using System;
using System.Collections;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Archival files keyed by ArchivalFileID; further indexes (such as ClientLocation) come from
	/// AddIndexer. TotalData is the summed FileSize of the files held, kept over add, remove, set
	/// and clear. Serializable because the index file of an archival set carries it.
	/// </summary>
	[Serializable]
	public class ArchivalFiles : IndexedCollectionBase
	{
		private long _TotalData;

		public ArchivalFiles() : base("ArchivalFileID", typeof(ArchivalFile))
		{
		}

		public long TotalData
		{
			get {return _TotalData;}
		}

		#region Process Events

		protected override void OnInsertComplete(object value)
		{
			base.OnInsertComplete(value);
			_TotalData += ((ArchivalFile)value).FileSize;
		}

		protected override void OnBulkInsertComplete(object values)
		{
			base.OnBulkInsertComplete(values);
			foreach(ArchivalFile objAF in (IEnumerable)values)
				_TotalData += objAF.FileSize;
		}

		protected override void OnRemoveComplete(object value)
		{
			base.OnRemoveComplete(value);
			_TotalData -= ((ArchivalFile)value).FileSize;
		}

		protected override void OnBulkRemoveComplete(object values)
		{
			base.OnBulkRemoveComplete(values);
			foreach(ArchivalFile objAF in (IEnumerable)values)
				_TotalData -= objAF.FileSize;
		}

		/// <summary>
		/// A replaced entry leaves the total and the new one enters it; the old value is null when
		/// the key was not held before.
		/// </summary>
		protected override void OnSetComplete(object oldValue, object newValue)
		{
			base.OnSetComplete(oldValue, newValue);
			if(oldValue != null)
				_TotalData -= ((ArchivalFile)oldValue).FileSize;
			_TotalData += ((ArchivalFile)newValue).FileSize;
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			_TotalData = 0;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The file's ArchivalFileID is used as the key, so it must be set before the call.
		/// </summary>
		public void Add(ArchivalFile objAF)
		{
			base.Add(objAF.ArchivalFileID, objAF);
		}

		public void Remove(ArchivalFile objAF)
		{
			base.Remove(objAF.ArchivalFileID);
		}

		/// <summary>
		/// The inner table of the files, keyed by ArchivalFileID.
		/// </summary>
		public Hashtable GetObject()
		{
			return InnerHashtable;
		}

		#endregion

		/// <summary>
		/// Looks up an entry through the primary-key index, ArchivalFileID.
		/// </summary>
		public ArchivalFile this[Object key]
		{
			get
			{
				return (ArchivalFile) base[_sPrimaryKey, key];
			}
			set
			{
				base[_sPrimaryKey, key] = value;
			}
		}
	}
}
