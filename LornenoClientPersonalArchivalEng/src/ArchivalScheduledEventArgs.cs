/*
 * Event payload that pairs an archival job ID with a scheduled time; the constructor fixes both
 * and read-only properties expose them.
 */
using System; 

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public class ArchivalScheduledEventArgs:EventArgs
    {
        private DateTime dtScheduledTime;
        private string strArchivalJobID;
        /// <summary>
        /// The ID comes before the time, and neither is validated, so a null ID is stored and
        /// returned as is.
        /// </summary>
        public ArchivalScheduledEventArgs(string archivalJobID, DateTime scheduledtime)
        {
            this.dtScheduledTime = scheduledtime;
            this.strArchivalJobID = archivalJobID;
        }
        public string ArchivalJobID
        {
            get
            {
                return this.strArchivalJobID;
            }
        }
        public DateTime ScheduledTime
        {
            get
            {
                return this.dtScheduledTime;
            }
        }
    }
}
