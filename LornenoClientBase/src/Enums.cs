using System;

namespace Lorneno.Client.Base
{
	#region LornenoClient Enums

    /// <summary>
    /// Attribute to signify whether Attribute Monitoring is enabled or disabled in a given WatchLocation
    /// </summary>
    public enum AttributeChangeType
    {
        /// <summary>
        /// Signifies that Attribute Monitoring is enabled in a given WatchLocation
        /// </summary>
        Add, 
        /// <summary>
        /// Signifies that Attribute Monitoring is disabled in a given WatchLocation
        /// </summary>
        Remove
    }

    /// <summary>
    /// Attribute to signify whether a FilePattern is to be accepted or ignored
    /// </summary>
    public enum FilterChangeType
    {
        /// <summary>
        /// Signifies that a FilePattern is to be accepted
        /// </summary>
        Add, 
        /// <summary>
        /// Signifies that a FilePattern is to be ignores
        /// </summary>
        Remove
    }


    /// <summary>
    /// Attributes to signify the state of a given LornenoFile
    /// </summary>
    public enum LornenoFileState
    {
        /// <summary>
        /// Signifies that a given LornenoFile is a New File.
        /// </summary>
        UnArbussed = 0,
        /// <summary>
        /// Signifies that a given LornenoFile is being Syncronized.
        /// </summary>
        Arbussing = 1,
        /// <summary>
        /// Signifies that the given LornenoFile has been Syncronized successfully.
        /// </summary>
        Arbussed = 2,
        /// <summary>
        /// Signifies that the given LornenoFile modified and hence IsDirty.
        /// </summary>
        Modified = 3,
        /// <summary>
        /// Signifies that the given LornenoFile is deleted.
        /// </summary>
        Deleted = 4,

        /// <summary>
        /// Signifies that the given LornenoFile has been modified and has to be resyncronized.
        /// </summary>
        IsDirty = 5,

		/// <summary>
		/// Signifies that a given LornenoFile has just been put in the list and has no state yet:
		/// a new file. The states a file can go to the server in carry the values of the server's
		/// LornenoFileState (Convert passes them over by number), so this is UnArbussed.
		/// </summary>
		None = UnArbussed,

		/// <summary>
		/// Signifies that the file of a given LornenoFile is not available on the disk.
		/// </summary>
		NotAvailable = 7,

		/// <summary>
		/// Signifies that the last arbussing of the given LornenoFile failed and has to be tried again.
		/// </summary>
		Failed = 8,

		/// <summary>
		/// Signifies that a given LornenoFile is being uploaded (Arbussing, as the server knows it).
		/// </summary>
		LornenoInProgress = Arbussing,

		/// <summary>
		/// Signifies that a given LornenoFile is being uploaded as a difference (Arbussing, as the server knows it).
		/// </summary>
		Uploading = Arbussing,

		/// <summary>
		/// Signifies that the given LornenoFile has been restored from the server and is in step with
		/// it (Arbussed, as the server knows it).
		/// </summary>
		Active = Arbussed,

		/// <summary>
		/// Signifies that a newer version of the given LornenoFile has been backed up on the server.
		/// </summary>
		ModifiedOnServer = 9,

		/// <summary>
		/// Signifies that the given LornenoFile has been deleted from the server.
		/// </summary>
		NotInParking = 10,

		/// <summary>
		/// Signifies that the file of a given LornenoFile is to be overwritten by a later retrieval.
		/// </summary>
		RequestedForOverwritingInFuture = 11
    }

    /// <summary>
    /// Enum representing various modes of LornenoStore operation.
    /// </summary>
    public enum ApplicationMode
    {   
        /// <summary>
        /// Signifies that the Application is in a dormant state.
        /// </summary>
        None=0,
        /// <summary>
        /// Signifies that the Application is in Online mode.
        /// </summary>
        Online=1,
        /// <summary>
        /// Signifies that the Application is in Offline mode.
        /// </summary>
        Offline=2,
        /// <summary>
        /// Signifies that the Application is in both Online and Offline modes.
        /// </summary>
        Hybrid=3 
    }

	/// <summary>
	/// Enum representing configurations Lorneno transformation engine.
	/// </summary>
	public enum ShareType
	{
		/// <summary>
		/// Denotes courier archive.
		/// </summary>
		Courier = 0,
		/// <summary>
		/// Denotes sharing archive.
		/// </summary>
		Share = 1,
		/// <summary>
		/// Denotes none of the possibilties exists.
		/// </summary>
		None = 2
	}

	/// <summary>
	/// Enum representing recurrence intervals.
	/// </summary>
	public enum RecurrenceType
	{
		/// <summary>
		/// Denotes daily recurrence.
		/// </summary>
		Daily = 0,
		/// <summary>
		/// Denotes weekly recurrence.
		/// </summary>
		Weekly = 1,
		/// <summary>
		/// Denotes monthly recurrence.
		/// </summary>
		Monthly = 2
	} 

    /// <summary>
    /// Enum representing configurations Lorneno transformation engine.
    /// </summary>
    public enum ArbussingOperationState
    {
        /// <summary>
        /// Denotes ready state for processing.
        /// </summary>
        Startetd,
        /// <summary>
        /// Denotes Waiting for processing instructions.
        /// </summary>
        Stopped,
        /// <summary>
        /// Denotes Processing events.
        /// </summary>
        Cancelled
    }

	#endregion

    #region EntityCatalog Enums

    /// <summary>
    /// Enum to indicate data changes.
    /// </summary>
    public enum EntityChanges
    {
        /// <summary>
        /// Option Update.
        /// </summary>
        Update =0,
        /// <summary>
        /// Option Insert.
        /// </summary>
        Insert = 1,
        /// <summary>
        /// Option Delete.
        /// </summary>
        Delete = 2
    }    
    #endregion

    #region Reference Pool Enums
    /// <summary>
	/// Defines various LornenoEntity types that could be in LornenoStore
	/// </summary>
	public enum LornenoEntityType
	{
		/// <summary>
		/// LornenoEntity type is a File
		/// </summary>
		File = 0,
		/// <summary>
		/// LornenoEntity type is a Folder
		/// </summary>
		Folder = 1,
		/// <summary>
		/// LornenoEntity type is a Mail
		/// </summary>
		Mail = 2,
		/// <summary>
		/// LornenoEntity type is a Contact
		/// </summary>
		Contact = 3,
		/// <summary>
		/// LornenoEntity type is a Favorite
		/// </summary>
		Favorite = 4,
		/// <summary>
		/// LornenoEntity type is a Feed
		/// </summary>
		Feed = 5,
		/// <summary>
		/// LornenoEntity type is a Note
		/// </summary>
		Note = 6,
		/// <summary>
		/// LornenoEntity type is a Appointment
		/// </summary>
		Appointment = 7,
		/// <summary>
		/// LornenoEntity type is a Reminder
		/// </summary>
		Reminder = 8,
		/// <summary>
		/// LornenoEntity type is a Task
		/// </summary>
		Task = 9,
		/// <summary>
		/// LornenoEntity type is a News
		/// </summary>
		News = 10
	}

    #endregion
}
