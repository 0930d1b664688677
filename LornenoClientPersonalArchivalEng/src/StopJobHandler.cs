/*
 * Callback shape that takes a sender and RestorationStoppedEventArgs and returns nothing.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public delegate void StopRestorationHandler ( object sender , RestorationStoppedEventArgs evtArg );
}
