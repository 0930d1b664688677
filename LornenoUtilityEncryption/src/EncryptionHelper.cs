using System;
using System.ComponentModel;
using System.Threading;

namespace Lorneno.Utility.Encryption
{
	/// <summary>
	/// Delivers FileCryptographer's events.
	/// </summary>
	internal sealed class EncryptionHelper
	{
		private EncryptionHelper()
		{
		}

		/// <summary>
		/// With IsSync the delegate runs before this returns, on its target's thread when the target is a
		/// synchronizing object such as a control. Otherwise it is queued: posted to that target, or run on
		/// a thread-pool thread.
		/// </summary>
		internal static void ProcessDelegate(Delegate dlgEvent,bool IsSync,params object[] args)
		{
			ISynchronizeInvoke objSync=dlgEvent.Target as ISynchronizeInvoke;
			if(IsSync)
			{
				if(objSync!=null && objSync.InvokeRequired)
				{
					objSync.Invoke(dlgEvent,args);
				}
				else
				{
					dlgEvent.DynamicInvoke(args);
				}
			}
			else if(objSync!=null)
			{
				objSync.BeginInvoke(dlgEvent,args);
			}
			else
			{
				ThreadPool.QueueUserWorkItem(delegate(object state) { dlgEvent.DynamicInvoke(args); });
			}
		}
	}
}
