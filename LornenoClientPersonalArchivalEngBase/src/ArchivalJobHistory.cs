using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// One archival set written for a job (table ArchivalJobHistory). ArchivalSetWriteTime is UTC.
	/// A new history gets its own ArchivalJobHistoryID, by which it is updated and removed.
	/// </summary>
	[EntityMap("ArchivalJobHistory")]
	public class ArchivalJobHistory : DataObject
	{
		private string _ArchivalJobHistoryID, _ArchivalJobID, _ArchivalLocation, _ArchivalSetName, _IndexFilePath, _ArchivalMediaID;
		private ArchivalType _ArchivalOperationType;
		/// <summary>
		/// UTC; unset it stays DateTime.MinValue.
		/// </summary>
		private DateTime _ArchivalSetWriteTime;

		public ArchivalJobHistory()
		{
			// Each instance starts with a fresh GUID, so two new histories never share a key; one
			// read back needs its stored ID set over it.
			_ArchivalJobHistoryID = Guid.NewGuid().ToString();
		}

		[PropertyMap("ARCHIVALJOBHISTORYID")]
		[PrimaryKey]
		public string ArchivalJobHistoryID
		{
			get {return _ArchivalJobHistoryID;}
			set {_ArchivalJobHistoryID = value;}
		}

		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get {return _ArchivalJobID;}
			set {_ArchivalJobID = value;}
		}

		[PropertyMap("ARCHIVALOPERATIONTYPE")]
		public ArchivalType ArchivalOperationType
		{
			get {return _ArchivalOperationType;}
			set {_ArchivalOperationType = value;}
		}

		[PropertyMap("ARCHIVALSETWRITETIME")]
		public DateTime ArchivalSetWriteTime
		{
			get {return _ArchivalSetWriteTime;}
			set {_ArchivalSetWriteTime = value;}
		}

		[PropertyMap("ARCHIVALLOCATION")]
		public string ArchivalLocation
		{
			get {return _ArchivalLocation;}
			set {_ArchivalLocation = value;}
		}

		[PropertyMap("ARCHIVALSETNAME")]
		public string ArchivalSetName
		{
			get {return _ArchivalSetName;}
			set {_ArchivalSetName = value;}
		}

		/// <summary>
		/// Path of the index file written with this set, which carries the job and its file list.
		/// </summary>
		[PropertyMap("INDEXFILEPATH")]
		public string IndexFilePath
		{
			get {return _IndexFilePath;}
			set {_IndexFilePath = value;}
		}

		[PropertyMap("ARCHIVALMEDIAID")]
		public string ArchivalMediaID
		{
			get {return _ArchivalMediaID;}
			set {_ArchivalMediaID = value;}
		}
	}
}
