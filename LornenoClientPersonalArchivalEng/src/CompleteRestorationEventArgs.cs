/*
 * Carries three ArchivalFiles collections to restoration-complete handlers: successfully archived
 * files, deleted archived files and save-as files. Unlike most event arguments here, each property
 * has a setter. Any code holding the same instance therefore sees a collection that a handler
 * replaces.
 */
using System;

using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for CompleteRestorationEventArgs.
	/// </summary>
	public class CompleteRestorationEventArgs : EventArgs
	{

		#region Member Variables
		private ArchivalFiles _SuccessFullyArchivedFiles = null;
		private ArchivalFiles _DeletedArchivedFiles = null;
		private ArchivalFiles _SaveAsFiles = null;
		#endregion Member Variables
		public CompleteRestorationEventArgs(ArchivalFiles successFullyArchivedFiles, ArchivalFiles deletedArchivedFiles, ArchivalFiles saveAsFiles)
		{
			_SuccessFullyArchivedFiles = successFullyArchivedFiles;
			_DeletedArchivedFiles = deletedArchivedFiles;
			_SaveAsFiles = saveAsFiles;
		}

		#region Public Properties

		/// <summary>
		/// The setter only replaces the reference. A null value is stored as is, and the
		/// collection's contents are not touched.
		/// </summary>
		public ArchivalFiles SuccessFullyArchivedFiles
		{
			get
			{
				return _SuccessFullyArchivedFiles;
			}
			set
			{
				_SuccessFullyArchivedFiles = value;
			}
		}

		public ArchivalFiles DeletedArchivedFiles
		{
			get
			{
				return _DeletedArchivedFiles;
			}
			set
			{
				_DeletedArchivedFiles = value;
			}
		}

		public ArchivalFiles SaveAsFiles
		{
			get
			{
				return _SaveAsFiles;
			}
			set
			{
				_SaveAsFiles = value;
			}
		}
		#endregion Public Properties
	}
}
