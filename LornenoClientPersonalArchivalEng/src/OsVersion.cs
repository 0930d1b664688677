/*
 * Windows families the code distinguishes; Unknown comes first, so it is the default value.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public enum OsVersion
    {
        Unknown,
        Win9x,
        Win2000,
        WinXp,
        WinVista,
    }
}
