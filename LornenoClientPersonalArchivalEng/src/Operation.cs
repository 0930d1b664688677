/*
 * Two enums, one for a kind of date and one for a comparison mode; each ends with Empty.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public enum PAEDateType
    {
        Archived,
        Created,
        Modified,
        Accessed,
        Empty,
    }

    public enum PAEComparisonType
    {
        Minimun,
        Maximum,
        Exact,
        Between,
        Empty,
    }
}
