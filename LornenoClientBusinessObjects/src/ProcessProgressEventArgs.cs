/*
 * Event data holding a single progress value with no file attached; the float is stored as given,
 * with no range check.
 */
using System;

namespace Lorneno.Client.BusinessObjects
{
    public class ProcessProgressEventArgs : EventArgs
    {
        private float flProgress;
        public ProcessProgressEventArgs(float progress)
            : base()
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
