using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    /// <summary>
    ///		Raised when the archival configuration manager is not initiated.
    /// </summary>
    public class ArchivalConfigurationManagerInitException : ApplicationException
    {
        public ArchivalConfigurationManagerInitException() : base()
        {
        }

        public ArchivalConfigurationManagerInitException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Keeps the underlying failure as InnerException, so callers see why setup failed and not
        /// only that it did.
        /// </summary>
        public ArchivalConfigurationManagerInitException(string msg, Exception ex): base(msg, ex)
        {
        }
    }

    /// <summary>
    ///		Wrapper class for exceptions related to Business object operations.
    /// </summary>
    public class ArchivalConfigurationManagerException : ApplicationException
    {
        public ArchivalConfigurationManagerException() : base()
        {
        }

        public ArchivalConfigurationManagerException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// Keeps the original error as InnerException; a handler for ApplicationException also
        /// catches both types here.
        /// </summary>
        public ArchivalConfigurationManagerException(string msg, Exception ex) : base(msg, ex)
        {
        }
    }
}
