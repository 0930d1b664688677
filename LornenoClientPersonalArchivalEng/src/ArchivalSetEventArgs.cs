/*
 * Describes one archival set to event handlers: its job ID, destination path, size, job history
 * and the files in the set. All five values come from constructor arguments and are exposed only
 * through get-only properties. Handlers therefore cannot swap any of them for another value.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ArchivalSetEventArgs.
	/// </summary>
	public class ArchivalSetEventArgs : EventArgs
	{
		#region Member variables

		private string _ArchivalJobID;
		private string _DestinationPath;
		private long _ArchivalSetSize;
		private ArchivalJobHistory _ArchivalJobHistory;
		/// <summary>
		/// The null initializer is always overwritten by the constructor, which stores whatever
		/// collection it is passed, including null.
		/// </summary>
		private ArchivalFiles _objArchivalSetFiles = null;
		#endregion

		/// <summary>
		/// Creates the instance of class
		/// </summary>
		/// <param name="sArchivalJObID">Job ID</param>
		/// <param name="sDestinationPath">Destination path where the archive is being saved</param>
		/// <param name="ArchivalSetSize">Archival Set Size</param>
        public ArchivalSetEventArgs(string sArchivalJObID, string sDestinationPath, long ArchivalSetSize,ArchivalJobHistory objArchivalJobHistory, ArchivalFiles archivalSetFiles)
		{
			_ArchivalJobID = sArchivalJObID;
			_DestinationPath = sDestinationPath;
			_ArchivalSetSize = ArchivalSetSize;
			_ArchivalJobHistory = objArchivalJobHistory;
			_objArchivalSetFiles = archivalSetFiles;
		}

		#region Public Properties
		public ArchivalFiles ArchivalSetFiles
		{
			get
			{
				return _objArchivalSetFiles;
			}
		}

		public string ArchivalJobID
		{
			get
			{
				return _ArchivalJobID;
			}
		}

		public string DestinationPath
		{
			get
			{
				return _DestinationPath;
			}
		}

		public long ArchivalSetSize
		{
			get
			{
				return _ArchivalSetSize;
			}
		}

		public ArchivalJobHistory ArchivalJobHistory
		{
			get
			{
				return _ArchivalJobHistory;
			}
		}
		#endregion
	}
}
