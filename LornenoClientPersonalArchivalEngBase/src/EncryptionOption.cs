using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// An encryption option (table EncryptionOption).
	/// </summary>
	[EntityMap("EncryptionOption")]
	public class EncryptionOption : DataObject
	{
		private string _EncryptionOptionID;

		public EncryptionOption()
		{
		}

		/// <summary>
		/// Mapped to ENCRYPTIONOPTIONID and marked as the key; null until assigned.
		/// </summary>
		[PropertyMap("ENCRYPTIONOPTIONID")]
		[PrimaryKey]
		public string EncryptionOptionID
		{
			get {return _EncryptionOptionID;}
			set {_EncryptionOptionID = value;}
		}
	}
}
