/*
 * Defines an exception type on the shared base exception class, with constructors for a message,
 * an inner exception and an optional error code.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public class ArchivalJobManagerException : BaseApplicationException
    {
        public ArchivalJobManagerException() : base() { }
        public ArchivalJobManagerException(string msg) : base(msg) { }
        public ArchivalJobManagerException(string msg, Exception ex) : base(msg, ex) { }
        /// <summary>
        /// Reorders the arguments for the base constructor, putting the inner exception before the
        /// error code and fixing the remaining base parameters to empty strings and false.
        /// </summary>
        public ArchivalJobManagerException(string message, string errCode, Exception ex)
            : base(message, ex, errCode, string.Empty, false, string.Empty)
        { }
    }
}
