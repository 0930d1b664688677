/*
 * Declares a parameterless callback type that returns nothing.
 */
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
    public delegate void StartWritingArchivalSetHandler();
}
