/*
 * A class with only an empty public constructor and no state or behavior.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public class Templatizer
    {
        public Templatizer ( )
        {
        }
    }
}
