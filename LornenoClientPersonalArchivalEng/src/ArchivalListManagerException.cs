/*
 * Exception type for the archival list manager, derived from ApplicationException, whose
 * constructors pass message and cause straight to the base class.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public class ArchivalListManagerException : System.ApplicationException
    {
        #region Constructor
        
        public ArchivalListManagerException()
            : base()
        {
        }
        
        public ArchivalListManagerException(string sMsg)
            : base(sMsg)
        {
        }
        
        /// <summary>
        /// Keeps the causing exception as InnerException, so callers can see the underlying
        /// failure.
        /// </summary>
        public ArchivalListManagerException(string sMsg, Exception ex)
            : base(sMsg,ex)
        {
        }
        #endregion
    }
}
