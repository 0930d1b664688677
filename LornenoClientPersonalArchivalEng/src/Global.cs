/*
 * Defines four event-argument types that pass archival file objects to event handlers: one recycle
 * file, an old and new recycle file for an update, one archival file, or a whole ArchivalFiles
 * collection. Each one stores its payload once in the constructor and exposes it only through a
 * getter.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    #region "Temporarily Workaround : Import/Archive status should be correct when Personal Archival Engine is down"

    public class RecycleArchivalListEventArgs : EventArgs
    {
        private RecycleArchivalFile _objAF;

        public RecycleArchivalFile RecycleArchivalFile
        { get { return _objAF; } }

        public RecycleArchivalListEventArgs(RecycleArchivalFile objAF)
        {
            // Stored as given with no null check, so the property can return null.
            _objAF = objAF;
        }
    }

    public class RecycleArchivalListUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Kept with _objNewAF so a handler can compare the entry before and after a change. Either
        /// one may be null, because the constructor does not check.
        /// </summary>
        private RecycleArchivalFile _objOldAF;
        private RecycleArchivalFile _objNewAF;

        public RecycleArchivalFile OldRecycleArchivalFile
        { get { return _objOldAF; } }

        public RecycleArchivalFile NewRecycleArchivalFile
        { get { return _objNewAF; } }

        public RecycleArchivalListUpdateEventArgs(RecycleArchivalFile objOldAF, RecycleArchivalFile objNewAF)
        {
            _objOldAF = objOldAF;
            _objNewAF = objNewAF;
        }
    }

    public class ArchivalListEventArgs : EventArgs
    {
        private ArchivalFile _objAF;

        public ArchivalFile ArchivalFile
        { get { return _objAF; } }

        public ArchivalListEventArgs(ArchivalFile objAF)
        {
            _objAF = objAF;
        }
    }

    /// <summary>
    /// Carries a whole ArchivalFiles collection in one event argument, unlike
    /// ArchivalListEventArgs, which carries a single file.
    /// </summary>
    public class ArchivalListBulkEventArgs : EventArgs
    {
        private ArchivalFiles _objAFs;

        public ArchivalFiles ArchivalFiles
        { get { return _objAFs; } }

        public ArchivalListBulkEventArgs(ArchivalFiles objAFs)
        {
            _objAFs = objAFs;
        }
    }
    #endregion
}
