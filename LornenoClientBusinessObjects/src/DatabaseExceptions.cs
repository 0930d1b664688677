using System;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// Exception that gets thrown when the database can't be opened
    /// </summary>
    public class DatabaseOpenException : Exception
    {
    	/// <summary>
    	/// With no message, or a null one, Message falls back to the default text supplied by
    	/// Exception.
    	/// </summary>
    	public DatabaseOpenException(){}
        public DatabaseOpenException(string msg) : base(msg) { }
        /// <summary>
        /// The cause becomes InnerException, so the original error and its stack trace stay
        /// available to the catcher; passing null leaves InnerException null.
        /// </summary>
        public DatabaseOpenException(string msg, Exception ex) : base(msg, ex) { }
    }
    /// <summary>
    /// Exception that gets thrown when the database can't read (insert/update/join) the data requested
    /// </summary>
    public class DatabaseReadException : Exception
    {
    	public DatabaseReadException(){}
        public DatabaseReadException(string msg)
            : base(msg)
        {
        }

        public DatabaseReadException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
    /// <summary>
    /// Exception that gets thrown when the database can't create (insert) the data requested
    /// </summary>
    public class DatabaseCreateException : Exception
    {
    	public DatabaseCreateException(){}
        public DatabaseCreateException(string msg)
            : base(msg)
        {
        }

        public DatabaseCreateException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
    /// <summary>
    /// Exception that gets thrown when the database can't delete the data requested
    /// </summary>
    public class DatabaseDeleteException : Exception
    {
    	public DatabaseDeleteException(){}
        public DatabaseDeleteException(string msg)
            : base(msg)
        {
        }

        public DatabaseDeleteException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
    /// <summary>
    /// Exception that gets thrown when the database can't update data requested
    /// </summary>
    public class DatabaseUpdateException : Exception
    {
    	public DatabaseUpdateException(){}
        public DatabaseUpdateException(string msg)
            : base(msg)
        {
        }

        public DatabaseUpdateException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }

    /// <summary>
    /// Thrown when the database has not been initialized. Like every type in this file, it derives
    /// directly from Exception, so catching one of them never catches the others.
    /// </summary>
    public class DatabaseNotInitializedException : Exception
    {
    	public DatabaseNotInitializedException(){}
        public DatabaseNotInitializedException(string msg)
            : base(msg)
        {
        }

        public DatabaseNotInitializedException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
}
