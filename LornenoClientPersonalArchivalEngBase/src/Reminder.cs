using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// A reminder of a job's archival (table Reminder).
	/// </summary>
	[EntityMap("Reminder")]
	public class Reminder : DataObject
	{
		private string _ReminderID, _ArchivalJobID;
		/// <summary>
		/// Left unset, this is Full, the first member.
		/// </summary>
		private ReminderType _ReminderType;

		public Reminder()
		{
		}

		[PropertyMap("REMINDERID")]
		[PrimaryKey]
		public string ReminderID
		{
			get {return _ReminderID;}
			set {_ReminderID = value;}
		}

		/// <summary>
		/// Holds the job's ArchivalJobID. Nothing here checks that the job exists.
		/// </summary>
		[PropertyMap("ARCHIVALJOBID")]
		public string ArchivalJobID
		{
			get {return _ArchivalJobID;}
			set {_ArchivalJobID = value;}
		}

		[PropertyMap("REMINDERTYPE")]
		public ReminderType ReminderType
		{
			get {return _ReminderType;}
			set {_ReminderType = value;}
		}
	}
}
