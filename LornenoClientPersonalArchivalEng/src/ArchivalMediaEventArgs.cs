/*
 * Tells handlers how many media of a given MediaType are needed. The count is stored without range
 * checks, so zero or negative values pass through unchanged.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ArchivalMediaEventArgs.
	/// </summary>
	public class ArchivalMediaEventArgs : EventArgs
	{
		private int _mediaRequired;
		private MediaType _mediaType;
		public ArchivalMediaEventArgs(int mediaRequired,MediaType mediaType)
		{
			_mediaRequired = mediaRequired;
			_mediaType = mediaType;
		}

		public int MediaRequired
		{
			get
			{
				return _mediaRequired;
			}
		}

		/// <summary>
		/// Despite its name, this returns the MediaType value, not an ArchivalMedia object.
		/// </summary>
		public MediaType ArchivalMedia
		{
			get
			{
				return _mediaType;
			}
		}
	}
}
