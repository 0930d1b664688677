/*
 * Small event-argument types for the writer's events; each stores the values given to its
 * constructor and exposes them through read-only properties. FileWrittenEventArgs carries a
 * written file's name and the archive location that CDMediaWriter builds, such as "E:\Photos".
 */
using System;



namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
	/// <summary>
	/// Summary description for ReadErrorEventArgs.
	/// </summary>
	public class ReadErrorEventArgs
	{
		private string _message;

		/// <summary>
		/// With this constructor, Message stays null.
		/// </summary>
		public ReadErrorEventArgs()
		{}

		public ReadErrorEventArgs(string message)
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

	public class WritingCancelledEventArgs
	{
		
		public WritingCancelledEventArgs()
		{
		}
	}

	public class WritingCompletedEventArgs:EventArgs
	{
		
		private object _State;
		
		/// <summary>
		/// State is stored as any object and returned as given.
		/// </summary>
		public WritingCompletedEventArgs(object State)
		{			
			_State = State;
		}

		public object State
		{
			get
			{
				return _State;
			}
		}
	}

	public class WritingEventArgs :EventArgs
	{
		public WritingEventArgs()
		{
		}
	}

	public class WriteErrorEventArgs : EventArgs
	{

		private string strMessage;
		public WriteErrorEventArgs(string message)
		{
			strMessage = message;
		}
		public string Message{
			get{
				return strMessage;
			}
		}
	}
		

	public class WriteProgressEventArgs
	{
		private float _progress;
		public WriteProgressEventArgs(float progress)
		{
			_progress = progress;
		}
		public float Progress{
			get{
				return _progress;
			}
		}
	}

	public class FileWrittenEventArgs
	{
		private string strFileName;
		private string _sArchivalLocation;

		/// <summary>
		/// The file name is the engine's name for the file, and the location is the drive root
		/// joined with the set name.
		/// </summary>
		public FileWrittenEventArgs(string fileName, string sArchivalLocation)
		{
			strFileName = fileName;
			_sArchivalLocation = sArchivalLocation;
		}
		public string FileName{
			get{
				return strFileName;
			}
		}

		public string ArchivalLocation
		{
			get
			{
				return _sArchivalLocation;
			}
		}

	}
}
