using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// The destination media of an archival job (table ArchivalMedia). Serializable because the
	/// index file of each archival set carries it.
	/// </summary>
	[Serializable]
	[EntityMap("ArchivalMedia")]
	public class ArchivalMedia : DataObject
	{
		private string _ArchivalMediaID, _MediaPath;
		private MediaType _ArchivalMediaType;

		public ArchivalMedia()
		{
		}

		[PropertyMap("ARCHIVALMEDIAID")]
		[PrimaryKey]
		public string ArchivalMediaID
		{
			get {return _ArchivalMediaID;}
			set {_ArchivalMediaID = value;}
		}

		[PropertyMap("MEDIAPATH")]
		public string MediaPath
		{
			get {return _MediaPath;}
			set {_MediaPath = value;}
		}

		[PropertyMap("ARCHIVALMEDIATYPE")]
		public MediaType ArchivalMediaType
		{
			get {return _ArchivalMediaType;}
			set {_ArchivalMediaType = value;}
		}
	}
}
