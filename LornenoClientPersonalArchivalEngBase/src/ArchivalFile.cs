using System;
using System.IO;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A file in the archival list of a job (table ArchivalFile). It is also binary-serialized
	/// inside the index file written with each archival set. The dates are stored as given:
	/// Created, Modified and Accessed in local time cut to the second, the set write times in UTC.
	/// </summary>
	[Serializable]
	[EntityMap("ArchivalFile")]
	public class ArchivalFile : DataObject, ICloneable
	{
		private string _ArchivalFileID, _ArchivalJobID, _ClientLocation, _Name, _Tag, _MemberID,
			_CompressionVersion, _ServerLocation, _LastArchivedLocation,
			_Reserved0, _Reserved1, _Reserved2, _Reserved3, _Reserved4;
		private long _FileSize, _CompressedSize;
		private ArchivalFileState _FileState;
		private ArchivalEntityType _ContentType;
		private DateTime _Created, _Modified, _Accessed, _LastArchived, _ArchivalSetWriteTime, _FullArchivalSetWriteTime;

		public ArchivalFile()
		{
		}

		[PropertyMap("ARCHIVALFILEID")]
		[PrimaryKey]
		public string ArchivalFileID
		{
			get {return _ArchivalFileID;}
			set {_ArchivalFileID = value;}
		}

		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get {return _ArchivalJobID;}
			set {_ArchivalJobID = value;}
		}

		[PropertyMap("CLIENTLOCATION")]
		public string ClientLocation
		{
			get {return _ClientLocation;}
			set {_ClientLocation = value;}
		}

		[PropertyMap("NAME")]
		public string Name
		{
			get {return _Name;}
			set {_Name = value;}
		}

		[PropertyMap("TAG")]
		public string Tag
		{
			get {return _Tag;}
			set {_Tag = value;}
		}

		[PropertyMap("MEMBERID")]
		public string MemberID
		{
			get {return _MemberID;}
			set {_MemberID = value;}
		}

		[PropertyMap("COMPRESSIONVERSION")]
		public string CompressionVersion
		{
			get {return _CompressionVersion;}
			set {_CompressionVersion = value;}
		}

		[PropertyMap("SERVERLOCATION")]
		public string ServerLocation
		{
			get {return _ServerLocation;}
			set {_ServerLocation = value;}
		}

		[PropertyMap("LASTARCHIVEDLOCATION")]
		public string LastArchivedLocation
		{
			get {return _LastArchivedLocation;}
			set {_LastArchivedLocation = value;}
		}

		[PropertyMap("RESERVED0")]
		public string Reserved0
		{
			get {return _Reserved0;}
			set {_Reserved0 = value;}
		}

		[PropertyMap("RESERVED1")]
		public string Reserved1
		{
			get {return _Reserved1;}
			set {_Reserved1 = value;}
		}

		[PropertyMap("RESERVED2")]
		public string Reserved2
		{
			get {return _Reserved2;}
			set {_Reserved2 = value;}
		}

		[PropertyMap("RESERVED3")]
		public string Reserved3
		{
			get {return _Reserved3;}
			set {_Reserved3 = value;}
		}

		[PropertyMap("RESERVED4")]
		public string Reserved4
		{
			get {return _Reserved4;}
			set {_Reserved4 = value;}
		}

		[PropertyMap("FILESIZE")]
		public long FileSize
		{
			get {return _FileSize;}
			set {_FileSize = value;}
		}

		[PropertyMap("COMPRESSEDSIZE")]
		public long CompressedSize
		{
			get {return _CompressedSize;}
			set {_CompressedSize = value;}
		}

		[PropertyMap("FILESTATE")]
		public ArchivalFileState FileState
		{
			get {return _FileState;}
			set {_FileState = value;}
		}

		[PropertyMap("CONTENTTYPE")]
		public ArchivalEntityType ContentType
		{
			get {return _ContentType;}
			set {_ContentType = value;}
		}

		[PropertyMap("CREATED")]
		public DateTime Created
		{
			get {return _Created;}
			set {_Created = value;}
		}

		[PropertyMap("MODIFIED")]
		public DateTime Modified
		{
			get {return _Modified;}
			set {_Modified = value;}
		}

		[PropertyMap("ACCESSED")]
		public DateTime Accessed
		{
			get {return _Accessed;}
			set {_Accessed = value;}
		}

		[PropertyMap("LASTARCHIVED")]
		public DateTime LastArchived
		{
			get {return _LastArchived;}
			set {_LastArchived = value;}
		}

		[PropertyMap("ARCHIVALSETWRITETIME")]
		public DateTime ArchivalSetWriteTime
		{
			get {return _ArchivalSetWriteTime;}
			set {_ArchivalSetWriteTime = value;}
		}

		[PropertyMap("FULLARCHIVALSETWRITETIME")]
		public DateTime FullArchivalSetWriteTime
		{
			get {return _FullArchivalSetWriteTime;}
			set {_FullArchivalSetWriteTime = value;}
		}

		/// <summary>
		/// Returns a new instance filled by copying the data-object contents across through GetData
		/// and SetData.
		/// </summary>
		public object Clone()
		{
			ArchivalFile objAF = new ArchivalFile();
			objAF.SetData(GetData());
			return objAF;
		}

		/// <summary>
		/// Compares the file on disk with the stored size and modification time and moves FileState
		/// accordingly: MissingInAction when the file is gone, Modified when an archived file changed,
		/// UnArchived when a missing file is back. Size, Modified and Accessed are refreshed in the
		/// list's convention (local time cut to the second). Returns true when anything changed.
		/// The creation time is not compared: under Mono it follows the last change.
		/// </summary>
		public bool Invalidate()
		{
			FileInfo objFI = new FileInfo(_ClientLocation);
			bool bChanged = false;

			if(objFI.Exists)
			{
				if(_FileState == ArchivalFileState.MissingInAction)
				{
					_FileState = ArchivalFileState.UnArchived;
					bChanged = true;
				}

				DateTime dtModified = GetDateTimeUptoSeconds(objFI.LastWriteTime);
				if(_Modified != dtModified || _FileSize != objFI.Length)
				{
					// An archived file that changed goes into the next incremental set; a file not
					// archived yet keeps its state.
					if(_FileState == ArchivalFileState.Archived)
						_FileState = ArchivalFileState.Modified;

					_FileSize = objFI.Length;
					_Modified = dtModified;
					_Accessed = GetDateTimeUptoSeconds(objFI.LastAccessTime);
					bChanged = true;
				}
			}
			else
			{
				_FileState = ArchivalFileState.MissingInAction;
				bChanged = true;
			}
			return bChanged;
		}

		private static DateTime GetDateTimeUptoSeconds(DateTime dtTime)
		{
			return new DateTime(dtTime.Year, dtTime.Month, dtTime.Day, dtTime.Hour, dtTime.Minute, dtTime.Second);
		}
	}
}
