using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A folder an archival job archives (table SourceLocation).
	/// Path, IncludeSubDirectories and Name are the Location's columns.
	/// </summary>
	[Serializable]
	[EntityMap("SourceLocation")]
	public class SourceLocation : Location
	{
		private string _SourceLocationID, _ArchivalJobID;

		public SourceLocation()
		{
		}

		[PropertyMap("SOURCELOCATIONID")]
		[PrimaryKey]
		public string SourceLocationID
		{
			get {return _SourceLocationID;}
			set {_SourceLocationID = value;}
		}

		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get {return _ArchivalJobID;}
			set {_ArchivalJobID = value;}
		}
	}
}
