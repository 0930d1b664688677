using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A compression option (table CompressionOption).
	/// </summary>
	[EntityMap("CompressionOption")]
	public class CompressionOption : DataObject
	{
		private string _CompressionOptionID;

		public CompressionOption()
		{
		}

		/// <summary>
		/// Mapped to COMPRESSIONOPTIONID and marked as the row's key; null until assigned.
		/// </summary>
		[PropertyMap("COMPRESSIONOPTIONID")]
		[PrimaryKey]
		public string CompressionOptionID
		{
			get {return _CompressionOptionID;}
			set {_CompressionOptionID = value;}
		}
	}
}
