using System;
using System.ComponentModel;
using System.Threading;

namespace Lorneno.Client
{
	/// <summary>
	/// Base of the operations that do their work on a pool thread: Start runs DoWork there, Cancel asks
	/// DoWork to stop (it reads CancelRequested between steps) and WaitUntilDone blocks until it ends.
	/// The callback target is where the derived class raises its events.
	/// </summary>
	public abstract class AsyncOperation
	{
		private ISynchronizeInvoke _Target;
		private volatile bool _CancelRequested;
		private ManualResetEvent _Done = new ManualResetEvent(true);

		protected AsyncOperation(ISynchronizeInvoke Target)
		{
			_Target = Target;
		}

		/// <summary>
		/// True once Cancel has been called.
		/// </summary>
		protected bool CancelRequested
		{
			get { return _CancelRequested; }
		}

		/// <summary>
		/// Starts DoWork on a pool thread.
		/// </summary>
		public void Start()
		{
			_CancelRequested = false;
			_Done.Reset();
			ThreadPool.QueueUserWorkItem(new WaitCallback(Run));
		}

		/// <summary>
		/// Asks the running DoWork to stop.
		/// </summary>
		public void Cancel()
		{
			_CancelRequested = true;
		}

		/// <summary>
		/// Blocks until DoWork has returned.
		/// </summary>
		public void WaitUntilDone()
		{
			_Done.WaitOne();
		}

		private void Run(object state)
		{
			try
			{
				DoWork();
			}
			catch (Exception ex)
			{
				Lorneno.Common.ExceptionPublisher.Publish(ex);
			}
			finally
			{
				_Done.Set();
			}
		}

		/// <summary>
		/// The work itself.
		/// </summary>
		protected abstract void DoWork();
	}
}
