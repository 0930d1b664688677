/*
 * Event data pairing a progress value with its LornenoFile, both fixed at construction and exposed
 * read-only.
 */
using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    public class FileProgressEventArgs : EventArgs
    {
        private LornenoFile _objLornenoFile;

        private float flProgress;
        /// <summary>
        /// Progress comes first here, the file second; the value is stored unchecked, with no range
        /// enforced.
        /// </summary>
        public FileProgressEventArgs(float progress, LornenoFile objLornenoFile)
            : base()
        {

            flProgress = progress;
            _objLornenoFile = objLornenoFile;

        }

        public float Progress
        {
            get
            {
                return flProgress;
            }
        }

        public LornenoFile LornenoFile
        {
            get
            {
                return _objLornenoFile;
            }
        }

    }
}
