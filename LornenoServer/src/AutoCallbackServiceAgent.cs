using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

// Web Service Agent code currently can only handle Async delegates to FORMS only.
using Lorneno.Common; using System.Security.Authentication; 
using Lorneno.Client.Base;  
namespace Lorneno.Server
{
	public class AutoCallbackServiceAgent
	{
		public AutoCallbackServiceAgent()
		{
		}

		/// <summary>
		/// This method will check for InvokeRequired, calling Invoke to get back onto the current
		/// thread if necessary.
		/// </summary>
		/// <param name="dlg">The delegate with which to callback on the original thread.</param>
		/// <param name="parameters"></param>
		protected void InvokeAutoCallback(Delegate dlg, params object[] parameters)
		{
			Delegate d = dlg;

			//Check InvokeRequired.  This requires that the delegate is actually a 'method' and
			//has a Target object.
			ISynchronizeInvoke sync = d.Target as ISynchronizeInvoke;
			if (sync != null && sync.InvokeRequired)
			{
				// Invoke blocks until the delegate has run on the target's thread, so any
				// exception it throws comes back to this caller.
				sync.Invoke(d, parameters);
			}
			else
			{
				// Reached when the target is not a synchronizing control, is null for a static
				// method, or is already on its own thread; the delegate then runs on the current
				// thread.
				d.DynamicInvoke(parameters);
			}
		}

		/// <summary>
		/// This method is called when a timeout we've set for an async call occurs. This allows 
		/// us to exit out a hung call. 
		/// </summary>
		/// <param name="state"></param>
		/// <param name="timedOut"></param>
		protected void AsyncTimeoutCallback(object state, bool timedOut)
		{
			// A signal before the timeout means the call finished, so nothing is done.
			if (timedOut)
			{
				AsyncTimeoutCallbackInfo a = state as AsyncTimeoutCallbackInfo;

				if (a != null)
				{
					if (a.ar != null)
					{
						((WebClientAsyncResult)a.ar).Abort();
						// The callback delegate travels as the call's AsyncState.
						Delegate d = a.ar.AsyncState as Delegate;

						if (d != null)
						{
							Exception e = new WebServiceCallTimeout("Operation timed out for " + a.OperationName);

							// Callbacks with a return value take a leading result slot, passed as
							// null here, ahead of the error, so the argument count must match the
							// delegate's signature.
							if (a.hasReturn)
							{
								InvokeAutoCallback(d, new object[] { null, ExceptionHelper.GetRelevantAsyncResult(e) });
							}
							else
							{
								InvokeAutoCallback(d, new object[] { ExceptionHelper.GetRelevantAsyncResult(e) });
							}
						}
						else
						{
							throw new ArgumentException("No async wait handle specified for async " + a.OperationName + " operation");
						}
					}
					else
					{
						throw new ArgumentException("No callback delegate specified for async " + a.OperationName + " operation");
					}
				}
				else
				{
					throw new ArgumentException("An object of type AsyncTimeoutCallbackInfo was expected for AsyncTimeoutCallback");
				}
			}
		}
	}
}
