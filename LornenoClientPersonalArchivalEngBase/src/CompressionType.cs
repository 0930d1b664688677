using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A compression kind offered for archival jobs (table CompressionType).
	/// </summary>
	[EntityMap("CompressionType")]
	public class CompressionType : DataObject
	{
		private string _CompressionTypeID;

		public CompressionType()
		{
		}

		[PropertyMap("COMPRESSIONTYPEID")]
		[PrimaryKey]
		public string CompressionTypeID
		{
			get {return _CompressionTypeID;}
			set {_CompressionTypeID = value;}
		}
	}
}
