/*
 * A sealed, serializable exception that derives from ApplicationException; a catch block can tell
 * it apart from other exceptions only by its type.
 */
using System;

namespace Lorneno.Client.BusinessObjects
{
    [Serializable]
    public sealed class RetrievalOperationException : ApplicationException
    {
        /// <summary>
        /// With no argument, the base class supplies its default message.
        /// </summary>
        public RetrievalOperationException() { }
        public RetrievalOperationException(string Message) : base(Message) { }
        public RetrievalOperationException(string Message, Exception ex) : base(Message, ex) { }
    }
}
