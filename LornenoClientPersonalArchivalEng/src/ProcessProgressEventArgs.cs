/*
 * Reports overall process progress as a single float. Unlike FileProgressEventArgs, it names no
 * file, and the value is not clamped.
 */
using System;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ProcessProgressEventArgs.
	/// </summary>
	public class ProcessProgressEventArgs : EventArgs
	{
		private float flProgress;
        public ProcessProgressEventArgs(float progress)
		{
			flProgress = progress;
		}

		public float Progress
		{
			get
			{
				return flProgress;
			}
		}
	}
}
