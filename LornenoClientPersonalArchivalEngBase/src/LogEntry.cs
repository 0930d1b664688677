using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// An entry of the archival log (table LogEntry). User is stored in the column LOGUSER,
	/// because USER is a reserved word in Firebird.
	/// </summary>
	[EntityMap("LogEntry")]
	public class LogEntry : DataObject
	{
		/// <summary>
		/// Only User needed a column name different from its own.
		/// </summary>
		private string _LogEntryID, _Source, _Category, _Description, _Event, _MachineName, _User;
		/// <summary>
		/// Left unset, this is DateTime.MinValue.
		/// </summary>
		private DateTime _LogEntryTime;

		public LogEntry()
		{
		}

		/// <summary>
		/// Mapped to LOGENTRYID and marked as the key, so each entry needs its own ID before it is
		/// stored.
		/// </summary>
		[PropertyMap("LOGENTRYID")]
		[PrimaryKey]
		public string LogEntryID
		{
			get {return _LogEntryID;}
			set {_LogEntryID = value;}
		}

		[PropertyMap("LOGENTRYTIME")]
		public DateTime LogEntryTime
		{
			get {return _LogEntryTime;}
			set {_LogEntryTime = value;}
		}

		[PropertyMap("SOURCE")]
		public string Source
		{
			get {return _Source;}
			set {_Source = value;}
		}

		[PropertyMap("CATEGORY")]
		public string Category
		{
			get {return _Category;}
			set {_Category = value;}
		}

		[PropertyMap("DESCRIPTION")]
		public string Description
		{
			get {return _Description;}
			set {_Description = value;}
		}

		[PropertyMap("EVENT")]
		public string Event
		{
			get {return _Event;}
			set {_Event = value;}
		}

		[PropertyMap("MACHINENAME")]
		public string MachineName
		{
			get {return _MachineName;}
			set {_MachineName = value;}
		}

		[PropertyMap("LOGUSER")]
		public string User
		{
			get {return _User;}
			set {_User = value;}
		}
	}
}
