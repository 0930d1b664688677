/*
 * Event data for a failure tied to one LornenoFile, plus an exception type that adds no behaviour
 * of its own.
 */
using System;
using Lorneno.Client.Base;
using Lorneno.Common;


namespace Lorneno.Client.BusinessObjects
{
	public class LornenoFileErrorEventArg : EventArgs
	{
		private LornenoFile objLornenoFile;
		private Exception _exception;
		/// <summary>
		/// Both values are stored as given, with no null check, and can afterwards only be read
		/// through the two properties.
		/// </summary>
		public LornenoFileErrorEventArg(LornenoFile lornenoFile , Exception ex) : base()
		{
			objLornenoFile = lornenoFile;
			_exception = ex;
		}
		public LornenoFile LornenoFile
		{
			get
			{
				return objLornenoFile;
			}
		}
		public Exception Error
		{
			get
			{
				return _exception;
			}
		}
	}

	/// <summary>
	/// When the watch location isn't available.
	/// </summary>
	public class WatchLocationNotFoundException : BaseApplicationException
	{
		public WatchLocationNotFoundException() : base()
		{}

		public WatchLocationNotFoundException(string Message) : base(Message)
		{}

		/// <summary>
		/// Passes all six values unchanged to the matching BaseApplicationException constructor.
		/// </summary>
		public WatchLocationNotFoundException(string Message, Exception InnerException ,string errorCode,string exceptionSeverity, bool IsRecoverable, string resolution) : base(Message, InnerException, errorCode, exceptionSeverity, IsRecoverable, resolution )
		{}

	}
}
