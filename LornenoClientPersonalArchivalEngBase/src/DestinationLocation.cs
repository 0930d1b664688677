using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A destination folder of an archival job (table DestinationLocation).
	/// Path, IncludeSubDirectories and Name are the Location's columns.
	/// </summary>
	[EntityMap("DestinationLocation")]
	public class DestinationLocation : Location
	{
		private string _DestinationLocationID, _ArchivalJobID;

		public DestinationLocation()
		{
		}

		[PropertyMap("DESTINATIONLOCATIONID")]
		[PrimaryKey]
		public string DestinationLocationID
		{
			get {return _DestinationLocationID;}
			set {_DestinationLocationID = value;}
		}

		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get {return _ArchivalJobID;}
			set {_ArchivalJobID = value;}
		}
	}
}
