/*
 * Reports progress for one ArchivalFile as a float. This class does not fix the scale of the
 * value, and it stores the value without clamping.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for FileProgressEventArgs.
	/// </summary>
	public class FileProgressEventArgs : EventArgs
	{
		private float flProgress;
		private ArchivalFile objArchivalFile;
		public FileProgressEventArgs(float progress, ArchivalFile archivalfile)
		{
			flProgress = progress;
			objArchivalFile = archivalfile;
		}

		public float Progress
		{
			get
			{
				return flProgress;
			}
		}

		public ArchivalFile ArchivalFile
		{
			get
			{
				return objArchivalFile;
			}
		}
	}
}
