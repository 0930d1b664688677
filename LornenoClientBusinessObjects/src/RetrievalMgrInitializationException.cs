/*
 * A sealed, serializable exception that derives from ApplicationException, adds no members and
 * only passes its constructor arguments to the base.
 */
using System;

namespace Lorneno.Client.BusinessObjects
{
    [Serializable]
    public sealed class RetrievalMgrInitializationException : ApplicationException
    {
        public RetrievalMgrInitializationException() { }
        public RetrievalMgrInitializationException(string Message) : base(Message) { }
        /// <summary>
        /// The caught exception passed in stays available as InnerException.
        /// </summary>
        public RetrievalMgrInitializationException(string Message, Exception ex) : base(Message, ex) { }
    }
}
