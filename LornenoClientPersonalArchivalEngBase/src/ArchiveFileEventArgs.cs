using System;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Argument type of the archival list's single-file add and delete handlers.
	/// </summary>
	public class ArchiveFileEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Argument type of the archival list's single-file update handlers.
	/// </summary>
	public class ArchiveFilesUpdateEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Carries the batch passed to a bulk add or bulk delete.
	/// </summary>
	public class ArchiveFilesEventArgs : EventArgs
	{
		private ArchivalFiles _objAFs;

		public ArchiveFilesEventArgs(ArchivalFiles objAFs)
		{
			_objAFs = objAFs;
		}

		public ArchivalFiles ArchivalFiles
		{
			get {return _objAFs;}
		}
	}
}
