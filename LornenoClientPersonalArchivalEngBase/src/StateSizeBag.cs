using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// One row of the archival list's size per state query: the summed size of the files in one
	/// state. The names are the query's column aliases.
	/// </summary>
	public class StateSizeBag : DataObject
	{
		private long _Size;
		private ArchivalFileState _FileState;

		[PropertyMap("Size")]
		public long Size
		{
			get {return _Size;}
			set {_Size = value;}
		}

		[PropertyMap("FileState")]
		public ArchivalFileState FileState
		{
			get {return _FileState;}
			set {_FileState = value;}
		}
	}
}
