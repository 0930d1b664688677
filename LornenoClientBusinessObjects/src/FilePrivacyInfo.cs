/*
 * Tracks whether a file is shared and published, with sharing counted: each true assignment to
 * IsShared adds a share, each false removes one, and the file stays shared until the count reaches
 * zero. The constructor seeds the count from its shared flag, and IsSame compares only the two
 * flags.
 */
using System;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// This class is to handle file privacy
    /// </summary>
    /// 
    [Serializable]
    public class FilePrivacyInfo
    {
        public FilePrivacyInfo()
        {
        }

        /// <summary>
        /// A shared start sets the count to 1, so one later false assignment unshares the file.
        /// </summary>
        public FilePrivacyInfo(bool bIsShared, bool bIsPublished)
        {
            _bIsPublished = bIsPublished;
            _bIsShared = bIsShared;

            if (_bIsShared )
            {
                _iShareCount = 1;
            }
            else
            {
                _iShareCount = 0;
            }
        }

        /// <summary>
        /// Only the constructor and the IsShared setter change this, and it never drops below zero.
        /// </summary>
        private int _iShareCount;


        private bool _bIsPublished;
        public bool IsPublished
        {
            get { return _bIsPublished; } set { _bIsPublished = value; }
        }
        private bool _bIsShared;
        public bool IsShared
        {
            get { return _bIsShared; }
            set 
            {
                if (value == true)
                {
                    _iShareCount++;
                    _bIsShared = true;
                }
                else 
                {
                    // With a count of 2, false leaves 1 and still shared; a second false gives 0
                    // and unshared; at 0, false changes nothing.
                    if (_iShareCount > 1)
                    {
                        _iShareCount--;
                        _bIsShared = true;
                    }
                    else if (_iShareCount == 1)
                    {
                        _iShareCount--;
                        _bIsShared = false;
                    }
                }
            }
        }
        /// <summary>
        /// Compares the IsShared and IsPublished properties with another object
        /// </summary>
        /// <param name="objFilePrivacyInfo">object to be compared</param>
        /// <returns>returns true is two objects are same</returns>
        public bool IsSame(FilePrivacyInfo objFilePrivacyInfo)
        {
            // The share count is ignored, so objects with different counts still match.
            if(this.IsShared == objFilePrivacyInfo.IsShared &&  this.IsPublished == objFilePrivacyInfo.IsPublished)
                return true;
 
            return false;
        }
    }
}
