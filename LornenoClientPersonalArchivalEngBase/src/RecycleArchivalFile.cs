using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A file taken out of the archival list and kept for later (table RecycleArchivalFile). It
	/// carries the same data as ArchivalFile, keyed by RecycleArchivalFileID.
	/// </summary>
	[EntityMap("RecycleArchivalFile")]
	public class RecycleArchivalFile : ArchivalFileData
	{
		private string _RecycleArchivalFileID;

		public RecycleArchivalFile()
		{
		}

		[PropertyMap("RECYCLEARCHIVALFILEID")]
		[PrimaryKey]
		public string RecycleArchivalFileID
		{
			get {return _RecycleArchivalFileID;}
			set {_RecycleArchivalFileID = value;}
		}
	}
}
