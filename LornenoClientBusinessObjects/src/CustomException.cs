/*
 * Defines four sealed, serializable exception types that hold no fields of their own, only a
 * message and an optional inner exception. Each type offers the same three constructors, all of
 * which pass straight to a base class.
 */
using System;
using Lorneno.Client.Resources;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
    #region ConfigurationSaveException Class
    
    /// <summary>
    /// Summary description for ConfigurationSaveException.
    /// </summary>
    [Serializable()]
    public sealed class ConfigurationSaveException : ApplicationException
    {
        /// <summary>
        /// Leaves the message to the base class default, so callers who want readable output should
        /// use an overload that takes text.
        /// </summary>
        public ConfigurationSaveException()
        {
        }
        
        public ConfigurationSaveException(string sMessage):base(sMessage)
        {
        }

        /// <summary>
        /// Keeps the caught exception as InnerException so the original cause and its stack trace
        /// stay reachable from this wrapper.
        /// </summary>
        public ConfigurationSaveException(string sMessage, Exception ex):base(sMessage, ex)
        {
        }
    }
    
    #endregion

    #region DiskFullException Class
    
    /// <summary>
    /// Summary description for DiskFullException.
    /// </summary>
    [Serializable()]
    public sealed class DiskFullException : BaseApplicationException
    {
        /// <summary>
        /// Unlike the other three types, these constructors forward to BaseApplicationException
        /// instead of ApplicationException.
        /// </summary>
        public DiskFullException()
        {
        }
        
        public DiskFullException(string sMessage):base(sMessage)
        {
        }

        public DiskFullException(string sMessage, Exception ex):base(sMessage, ex)
        {
        }
    }
    
    #endregion

    #region ConfigurationLoadException Class
    
    /// <summary>
    /// Summary description for ConfigurationLoadException.
    /// </summary>
    [Serializable()]
    public sealed class ConfigurationLoadException : ApplicationException
    {
        public ConfigurationLoadException()
        {
        }
        
        public ConfigurationLoadException(string sMessage):base(sMessage)
        {
        }

        public ConfigurationLoadException(string sMessage, Exception ex):base(sMessage, ex)
        {
        }
    }
    
    #endregion

    #region ConfigurationNotInitiliazedException Class
    
    /// <summary>
    /// Summary description for ConfigurationNotInitiliazedException.
    /// </summary>
    [Serializable()]
    public sealed class ConfigurationNotInitiliazedException : ApplicationException
    {
        /// <summary>
        /// Carries nothing beyond the base class data, so a handler can tell this failure apart
        /// only by its type and message.
        /// </summary>
        public ConfigurationNotInitiliazedException()
        {
        }
        
        public ConfigurationNotInitiliazedException(string sMessage):base(sMessage)
        {
        }

        public ConfigurationNotInitiliazedException(string sMessage, Exception ex):base(sMessage, ex)
        {
        }
    }
    
    #endregion
}
