/*
 * Event payload naming one ArchivalFile. The reference is set once in the constructor and can only
 * be read afterwards.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ArchivalFileEventArg.
	/// </summary>
	public class ArchivalFileEventArg : EventArgs
	{
		private ArchivalFile objArchivalFile;
		public ArchivalFileEventArg(ArchivalFile archivalFile)
		{
			objArchivalFile = archivalFile;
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
