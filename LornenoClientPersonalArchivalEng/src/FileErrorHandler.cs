using System; 

using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public delegate void FileErrorHandler ( object sender , ArchivalFileErrorEventArg evtArg );
    public delegate void FileProcessCompletedHandler ( object sender , ArchivalFileEventArg evtArg );
    /// <summary>
    /// Returns a drive letter for temporary space chosen from the disk requirement.
    /// </summary>
    public delegate char GetTempDriveHandler(object sender, DiskRequirementEventArgs evtArg);

    /// <summary>
    /// The returned credential is what the caller goes on with after a media access error.
    /// </summary>
    public delegate ArchivalMediaCredential MediaAccessErrorHandler(object sender, MediaAccessErrorEventArgs evtArg);

    /// <summary>
    /// Delegate for media erase warning
    /// </summary>
    /// <param name="sender">The caller</param>
    /// <param name="evtArg">Aruments to be passed</param>
    public delegate OverwriteOperation MediaEraseWarningHandler(object sender, MediaEraseWarningEventArgs evtArg);

    /// <summary>
    /// Delegate for media requirement alert generation
    /// </summary>
    /// <param name="sender">The caller</param>
    /// <param name="evtArg">Aruments to be passed</param>
    public delegate Boolean MediaRequirementHandler(object sender, MediaRequirementEventArgs evtArg);

    /// <summary>
    /// Generic yes or no prompt; the Boolean result is the caller's decision.
    /// </summary>
    public delegate Boolean UserInputHandler(object sender, EventArgs evtArg);
}
