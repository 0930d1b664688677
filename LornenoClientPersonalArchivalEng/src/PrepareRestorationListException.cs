/*
 * Exception for failures while preparing a restoration list; each constructor forwards its
 * arguments to BaseApplicationException.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public class PrepareRestorationListException : BaseApplicationException
    {
        public PrepareRestorationListException() { }
        public PrepareRestorationListException(string msg) : base(msg) { }
        public PrepareRestorationListException(string msg, Exception ex) : base(msg, ex) { }
        /// <summary>
        /// The base takes the inner exception before the error code, then two empty strings and
        /// false.
        /// </summary>
        public PrepareRestorationListException(string message, string errCode, Exception ex) : base(message, ex, errCode, string.Empty, false, string.Empty) { }
    }
}
