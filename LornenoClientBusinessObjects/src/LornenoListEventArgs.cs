/*
 * Event-argument types that carry either a single LornenoFile or a LornenoFilesEx collection to
 * event handlers; each is set once through its constructor and read back through a get-only
 * property.
 */
namespace Lorneno.Client.BusinessObjects
{
    using System;
    using Lorneno.Client.Base;

    public class LornenoListEventArgs : EventArgs
    {
        #region Public Properties 

        private LornenoFile _objAF = null;
        public LornenoFile LornenoFile
        {
            get
            {
                return _objAF;
            }
        }

        #endregion

        /// <summary>
        /// The argument is stored as given, with no null check.
        /// </summary>
        public LornenoListEventArgs(LornenoFile objAF)
        {
            _objAF = objAF;
        }
    }
    
    public class LornenoListBulkEventArgs : EventArgs
    {
        #region Public Properties 

        private LornenoFilesEx _objAFs = null;
        public LornenoFilesEx LornenoFiles
        {
            get
            {
                return _objAFs;
            }
        }

        #endregion

        public LornenoListBulkEventArgs(LornenoFilesEx objAFs)
        {
            _objAFs = objAFs;
        }
    }
}
