using System;

namespace Lorneno.Common
{
	/// <summary>
	/// An error met while working on a file: what happened, what the user can do, and the exception.
	/// </summary>
	[Serializable]
	public class Error
	{
		private string _Message;
		private string _Suggestion;
		private Exception _Exception;

		public Error(string Message, string Suggestion, Exception Ex)
		{
			_Message = Message;
			_Suggestion = Suggestion;
			_Exception = Ex;
		}

		public override string ToString()
		{
			return _Message + " " + _Suggestion;
		}
	}

	/// <summary>
	/// A warning about one location: what happened, where, what the user can do, and the exception.
	/// </summary>
	[Serializable]
	public class Warning : Error
	{
		private string _Location;

		public Warning(string Message, string Location, string Suggestion, Exception Ex) : base(Message, Suggestion, Ex)
		{
			_Location = Location;
		}

		public override string ToString()
		{
			return _Location + ": " + base.ToString();
		}
	}
}
