using System;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// State of a file in the archival list. Stored in the database by name, so the names are
	/// also the SQL literals the list manager writes ('Archived', 'UnArchived').
	/// </summary>
	public enum ArchivalFileState
	{
		/// <summary>A file added to the list and not yet archived.</summary>
		UnArchived,
		/// <summary>A file written to an archival set.</summary>
		Archived,
		/// <summary>An archived file that changed since; it goes into the next incremental set.</summary>
		Modified,
		/// <summary>A file that is no longer on disk.</summary>
		MissingInAction,
		/// <summary>No state: the counting and summing queries then take every file.</summary>
		Empty,
		/// <summary>
		/// Every file of the list, whatever its state, as a full archival takes them. Nothing
		/// assigns this state to a file, so it is the same value as Empty.
		/// </summary>
		Original = Empty
	}

	/// <summary>
	/// Kind of an archival run.
	/// </summary>
	public enum ArchivalType
	{
		Full,
		Incremental
	}

	/// <summary>
	/// Kind of entry in the archival list.
	/// </summary>
	public enum ArchivalEntityType
	{
		File
	}

	/// <summary>
	/// How often a full archival recurs.
	/// </summary>
	public enum RecurrencPatternType
	{
		Daily,
		Weekly,
		Monthly
	}

	/// <summary>
	/// Unit in which incremental archivals follow the last full archival.
	/// </summary>
	public enum IncrementalRecurrencePatternType
	{
		Daily,
		Hourly
	}

	/// <summary>
	/// Which archival a reminder is for.
	/// </summary>
	public enum ReminderType
	{
		Full,
		Incremental
	}

	/// <summary>
	/// Archival destination media, under the names the engine writes. A job's media is
	/// MBACKARCHIVEDRIVE (CD), MBACKARCHIVEDVDDRIVE (DVD), Hard (a disk folder) or NetworkDrive
	/// (a network share); the validators report what they find as CDROM, DVD, HDD or NetworkShare.
	/// </summary>
	public enum MediaType
	{
		None,
		MBACKARCHIVEDRIVE,
		MBACKARCHIVEDVDDRIVE,
		NetworkDrive,
		Hard,
		/// <summary>Another name for a disk folder destination.</summary>
		Disk = Hard,
		HDD,
		NetworkShare,
		CDROM,
		DVD
	}
}
