/*
 * Three archival operation kinds; None comes first, so it is the default value.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    enum ArchivalOperationType
    {
        None,
        Normal,
        Reminder
    }
}
