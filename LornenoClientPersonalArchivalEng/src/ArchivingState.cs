/*
 * Stages an archiving run can report; None is the first member, so it is the default value.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public enum ArchivingState 
    {
        None,
        Preparing,
        Compressing,
        Encrypting,
        Writing,
        Erasing,
        Initialiazing,
        ClosingDisc,
        UpdatingDatabase,
        Stopping
    }
}
