using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A folder an archival job leaves out (table ExclusionLocation).
	/// Path, IncludeSubDirectories and Name are the Location's columns.
	/// </summary>
	[Serializable]
	[EntityMap("ExclusionLocation")]
	public class ExclusionLocation : Location
	{
		private string _ExclusionLocationID, _ArchivalJobID;

		public ExclusionLocation()
		{
		}

		public ExclusionLocation(string Path) : base(Path)
		{
		}

		[PropertyMap("EXCLUSIONLOCATIONID")]
		[PrimaryKey]
		public string ExclusionLocationID
		{
			get {return _ExclusionLocationID;}
			set {_ExclusionLocationID = value;}
		}

		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get {return _ArchivalJobID;}
			set {_ArchivalJobID = value;}
		}
	}
}
