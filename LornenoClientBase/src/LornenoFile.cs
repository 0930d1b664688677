using System;
using System.IO;
using Lorneno.Common;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// Summary description for LornenoFile.
    /// </summary>
    [Serializable]
    [EntityMap("LornenoFile")]
    public class LornenoFile : DataObject
    {
        /// <summary>
        /// Backing fields for the persisted properties. Only LastArbussed and TransactionDate are
        /// converted to UTC on the way in; the other dates are stored exactly as assigned.
        /// </summary>
        private DateTime _LastArbussed; 
        private string _ClientLocation; 
        private string _Tag; 
        private LornenoFileState _FileState; 
        private string _Reserved1; 
        private string _ContentType; 
        private string _Reserved3; 
        private bool _Versionized; 
        private string _RenderedChecksum; 
        private string _Reserved0; 
        private DateTime _Modified; 
        private string _Reserved4; 
        private DateTime _TransactionDate; 
        private string _Description; 
        private string _Keywords; 
        private string _MemberID; 
        private DateTime _Created; 
        private long _Size; 
        private string _CompressionVersion; 
        private string _EncryptionVersion; 
        private string _OriginalChecksum; 
        private string _Name; 
        private string _WatchLocationInfo; 
        private long _RenderedSize; 
        private string _ContentDetailsID; 
        private string _LornenoFileID; 
        private LornenoEntityType _Type; 
        private string _CurrentVersion; 
        private DateTime _Accessed; 
        private string _ServerLocation; 
        private string _DeviceID; 
        private string _Reserved2; 
 
        /// <summary>
        /// Gets or sets the LastArbussed of this instance.
        /// </summary>
        /// <value>The LastArbussed of this instance.</value>
        [Persistable()]
        [PropertyMap("LastArbussed")]
        public  DateTime  LastArbussed
        {
            get
            {
                // DateTime.MinValue marks a value that was never set. It is returned unchanged so
                // that no local conversion shifts it away from the sentinel.
                if(_LastArbussed == DateTime.MinValue)
                    return DateTime.MinValue;
                else
                    return _LastArbussed.ToLocalTime();
            }
            set
            {                
                // Stored in UTC and returned in local time. For example, setting 10:00 local at
                // UTC+2 stores 08:00 UTC, and reading it back gives 10:00 again.
                _LastArbussed = value.ToUniversalTime();
            }
        }
        /// <summary>
        /// Gets or sets the ClientLocation of this instance.
        /// </summary>
        /// <value>The ClientLocation of this instance.</value>
        [Persistable()]
        [PropertyMap("ClientLocation")]
        public string ClientLocation
        {
            get
            {
                return _ClientLocation;
            }
            set
            {
                _ClientLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the Tag of this instance.
        /// </summary>
        /// <value>The Tag of this instance.</value>
        [Persistable()]
        [PropertyMap("Tag")]
        public string Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        /// <summary>
        /// Gets or sets the FileState of this instance.
        /// </summary>
        /// <value>The FileState of this instance.</value>
        [Persistable()]
        [PropertyMap("FileState")]
        public LornenoFileState FileState
        {
            get
            {
                return _FileState;
            }
            set
            {
                _FileState = value;
            }
        }

        /// <summary>
        /// Gets or sets the Reserved1 of this instance.
        /// </summary>
        /// <value>The Reserved1 of this instance.</value>
        [Persistable()]
        [PropertyMap("Reserved1")]
        public string Reserved1
        {
            get
            {
                return _Reserved1;
            }
            set
            {
                _Reserved1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the ContentType of this instance.
        /// </summary>
        /// <value>The ContentType of this instance.</value>
        [Persistable()]
        [PropertyMap("ContentType")]
        public string ContentType
        {
            get
            {
                return _ContentType;
            }
            set
            {
                _ContentType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Reserved3 of this instance.
        /// </summary>
        /// <value>The Reserved3 of this instance.</value>
        [Persistable()]
        [PropertyMap("Reserved3")]
        public string Reserved3
        {
            get
            {
                return _Reserved3;
            }
            set
            {
                _Reserved3 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Versionized of this instance.
        /// </summary>
        /// <value>The Versionized of this instance.</value>
        [Persistable()]
        [PropertyMap("Versionized")]
        public bool Versionized
        {
            get
            {
                return _Versionized;
            }
            set
            {
                _Versionized = value;
            }
        }

        /// <summary>
        /// Gets or sets the RenderedChecksum of this instance.
        /// </summary>
        /// <value>The RenderedChecksum of this instance.</value>
        [Persistable()]
        [PropertyMap("RenderedChecksum")]
        public string RenderedChecksum
        {
            get
            {
                return _RenderedChecksum;
            }
            set
            {
                _RenderedChecksum = value;
            }
        }

        /// <summary>
        /// Gets or sets the Reserved0 of this instance.
        /// </summary>
        /// <value>The Reserved0 of this instance.</value>
        [Persistable()]
        [PropertyMap("Reserved0")]
        public string Reserved0
        {
            get
            {
                return _Reserved0;
            }
            set
            {
                _Reserved0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Modified of this instance.
        /// </summary>
        /// <value>The Modified of this instance.</value>
        [Persistable()]
        [PropertyMap("Modified")]
        public DateTime Modified
        {
            // Returned as stored, with no time-zone conversion. Invalidate assigns UTC values here
            // and also compares this value against UTC file times.
            get
            {
                return _Modified;
            }
            set
            {
                _Modified = value;
            }
        }

        /// <summary>
        /// Gets or sets the Reserved4 of this instance.
        /// </summary>
        /// <value>The Reserved4 of this instance.</value>
        [Persistable()]
        [PropertyMap("Reserved4")]
        public string Reserved4
        {
            get
            {
                return _Reserved4;
            }
            set
            {
                _Reserved4 = value;
            }
        }

        /// <summary>
        /// Gets or sets the TransactionDate of this instance.
        /// </summary>
        /// <value>The TransactionDate of this instance.</value>
        [Persistable()]
        [PropertyMap("TransactionDate")]
        public DateTime TransactionDate
        {
            get
            {
                // The same MinValue sentinel rule as LastArbussed applies, so an unset date reads
                // back as MinValue rather than a shifted time.
                if(_TransactionDate == DateTime.MinValue)
                    return DateTime.MinValue;
                else
                    return _TransactionDate.ToLocalTime();
            }
            set
            {                
                // Kept in UTC internally; the getter converts back to local time.
                _TransactionDate = value.ToUniversalTime();
            }
        }

        /// <summary>
        /// Gets or sets the Description of this instance.
        /// </summary>
        /// <value>The Description of this instance.</value>
        [Persistable()]
        [PropertyMap("Description")]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }

        /// <summary>
        /// Gets or sets the Keywords of this instance.
        /// </summary>
        /// <value>The Keywords of this instance.</value>
        [Persistable()]
        [PropertyMap("Keywords")]
        public string Keywords
        {
            get
            {
                return _Keywords;
            }
            set
            {
                _Keywords = value;
            }
        }

        /// <summary>
        /// Gets or sets the MemberID of this instance.
        /// </summary>
        /// <value>The MemberID of this instance.</value>
        [Persistable()]
        [PropertyMap("MemberID")]
        public string MemberID
        {
            get
            {
                return _MemberID;
            }
            set
            {
                _MemberID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Created of this instance.
        /// </summary>
        /// <value>The Created of this instance.</value>
        [Persistable()]
        [PropertyMap("Created")]
        public DateTime Created
        {
            // Not converted. Invalidate compares it as text with the file's UTC creation time, so
            // it must be assigned in UTC for that comparison to match.
            get
            {
                return _Created;
            }
            set
            {
                _Created = value;
            }
        }

        /// <summary>
        /// Gets or sets the Size of this instance.
        /// </summary>
        /// <value>The Size of this instance.</value>
        [Persistable()]
        [PropertyMap("Size")]
        public long Size
        {
            // Byte length of the local file. The collection totals add and subtract this value
            // according to FileState, so changing it while the file sits in a collection bypasses
            // those totals unless the change goes through an update.
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }

        /// <summary>
        /// Gets or sets the CompressionVersion of this instance.
        /// </summary>
        /// <value>The CompressionVersion of this instance.</value>
        [Persistable()]
        [PropertyMap("CompressionVersion")]
        public string CompressionVersion
        {
            get
            {
                return _CompressionVersion;
            }
            set
            {
                _CompressionVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the EncryptionVersion of this instance.
        /// </summary>
        /// <value>The EncryptionVersion of this instance.</value>
        [Persistable()]
        [PropertyMap("EncryptionVersion")]
        public string EncryptionVersion
        {
            get
            {
                return _EncryptionVersion;
            }
            set
            {
                _EncryptionVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the OriginalChecksum of this instance.
        /// </summary>
        /// <value>The OriginalChecksum of this instance.</value>
        [Persistable()]
        [PropertyMap("OriginalChecksum")]
        public string OriginalChecksum
        {
            get
            {
                return _OriginalChecksum;
            }
            set
            {
                _OriginalChecksum = value;
            }
        }

        /// <summary>
        /// Gets or sets the Name of this instance.
        /// </summary>
        /// <value>The Name of this instance.</value>
        [Persistable()]
        [PropertyMap("Name")]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the WatchLocationInfo of this instance.
        /// </summary>
        /// <value>The WatchLocationInfo of this instance.</value>
        [Persistable()]
        [PropertyMap("WatchLocationInfo")]
        public string WatchLocationInfo
        {
            get
            {
                return _WatchLocationInfo;
            }
            set
            {
                _WatchLocationInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the RenderedSize of this instance.
        /// </summary>
        /// <value>The RenderedSize of this instance.</value>
        [Persistable()]
        [PropertyMap("RenderedSize")]
        public long RenderedSize
        {
            get
            {
                return _RenderedSize;
            }
            set
            {
                _RenderedSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the ContentDetailsID of this instance.
        /// </summary>
        /// <value>The ContentDetailsID of this instance.</value>
        [Persistable()]
        [PropertyMap("ContentDetailsID")]
        public string ContentDetailsID
        {
            get
            {
                return _ContentDetailsID;
            }
            set
            {
                _ContentDetailsID = value;
            }
        }

        /// <summary>
        /// Gets or sets the LornenoFileID of this instance.
        /// </summary>
        /// <value>The LornenoFileID of this instance.</value>
        [Persistable()]
        [PropertyMap("LornenoFileID")]
        public string LornenoFileID
        {
            get
            {
                return _LornenoFileID;
            }
            set
            {
                _LornenoFileID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Type of this instance.
        /// </summary>
        /// <value>The Type of this instance.</value>
        [Persistable()]
        [PropertyMap("Type")]
        public LornenoEntityType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// Gets or sets the CurrentVersion of this instance.
        /// </summary>
        /// <value>The CurrentVersion of this instance.</value>
        [Persistable()]
        [PropertyMap("CurrentVersion")]
        public string CurrentVersion
        {
            get
            {
                return _CurrentVersion;
            }
            set
            {
                _CurrentVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the Accessed of this instance.
        /// </summary>
        /// <value>The Accessed of this instance.</value>
        [Persistable()]
        [PropertyMap("Accessed")]
        public DateTime Accessed
        {
            get
            {
                return _Accessed;
            }
            set
            {
                _Accessed = value;
            }
        }

        /// <summary>
        /// Gets or sets the ServerLocation of this instance.
        /// </summary>
        /// <value>The ServerLocation of this instance.</value>
        [Persistable()]
        [PropertyMap("ServerLocation")]
        public string ServerLocation
        {
            get
            {
                return _ServerLocation;
            }
            set
            {
                _ServerLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the DeviceID of this instance.
        /// </summary>
        /// <value>The DeviceID of this instance.</value>
        [Persistable()]
        [PropertyMap("DeviceID")]
        public string DeviceID
        {
            get
            {
                return _DeviceID;
            }
            set
            {
                _DeviceID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Reserved2 of this instance.
        /// </summary>
        /// <value>The Reserved2 of this instance.</value>
        [Persistable()]
        [PropertyMap("Reserved2")]
        public string Reserved2
        {
            get
            {
                return _Reserved2;
            }
            set
            {
                _Reserved2 = value;
            }
        }
 
        /// <summary>
        /// Returns a new instance filled by copying the data-object contents across through GetData
        /// and SetData.
        /// </summary>
        public object Clone()
        {
            if(this == null)
            {
                return null;
            }
            
            LornenoFile objAF = new LornenoFile();
            objAF.SetData(GetData());
            
            return objAF;            
        }

        #region ExtraCode

        /// <summary>
        /// Compares the file on disk with the stored metadata and moves FileState accordingly.
        /// Returns true when any field or the state was changed.
        /// </summary>
        public bool Invalidate()
        {
            // Paths of 260 characters or more are never opened. The file is marked IsDirty and
            // false is returned, even though the state did change.
            if(_ClientLocation.Length >= 260)
            {   
                this.FileState = LornenoFileState.IsDirty ; 
                return false;

            }
            // A missing file does not throw here; Exists simply reports false, which leads to the
            // deleted branch below.
            FileInfo objFI = new FileInfo(_ClientLocation);
            bool bChanged = false;

            if(objFI.Exists)		//If it exists, the invalidate the file state
            {
                // The times are compared as formatted strings, so the match is only as precise as
                // ToString's format, which drops sub-second parts.
                if( Modified.ToString() != objFI.LastWriteTime.ToUniversalTime().ToString() )   //If there is any change in the modified time
                {
                    //Check for the new entity
                    // Off Windows the creation time follows the last change, so there it cannot tell
                    // the same file from a new one and is not compared.
                    if(Environment.OSVersion.Platform != PlatformID.Win32NT || Created.ToString() == objFI.CreationTime.ToUniversalTime().ToString())
                    {
                        //NOTE: State should not be Dirty - should be UnArbussed only..
                        //      if previously modified, ignore this..
                        if(FileState != LornenoFileState.Modified)
                        {
                            FileState = LornenoFileState.UnArbussed;

                            Size = objFI.Length;
                            Accessed = objFI.LastAccessTime.ToUniversalTime();
                            Modified = objFI.LastWriteTime.ToUniversalTime();

                            bChanged = true; 
                        }
                        else
                        {
                            // A file already in the Modified state keeps that state; only its size
                            // and times are refreshed.
                            Size = objFI.Length;
                            Accessed = objFI.LastAccessTime.ToUniversalTime();
                            Modified = objFI.LastWriteTime.ToUniversalTime();

                            bChanged = true; 
                            
                        }
                    }
                }
                else if(FileState == LornenoFileState.Arbussing || FileState == LornenoFileState.IsDirty)
                {
                    FileState = LornenoFileState.UnArbussed; 
                    bChanged = true;
                }
            }
            else					//If it has been deleted, then invalidate the referrals..
            {
                // The file is gone from disk, so it is marked IsDirty. IsDirty is counted in none
                // of the collection's size buckets.
                FileState = LornenoFileState.IsDirty; 
                bChanged = true;
            }
            return bChanged;

        }

        /// <summary>
        /// Returns Name, which may be null when no name has been set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion ExtraCode
    }
}
