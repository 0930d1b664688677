/*
 * Declares a progress callback that reports a total size together with the current file.
 */
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    public delegate void DiffArbussingProgress(double totalSize, LornenoFile objAF);
}
