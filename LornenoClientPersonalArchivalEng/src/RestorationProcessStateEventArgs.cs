/*
 * Carries one RestorationState value to handlers, exposed as State and fixed at construction. No
 * file or error accompanies it.
 */
using System;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for RestorationProcessStateEventArgs.
	/// </summary>
	public class RestorationProcessStateEventArgs : EventArgs
	{
		private RestorationState _RestorationState;
		public RestorationProcessStateEventArgs(RestorationState restorationState)
		{
			_RestorationState = restorationState;	
		}

		public RestorationState State
		{
			get
			{
				return _RestorationState;
			}
		}

	}
}
