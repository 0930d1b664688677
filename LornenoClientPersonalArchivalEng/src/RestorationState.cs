/*
 * Stages a restoration can report; None comes first, so it is the default value.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public enum RestorationState
    {
        None,
        Stopped,
        Copying,
        Preparing,
        Decompresing,
        Decrypting,
        Restoring
    }

}
