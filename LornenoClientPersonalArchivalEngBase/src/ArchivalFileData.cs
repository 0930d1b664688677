using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// The columns ArchivalFile and RecycleArchivalFile share; each subclass adds its own primary
	/// key and [EntityMap] table. Serializable because ArchivalFile is written into index files.
	/// </summary>
	[Serializable]
	public abstract class ArchivalFileData : DataObject
	{
		/// <summary>
		/// Protected so subclasses such as ArchivalFile.Invalidate update state without the
		/// setters. Binary serialization keys on field names, so renaming any field here stops
		/// older index files from loading.
		/// </summary>
		protected string _ArchivalJobID, _ClientLocation, _Name, _Tag, _MemberID,
			_CompressionVersion, _ServerLocation, _LastArchivedLocation,
			_Reserved0, _Reserved1, _Reserved2, _Reserved3, _Reserved4;
		protected long _FileSize, _CompressedSize;
		protected ArchivalFileState _FileState;
		protected ArchivalEntityType _ContentType;
		/// <summary>
		/// Unset dates stay DateTime.MinValue.
		/// </summary>
		protected DateTime _Created, _Modified, _Accessed, _LastArchived, _ArchivalSetWriteTime, _FullArchivalSetWriteTime;

		protected ArchivalFileData()
		{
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

		/// <summary>
		/// ArchivalFiles adds this to TotalData only on add, set or remove; changing it on a held
		/// entry leaves TotalData unchanged.
		/// </summary>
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

		/// <summary>
		/// Invalidate only ever sets MissingInAction, UnArchived or Modified.
		/// </summary>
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

		/// <summary>
		/// UTC, unlike Created, Modified and Accessed, which are local time.
		/// </summary>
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
	}
}
