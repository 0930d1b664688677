/*
 * Copy-progress callback shape, and the OverwriteOperation choices that MediaEraseWarningHandler
 * returns.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public delegate void ProgressHandler ( object sender , CopyProgress objProgress );

    public enum OverwriteOperation
    {
        None,
        Overwrite,
        DonotOverwrite,
        Cancel
    }
}
