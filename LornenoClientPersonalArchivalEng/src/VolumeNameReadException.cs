using System;
using Lorneno.Common;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// This exception class is applicable for an unexpected exception occuring in the Volume Name reading phase
	/// Inherits Lorneno.Common.BaseApplicationException
	/// </summary>
	[Serializable()]
	public class VolumeNameReadException : BaseApplicationException
	{
		#region --Constructors --
		/// <summary>
		/// Default Constructor
		/// </summary>
		public VolumeNameReadException() : base()
		{
		}
		
		/// <summary>
		/// Constructor with string as an argument
		/// </summary>
		/// <param name="msg">string object to be passed as argument</param>	
		public VolumeNameReadException(string msg) : base(msg)
		{
		}
		
		/// <summary>
		/// Constructor with a string and an exception object as argument
		/// </summary>
		/// <param name="msg">string object to be passed as argument</param>
		/// <param name="ex">Exception object to be passed as argument</param>
		public VolumeNameReadException(string msg, Exception ex) : base(msg, ex)
		{
		}
		
		/// <summary>
		/// Constructor with a string and an exception object as argument
		/// </summary>
		/// <param name="message">string that describes the exception</param>
		/// <param name="ex">instance of exception object</param>
		/// <param name="errCode">error code for the exception object</param>
		public VolumeNameReadException(string message, string errCode, Exception ex) : base(message, ex, errCode, string.Empty, false, string.Empty)
		{
		}
		#endregion
	}
}
