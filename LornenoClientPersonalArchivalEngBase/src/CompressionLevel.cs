using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A compression setting of a compression type (table CompressionLevel).
	/// </summary>
	[EntityMap("CompressionLevel")]
	public class CompressionLevel : DataObject
	{
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private string _CompressionLevelID, _CompressionTypeID;

		public CompressionLevel()
		{
		}

		[PropertyMap("COMPRESSIONLEVELID")]
		[PrimaryKey]
		public string CompressionLevelID
		{
			get {return _CompressionLevelID;}
			set {_CompressionLevelID = value;}
		}

		/// <summary>
		/// Holds the key of the CompressionType this level belongs to.
		/// </summary>
		[PropertyMap("COMPRESSIONTYPEID")]
		public string CompressionTypeID
		{
			get {return _CompressionTypeID;}
			set {_CompressionTypeID = value;}
		}
	}
}
