using System;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// What a restoration needs to know about one archival set: where and how it was written.
	/// </summary>
	public class ArchivalJobHistoryInfo
	{
		/// <summary>
		/// No constructor sets a field, so strings start null, ArchivalMediaType starts as
		/// MediaType.None (0), ArchivalSetWriteTime as DateTime.MinValue and both flags as false.
		/// </summary>
		private string _ArchivalJobID, _ArchivalLocation, _ArchivalMediaID, _ArchivalSetName, _MediaPath,
			_ServerLocation, _CompressionProviderName, _EncryptionProviderName;
		private MediaType _ArchivalMediaType;
		private DateTime _ArchivalSetWriteTime;
		private bool _IsCompressionRequired, _IsEncryptionRequired;

		public ArchivalJobHistoryInfo()
		{
		}

		public string ArchivalJobID
		{
			get {return _ArchivalJobID;}
			set {_ArchivalJobID = value;}
		}

		public string ArchivalLocation
		{
			get {return _ArchivalLocation;}
			set {_ArchivalLocation = value;}
		}

		public string ArchivalMediaID
		{
			get {return _ArchivalMediaID;}
			set {_ArchivalMediaID = value;}
		}

		public string ArchivalSetName
		{
			get {return _ArchivalSetName;}
			set {_ArchivalSetName = value;}
		}

		public string MediaPath
		{
			get {return _MediaPath;}
			set {_MediaPath = value;}
		}

		public string ServerLocation
		{
			get {return _ServerLocation;}
			set {_ServerLocation = value;}
		}

		/// <summary>
		/// The provider names are plain strings with no link to the Is...Required flags below; a
		/// name can be set while its flag is false, and nothing here keeps them consistent.
		/// </summary>
		public string CompressionProviderName
		{
			get {return _CompressionProviderName;}
			set {_CompressionProviderName = value;}
		}

		public string EncryptionProviderName
		{
			get {return _EncryptionProviderName;}
			set {_EncryptionProviderName = value;}
		}

		public MediaType ArchivalMediaType
		{
			get {return _ArchivalMediaType;}
			set {_ArchivalMediaType = value;}
		}

		public DateTime ArchivalSetWriteTime
		{
			get {return _ArchivalSetWriteTime;}
			set {_ArchivalSetWriteTime = value;}
		}

		public bool IsCompressionRequired
		{
			get {return _IsCompressionRequired;}
			set {_IsCompressionRequired = value;}
		}

		public bool IsEncryptionRequired
		{
			get {return _IsEncryptionRequired;}
			set {_IsEncryptionRequired = value;}
		}
	}
}
