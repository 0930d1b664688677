/*
 * Base class for web-call managers that turns the outcome of an asynchronous call into events. A
 * subclass reads a finished AsyncResult's state and exception, uses CanContinue to test for
 * completion, and passes failures to NotifyError. NotifyError sorts them by exception type onto
 * either the per-instance OnError event or the static OnFaultySoapHeaderError event shared by all
 * managers. Handlers are called one at a time, each on its target's thread when the target
 * implements ISynchronizeInvoke.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Lorneno.Common;
using Lorneno.Server;

namespace Lorneno.Client.BusinessObjects
{
    public abstract class WebCallManager
    {
        public WebCallManager()
        {
        }

        private ErrorHandler LornenoErrorEvent;
        public event ErrorHandler OnError
        {
            // Synchronized instance accessors lock on this instance, while the static event's
            // accessors below lock on the type.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                LornenoErrorEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                LornenoErrorEvent -= value;
            }
        }

        /// <summary>
        /// Because this is static, one subscription receives faults from every manager instance.
        /// </summary>
        private static ErrorHandler FaultySoapHeaderEvent;
        public static event ErrorHandler OnFaultySoapHeaderError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FaultySoapHeaderEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                FaultySoapHeaderEvent -= value;
            }
        }

        protected AsyncOpState GetCallState(AsyncResult ar)
        {
            return ar.OperationState;
        }

        protected Exception GetCallException(AsyncResult ar)
        {
            return ar.Exception;
        }

        /// <summary>
        /// Only a call in the Completed state may be continued; every other state returns false.
        /// </summary>
        protected bool CanContinue(AsyncResult ar)
        {
            if (GetCallState(ar) != AsyncOpState.Completed)
                return false;
            return true;
        }

        protected void NotifyError(AsyncResult ar)
        {
            // A WebAccessException publishes a server disconnection even when no OnError handler
            // is subscribed.
            if (ar.Exception is WebAccessException)
            {
                ConnectionManager.PublishServerDisconnection();
                if (LornenoErrorEvent != null)
                {
                    FireOnError(ar.Exception);
                }
            }

            // ONLY if the exception thrown is of type LornenoServerException
            // handle it!!
            if (ar.Exception is LornenoServerException && LornenoErrorEvent != null)
            {
                FireOnError(ar.Exception);                
            }

            if (ar.Exception is InvalidSoapHeaderException)
            {
                if (FaultySoapHeaderEvent != null)
                FireOnFaultySoapHeaderError(ar.Exception);
            }

            // Timeouts go to the same static event as invalid SOAP headers; an exception of none
            // of the four checked types raises nothing.
            if (ar.Exception is WebServiceCallTimeout)
            {
                if (FaultySoapHeaderEvent != null)
                    FireOnFaultySoapHeaderError(ar.Exception);
            }
        }

        protected void FireOnError(Exception ex)
        {
            // The exception is published before any handler runs, so it is recorded even if a
            // handler throws.
            ExceptionPublisher.Publish(ex);
            ProcessDelegate(LornenoErrorEvent, ex);
        }

        protected void FireOnFaultySoapHeaderError(Exception ex)
        {
            if (FaultySoapHeaderEvent != null)
            {
                ProcessDelegate(FaultySoapHeaderEvent, ex);
            }
        }

        private void ProcessDelegate(Delegate del, params object[] args)
        {
            // Splitting the invocation list lets each subscriber be marshaled to its own thread,
            // instead of invoking the combined delegate once.
            Delegate objError = del;
            if (objError == null)
                return;

            Delegate[] objErrors = objError.GetInvocationList();

            foreach (Delegate d in objErrors)
            {
                InvokeDelegate(d, args);
            }
        }

        private void InvokeDelegate(Delegate del, object[] args)
        {
            ISynchronizeInvoke invokeControl = del.Target as ISynchronizeInvoke;
            if (invokeControl != null)
            {
                if (!invokeControl.InvokeRequired)
                {
                    del.DynamicInvoke(args);
                }
                else
                {
                    // Exceptions from a marshaled call are published and swallowed, whereas a
                    // direct DynamicInvoke lets them propagate to the caller of NotifyError.
                    try
                    {
                        invokeControl.Invoke(del, args);
                    }
                    catch (Exception ex)
                    {
                        ExceptionPublisher.Publish(ex);
                    }
                }
            }
            else
                del.DynamicInvoke(args);
        }
    }
}
