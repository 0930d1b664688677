/*
 * Declares a per-file retrieval callback and a started or stopped retrieval state.
 */
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    public delegate void RetrieveHandler(LornenoFile objAF);

    public enum RetrievalState
    {
        Started,
        Stopped
    }
}
