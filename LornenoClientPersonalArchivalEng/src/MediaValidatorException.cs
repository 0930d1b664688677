using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    /// <summary>
    /// class MediaValidatorException. Thrown when media validation fails.
    /// </summary>
    public class MediaValidatorException : ApplicationException
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MediaValidatorException()
            : base()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">the message to be passed to the base class</param>
        public MediaValidatorException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor that takes in an inner exception as well
        /// </summary>
        /// <param name="message">message to be displayed</param>
        /// <param name="innerException">the inner exception causing the original problem</param>
        public MediaValidatorException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion Constructors
    }
}
