/*
 * Carries the ArchivalMedia that an erase warning concerns, plus a flag saying whether appending
 * to that media is possible. Both values are fixed at construction.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for MediaEraseWarningEventArgs.
	/// </summary>
	public class MediaEraseWarningEventArgs : EventArgs
	{
		private ArchivalMedia objArchivalMedia = null;
		bool _bAllowMediaAppend;
        public MediaEraseWarningEventArgs(ArchivalMedia archivalMedia, bool allowMediaAppend)
		{
			objArchivalMedia = archivalMedia;
			_bAllowMediaAppend = allowMediaAppend;
		}

		public ArchivalMedia ArchivalMedia
		{
			get
			{
				return objArchivalMedia;
			}
		}

		/// <summary>
		/// Returns the constructor's allowMediaAppend argument unchanged.
		/// </summary>
		public bool IsMediaAppendPossible
		{
			get
			{
				return _bAllowMediaAppend;
			}
		}	
	}
}
