/*
 * Event argument types for the LornenoFilesEx collection. They carry one file for a single add or
 * delete, a whole batch for a bulk add or delete, an old and a new file for a single replacement,
 * and old and new batches for a bulk update. Each constructor keeps the references it is given,
 * without copying them or checking for null, and exposes them through read-only properties.
 */
using System;
using Lorneno.Common; 

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for LornenoFileEventArgs.
	/// </summary>
	public class LornenoFileEventArgs : EventArgs
	{
        LornenoFile _objLornenoFile; 

        /// <summary>
        /// The collection's add and delete hooks pass the value they received here, not a clone, so
        /// handlers see that same object.
        /// </summary>
        public LornenoFileEventArgs(LornenoFile objLornenoFile)
        {
            _objLornenoFile = objLornenoFile; 

        }

        public LornenoFile LornenoFile
        {
            get
            {
                return _objLornenoFile;
            }
        }
    }

    public class LornenoFilesEventArgs : EventArgs
    {
        LornenoFilesEx _objAFs;

        public LornenoFilesEventArgs(LornenoFilesEx objAFs)
        {
            _objAFs = objAFs;
        }

        public LornenoFilesEx LornenoFiles
        {
            get
            {
                return _objAFs; 
            }
        }
    }
	/// <summary>
	/// Summary description for LornenoFilesUpdateEventArgs.
	/// </summary>
	public class LornenoFilesUpdateEventArgs : LornenoFileEventArgs
	{
        /// <summary>
        /// The inherited LornenoFile property holds the old file, and NewLornenoFile holds the
        /// replacement.
        /// </summary>
        LornenoFile _objNewLornenoFile; 

        public LornenoFile NewLornenoFile
        {
            get
            {
                return _objNewLornenoFile; 
            }
        }
        /// <summary>
        /// The single-replacement hook passes clones of both the old and the new file, not the
        /// objects it was handed.
        /// </summary>
        public LornenoFilesUpdateEventArgs(LornenoFile objOldLornenoFile, LornenoFile objNewLornenoFile)
            :base(objOldLornenoFile)
        {
            _objNewLornenoFile = objNewLornenoFile;     
        }
    }

    /// <summary>
    /// Old and new batches from a bulk update. The handler pairs the entries by LornenoFileID.
    /// </summary>
    public class LornenoFilesBulkUpdateEventArgs : EventArgs
    {
        LornenoFilesEx _objNewLornenoFiles; 
        LornenoFilesEx _objOldLornenoFiles; 

        public LornenoFilesEx NewLornenoFiles
        {
            get
            {
                return _objNewLornenoFiles; 
            }
        }

        public LornenoFilesEx OldLornenoFiles
        {
            get
            {
                return _objOldLornenoFiles; 
            }
        }

        /// <summary>
        /// The old batch comes first and the new batch second, so swapping the arguments at a call
        /// site would swap what the two properties return without any error.
        /// </summary>
        public LornenoFilesBulkUpdateEventArgs(LornenoFilesEx objOldLornenoFiles, LornenoFilesEx objNewLornenoFiles)
        {
            _objNewLornenoFiles = objNewLornenoFiles;
            _objOldLornenoFiles = objOldLornenoFiles;     
        }
    }


}
