using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// An archival job: what it archives to and how (table ArchivalJob). Serializable
	/// because the index file of each archival set carries it.
	/// </summary>
	[Serializable]
	[EntityMap("ArchivalJob")]
	public class ArchivalJob : DataObject
	{
		/// <summary>
		/// Binary serialization keys on these field names; renaming one stops existing index files
		/// from loading.
		/// </summary>
		private string _ArchivalJobID, _Name, _ArchivalMediaID, _RecurrencePatternID, _CompressionProvider, _EncryptionProvider;
		/// <summary>
		/// Both flags are false until set.
		/// </summary>
		private bool _IsCompressionRequired, _IsEncryptionRequired;

		public ArchivalJob()
		{
		}

		/// <summary>
		/// Primary key; ArchivalFile and ArchivalJobHistory refer to a job by this value.
		/// </summary>
		[PropertyMap("ARCHIVALJOBID")]
		[PrimaryKey]
		public string ArchivalJobID
		{
			get {return _ArchivalJobID;}
			set {_ArchivalJobID = value;}
		}

		[PropertyMap("NAME")]
		public string Name
		{
			get {return _Name;}
			set {_Name = value;}
		}

		[PropertyMap("ARCHIVALMEDIAID")]
		public string ArchivalMediaID
		{
			get {return _ArchivalMediaID;}
			set {_ArchivalMediaID = value;}
		}

		[PropertyMap("RECURRENCEPATTERNID")]
		public string RecurrencePatternID
		{
			get {return _RecurrencePatternID;}
			set {_RecurrencePatternID = value;}
		}

		[PropertyMap("COMPRESSIONPROVIDER")]
		public string CompressionProvider
		{
			get {return _CompressionProvider;}
			set {_CompressionProvider = value;}
		}

		[PropertyMap("ENCRYPTIONPROVIDER")]
		public string EncryptionProvider
		{
			get {return _EncryptionProvider;}
			set {_EncryptionProvider = value;}
		}

		[PropertyMap("ISCOMPRESSIONREQUIRED")]
		public bool IsCompressionRequired
		{
			get {return _IsCompressionRequired;}
			set {_IsCompressionRequired = value;}
		}

		[PropertyMap("ISENCRYPTIONREQUIRED")]
		public bool IsEncryptionRequired
		{
			get {return _IsEncryptionRequired;}
			set {_IsEncryptionRequired = value;}
		}
	}
}
