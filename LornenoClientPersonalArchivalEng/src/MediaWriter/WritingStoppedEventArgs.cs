/*
 * Event arguments carrying a stop message, which is an empty string when none is given.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{

	public class WritingStoppedEventArgs : System.EventArgs
	{
		private string _message;
		

		public WritingStoppedEventArgs() : base()
		{
			_message = "";
		}

		public WritingStoppedEventArgs(string message): base()
		{
			_message = message;
		}

		public string Message
		{
			get
			{
				return _message;
			}
		}
	}
}
