using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Thrown when failed to read Index file.
	/// </summary>
	public class IndexFileReadException : BaseApplicationException
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public IndexFileReadException()
			: base()
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="msg">Exception Message</param>
		public IndexFileReadException(string msg)
			: base(msg)
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="msg">Exception Message</param>
		/// <param name="ex">Inner Exception</param>
		public IndexFileReadException(string msg, Exception ex)
			: base(msg, ex)
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		public IndexFileReadException(string message, string errCode, Exception ex)
            : base(message, ex, errCode, string.Empty, false, string.Empty)
		{

		}
		#endregion Constructor

		
		
	}
}
