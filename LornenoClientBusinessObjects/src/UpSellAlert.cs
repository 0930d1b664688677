/*
 * Declares a bool-returning alert handler; with several subscribers, the caller receives only the
 * last one's result.
 */
using System;

namespace Lorneno.Client.BusinessObjects
{
    public delegate bool UpSellAlertHandler(object sender, EventArgs e);
}
