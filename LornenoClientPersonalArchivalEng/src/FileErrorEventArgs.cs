/*
 * Two event payloads for archival list changes: both name the file-location column, and the bulk
 * one also carries a row count. The fields are internal, so code in the same assembly can change
 * them after construction, while outside code can only read them.
 */
using System; 

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public class ArchivalListEventArgs : EventArgs
    {
        internal string _strFileLocationColumnName=null;
        public ArchivalListEventArgs ( string archivalFileColumnName )
        {
            this._strFileLocationColumnName = archivalFileColumnName;
        }
        public string FileLocationColumnName
        {
            get
            {
                return this._strFileLocationColumnName;
            }
        }
    }
    public class ArchivalListBulkEventArgs : EventArgs
    {
        /// <summary>
        /// Starts at zero and is stored without a range check, so a negative count passes straight
        /// through.
        /// </summary>
        internal int _iRowCount = 0;
        internal string _strFileLocationColumnName = null;
        public ArchivalListBulkEventArgs ( string archivalFileColumnName, int rowCount )
        {
            this._strFileLocationColumnName = archivalFileColumnName;
            this._iRowCount = rowCount;
        }
        public string FileLocationColumnName
        {
            get
            {
                return this._strFileLocationColumnName;
            }
        }
        public int RowCount
        {
            get
            {
                return this._iRowCount;
            }

        }

    }
}
