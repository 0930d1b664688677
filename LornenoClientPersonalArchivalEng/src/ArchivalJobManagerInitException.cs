/*
 * Declares a second exception type on the same base class with the same four constructor shapes,
 * so it can be caught apart from the job manager exception.
 */
using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public class ArchivalJobManagerInitException : BaseApplicationException
    {
        public ArchivalJobManagerInitException() : base() { }
        public ArchivalJobManagerInitException(string msg) : base(msg) { }
        public ArchivalJobManagerInitException(string msg, Exception ex) : base(msg, ex) { }
        /// <summary>
        /// The error code goes to the base constructor after the inner exception, and the other
        /// base arguments are fixed at empty strings and false.
        /// </summary>
        public ArchivalJobManagerInitException(string message, string errCode, Exception ex)
            : base(message, ex, errCode, string.Empty, false, string.Empty)
        { }
    }
}
