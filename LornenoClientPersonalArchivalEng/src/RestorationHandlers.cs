/*
 * Callback shape for restoration state changes, taking a sender and typed arguments.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public delegate void RestorationProcessStateChangedHandler(object sender,RestorationProcessStateEventArgs args);
}
