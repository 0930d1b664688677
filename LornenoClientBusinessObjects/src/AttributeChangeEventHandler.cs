/*
 * Declares the handler signature for attribute change notifications carrying AttributeEventArgs.
 */
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    public delegate void            AttributeChangeEventHandler(object sender, AttributeEventArgs e);
}
