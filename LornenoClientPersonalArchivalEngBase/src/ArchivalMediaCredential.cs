using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// The account used to reach an archival media, such as a network share (table
	/// ArchivalMediaCredential).
	/// </summary>
	[EntityMap("ArchivalMediaCredential")]
	public class ArchivalMediaCredential : DataObject
	{
		/// <summary>
		/// Unlike ArchivalMedia this class is not [Serializable], so no binary-serialized index
		/// file can carry a credential. ArchivalMediaID holds the key of the media it opens.
		/// </summary>
		private string _ArchivalMediaCredentialsID, _ArchivalMediaID, _DomainName, _UserName, _Password;

		public ArchivalMediaCredential()
		{
		}

		/// <summary>
		/// The column is spelt ARCHIVALMEDIACREDENTIALSID, plural, while the class is singular; the
		/// mapping must match the table as spelt.
		/// </summary>
		[PropertyMap("ARCHIVALMEDIACREDENTIALSID")]
		[PrimaryKey]
		public string ArchivalMediaCredentialsID
		{
			get {return _ArchivalMediaCredentialsID;}
			set {_ArchivalMediaCredentialsID = value;}
		}

		[PropertyMap("ARCHIVALMEDIAID")]
		public string ArchivalMediaID
		{
			get {return _ArchivalMediaID;}
			set {_ArchivalMediaID = value;}
		}

		[PropertyMap("DOMAINNAME")]
		public string DomainName
		{
			get {return _DomainName;}
			set {_DomainName = value;}
		}

		[PropertyMap("USERNAME")]
		public string UserName
		{
			get {return _UserName;}
			set {_UserName = value;}
		}

		[PropertyMap("PASSWORD")]
		public string Password
		{
			get {return _Password;}
			set {_Password = value;}
		}
	}
}
