using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// An encryption kind offered for archival jobs (table EncryptionType). The key is spelt
	/// EncyptionTypeID, as its callers spell it.
	/// </summary>
	[EntityMap("EncryptionType")]
	public class EncryptionType : DataObject
	{
		private string _EncyptionTypeID;

		public EncryptionType()
		{
		}

		[PropertyMap("ENCYPTIONTYPEID")]
		[PrimaryKey]
		public string EncyptionTypeID
		{
			get {return _EncyptionTypeID;}
			set {_EncyptionTypeID = value;}
		}
	}
}
