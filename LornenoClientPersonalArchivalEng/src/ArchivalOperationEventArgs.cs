/*
 * Event payload that carries a single ArchivalOperation to handlers; the constructor sets it once
 * and the property only reads it.
 */
using System; 

using Lorneno.Client.PersonalArchivalEngine.Base; 

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public class ArchivalOperationEventArgs:EventArgs
    {
        private ArchivalOperation objArchivalOperation=null;
        /// <summary>
        /// Null is accepted without a check and is later returned unchanged by the property.
        /// </summary>
        public ArchivalOperationEventArgs(ArchivalOperation archivalOperation)
        {
            this.objArchivalOperation=archivalOperation;
        }
        public ArchivalOperation ArchivalOperation
        {
            get
            {
                return this.objArchivalOperation;
            }
        }

    }
}
