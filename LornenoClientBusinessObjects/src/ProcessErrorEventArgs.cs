/*
 * Event data holding one exception with no file attached, set at construction and read back
 * through Error.
 */
using System;

namespace Lorneno.Client.BusinessObjects
{
    public class ProcessErrorEventArgs : EventArgs
    {
        private Exception _exception;
        public ProcessErrorEventArgs(Exception ex)
            : base()
        {
            _exception = ex;
        }
        public Exception Error
        {
            get
            {
                return _exception;
            }
        }
    }
}
