using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// An encryption setting of an encryption type (table EncryptionLevel).
	/// </summary>
	[EntityMap("EncryptionLevel")]
	public class EncryptionLevel : DataObject
	{
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private string _EncryptionLevelID, _EncryptionTypeID;

		public EncryptionLevel()
		{
		}

		[PropertyMap("ENCRYPTIONLEVELID")]
		[PrimaryKey]
		public string EncryptionLevelID
		{
			get {return _EncryptionLevelID;}
			set {_EncryptionLevelID = value;}
		}

		/// <summary>
		/// Holds the key of the EncryptionType this level belongs to, spelt as EncyptionTypeID
		/// there.
		/// </summary>
		[PropertyMap("ENCRYPTIONTYPEID")]
		public string EncryptionTypeID
		{
			get {return _EncryptionTypeID;}
			set {_EncryptionTypeID = value;}
		}
	}
}
