using System;
using System.Collections;
using System.Security.Principal;
using FirebirdSql.Data.FirebirdClient;
using Lorneno.Common;
using static Lorneno.Common.Win32Interop;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.Base;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    /// <summary>
    /// This class provides all methods to work with Archival Job objects.
    /// </summary>
    public class ArchivalJobManager : IDisposable
    {
        #region Private Member Declarations

        /// <summary>
        /// Manager to manage all Insert,Delete,Update and Get methods on the DB.
        /// </summary>
        DBManager _DBMgr;

        /// <summary>
        /// holds the reference to the valid source locations inside the context of this class.
        /// </summary>
        static SourceLocations _objSourceLocations;

        /// <summary>
        /// holds the reference to the valid filters inside the context of this class.
        /// </summary>
        static Filters _objFilters;

        /// <summary>
        /// holds the reference to the archival media inside the context of this class.
        /// </summary>
        static ArchivalMedia _objArchivalMedia;

        /// <summary>
        /// holds the reference to the archival job info in the context of this class.
        /// </summary>
        ArchivalJob _ArchivalJob = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Only constructor.
        /// </summary>
        public ArchivalJobManager()
        {

            // Construction fails as a whole if the embedded database cannot be opened. No instance
            // exists without a live DBManager.
            try { Initialize(); }
            catch (DatabaseOpenException ex) { throw new ArchivalJobManagerInitException("Unable to initialize ArchivalJobMgr", ex); }

        }

        #endregion

        #region Private Members

        /// <summary>
        /// Initializes the embedded DB engine.
        /// </summary>
        private void Initialize()
        {
            // The database file sits in the per-user application data folder, so each user profile
            // gets its own settings store. An open failure is rewrapped here and again in the
            // constructor, so callers only ever see ArchivalJobManagerInitException.
            try { _DBMgr = DBManager.CreateInstance(System.IO.Path.Combine(Helper.GetApplicationDataDirectory(), "LornenoFile.gdb"), "LornenoFile", "SYSDBA", "masterkey"); }
            catch (DatabaseOpenException ex) { throw new ArchivalJobManagerInitException(ex.Message, ex); }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Function which is used to reset the source locations and filters in the cache.
        /// </summary>
        public static void ResetCache()
        {
            // These three caches are static, so one copy is shared by every ArchivalJobManager in
            // the process. Clearing them here affects all instances, not just the caller's.
            _objSourceLocations = null;
            // After this the next filter read goes to the database, so rows written by another
            // path show up again.
            _objFilters = null;
            // GetArchivalMedia will reload on its next call, even for the same media id.
            _objArchivalMedia = null;
        }

        #region Archival Media Credential Methods(Add,Delete,Update,Get)

        /// <summary>
        /// FUnction which is used to add ArchivalMediaCredential record.
        /// </summary>
        /// <param name="objArchivalMediaCredentail">ArchivalMediaCredential object which needs to be added.</param>
        public void AddArchivalMediaCredentail(ArchivalMediaCredential objArchivalMediaCredentail)
        {
            ArgumentValidation.CheckForNullReference(objArchivalMediaCredentail, "ArchivalMediacredential");
            // Failures here come out as ArchivalJobManagerInitException, unlike most other writes,
            // which use ArchivalJobManagerException. Callers catching only the latter will miss
            // these.
            try { _DBMgr.Create(objArchivalMediaCredentail); }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerInitException(ex.Message, ex); }
        }

        /// <summary>
        /// FUnction which is used to delete an ArchivalMediaCredential record.
        /// </summary>
        /// <param name="sArchivalMediaCredentailID">Id of the ArchivalMediaCrdentail which needs to be deleted.</param>
        public void DeleteArchivalMediaCredentail(string sArchivalMediaCredentailID)
        {
            // Empty or null ids are rejected before any database work.
            ArgumentValidation.CheckForEmptyString(sArchivalMediaCredentailID, "ArchivalMediaCredentails");
            try
            {
                // Only the key is set, so the delete needs nothing but the id.
                ArchivalMediaCredential oArchivalMediaCredential = new ArchivalMediaCredential();
                oArchivalMediaCredential.ArchivalMediaCredentialsID = sArchivalMediaCredentailID;
                _DBMgr.Delete(oArchivalMediaCredential);
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerInitException(ex.Message, ex); }

        }

        /// <summary>
        ///Function which is used to update a ArchivalmediaCredentail records.
        /// </summary>
        /// <param name="objArchivalMediaCredentail">ArchivalMediaCredential object which needs to be updated.</param>
        public void UpdateArchivalMediaCredentail(ArchivalMediaCredential objArchivalMediaCredentail)
        {
            ArgumentValidation.CheckForNullReference(objArchivalMediaCredentail, "ArchivalmediaCredentail");
            try { _DBMgr.Update(objArchivalMediaCredentail); }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerInitException(ex.Message, ex); }
        }

        /// <summary>
        /// Gets the archival credentail for the archival media.
        /// </summary>
        /// <param name="sArchivalMediaID">Archival media id.</param>
        /// <returns>Archival media cerdential object.</returns>
        public ArchivalMediaCredential GetArchivalMediaCredentail(string sArchivalMediaID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalMediaID, "ArchivalMediaID");
            try
            {
                ArchivalMediaCredential oCredential = new ArchivalMediaCredential();
                oCredential.ArchivalMediaID = sArchivalMediaID;

                // The query filters on ArchivalMediaID alone, not on the credential's own id.
                string[] arrArchivalMediaID = new string[] { "ArchivalMediaID" };

                // The first matching credential is returned. If a media has several credential
                // rows, the rest are ignored.
                DataObject[] ds = _DBMgr.ReadRange(oCredential, arrArchivalMediaID, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                    return ds[0] as ArchivalMediaCredential;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerInitException(ex.Message, ex); }
            // Null means the media has no stored credential.
            return null;
        }

        /// <summary>
        /// Gets the archival credentail for the archival job.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Archival media cerdential object.</returns>
        public ArchivalMediaCredential GetArchivalMediaCredentailbyJobID(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");
            try
            {
                ArchivalJob oArchivalJob = new ArchivalJob();
                oArchivalJob.ArchivalJobID = sArchivalJobID;
                // A missing job gives null rather than an exception.
                DataObject oData = _DBMgr.Read(oArchivalJob);
                if (oData != null)
                {
                    ArchivalMediaCredential oCredential = new ArchivalMediaCredential();
                    oCredential.ArchivalMediaID = ((ArchivalJob)oData).ArchivalMediaID;
                    DataObject ds = _DBMgr.Read(oCredential);
                    if (ds != null)
                        return ds as ArchivalMediaCredential;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerInitException(ex.Message, ex); }
            return null;
        }          
        #endregion
        
        #region Log Methods(Add, Remove)

        /// <summary>
        /// Create a new log
        /// </summary>
        /// <param name="exError">the exeption which caused log entry</param>
        /// <param name="strSource">The source of the log entry. It cannot have their value as "null" otherwise it will cause a crash in the Application Log</param>
        public void LogError(Exception exError, string strSource)
        {
            LogEntry oLogEntry = new LogEntry();
            // Every log entry gets a new GUID as its key, so repeated identical errors never
            // collide.
            oLogEntry.LogEntryID = Guid.NewGuid().ToString();
            // Log times are stored in UTC, so readers must convert them back to local time for
            // display.
            oLogEntry.LogEntryTime = System.DateTime.Now.ToUniversalTime();
            // The source must not be null, per the parameter note above. It is stored as given,
            // with no check.
            oLogEntry.Source = strSource;
            oLogEntry.Category = string.Empty;
            oLogEntry.Description = exError.Message;
            // Only one level of inner exception is recorded. Deeper causes and stack traces are
            // dropped.
            if (exError.InnerException != null)
                oLogEntry.Description += Environment.NewLine + exError.InnerException.Message;
            oLogEntry.Event = string.Empty;
            oLogEntry.MachineName = Environment.MachineName;
            oLogEntry.User = string.Empty;

            AddLog(oLogEntry);
        }

        /// <summary>
        /// Adds a new LogEntry in the ap log for updated
        /// </summary>
        /// <param name="objLogEntry">LogEntry to be added</param>
        public void AddLog(LogEntry objLogEntry)
        {
            try
            {
                // A failed log write throws. A caller logging from inside a catch block needs its
                // own guard to avoid losing the first exception.
                _DBMgr.Create(objLogEntry);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Removes a LogEntry in the app log.
        /// </summary>
        /// <param name="objLogEntry">LogEnntry to be added</param>
        public void RemoveLog(LogEntry objLogEntry)
        {
            try
            {
                _DBMgr.Delete(objLogEntry);
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        #endregion

        #region Archival Job History Methods(Add,Delete,Update,Get)

        /// <summary>
        /// Adds new record into the ArchivalJobHIstory table.
        /// </summary>
        /// <param name="objArchivalJob">ArchivalJobhistory object which needs to be added.</param>
        public void AddArchivalJob(ArchivalJob objArchivalJob)
        {
            try
            {
                _DBMgr.Create(objArchivalJob);
            }
            catch (DatabaseCreateException ex)
            {
                // This follows the same convention as AddFilter. One Firebird error code is passed
                // along as its own argument and every other failure is wrapped plainly.
                if (ex.InnerException is FbException && ((FbException)ex.InnerException).ErrorCode == 335544665)
                {
                    throw new ArchivalJobManagerException(ex.Message, "335544665", ex);
                }
                else
                    throw new ArchivalJobManagerException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds new record into the ArchivalJobHIstory table.
        /// </summary>
        /// <param name="jobs"> An arary list of ArchivalJobHistory objects to be added</param>
        public void AddArchivalJob(ArchivalJobs jobs)
        {
            // Jobs are added one at a time with no shared transaction. A failure leaves the
            // earlier jobs saved.
            foreach (ArchivalJob job in jobs)
                AddArchivalJob(job);

        }

        /// <summary>
        /// Adds a new ArchivalJobHistory in the app DB for updated
        /// </summary>
        /// <remarks>
        /// This is done through a explicit transaction so that no invalid job is added.
        /// </remarks>
        /// <param name="objArchivalJobHistory">ArchivalJobHistory to be added</param>
        /// <param name="txn">The transaction to be used for the operation.</param>
        public void AddArchivalJobHistory(ArchivalJobHistory objArchivalJobHistory, FbTransaction txn)
        {
            // A null history is reported as ArchivalJobManagerException, matching the other
            // history methods.
            try { ArgumentValidation.CheckForNullReference(objArchivalJobHistory, "Archival History"); }
            catch (ArgumentNullException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            try
            {
                // The caller owns txn: it is neither committed nor rolled back here, so the
                // history row becomes permanent only when the caller commits.
                _DBMgr.Create(objArchivalJobHistory, txn);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to add a new ArchivalJobHistory.
        /// </summary>
        /// <remarks>
        /// The transaction management for this operation is auto.
        /// </remarks>
        /// <param name="objArchivalJobHistory">Archival job history to be added.</param>
        public void AddArchivalJobHistory(ArchivalJobHistory objArchivalJobHistory)
        {
            try { ArgumentValidation.CheckForNullReference(objArchivalJobHistory, "Archival History"); }
            catch (ArgumentNullException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            try
            {
                // Without a transaction argument, DBManager manages the commit for this single
                // insert.
                _DBMgr.Create(objArchivalJobHistory);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }
        

        /// <summary>
        /// Function which is used to get the last incremental archival time.
        /// </summary>
        /// <param name="sArchivalJobID">Archival Job id.</param>
        /// <returns>Last incremental archival job DateTime.</returns>
        public DateTime GetLastIncrementalArchivalTime(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivlJObID");

            ArchivalJobHistory oArchivalJobHistory = new ArchivalJobHistory();
            oArchivalJobHistory.ArchivalJobID = sArchivalJobID;
            oArchivalJobHistory.ArchivalOperationType = ArchivalType.Incremental;


            string[] fields = new string[] { "ArchivalJobID", "ArchivalOperationType" };

            try
            {
                // Only incremental rows of this job are read. The latest is picked in memory, not
                // by the query.
                DataObject[] ds = _DBMgr.ReadRange(oArchivalJobHistory, fields, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    // The maximum starts at DateTime.MinValue, so any real write time beats it.
                    // Strict less-than means the first of several equal maxima is kept.
                    DateTime dtMax = new DateTime();
                    int maxIndex = 0;
                    for (int i = 0; i < ds.Length; i++)
                    {
                        if (dtMax < ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime)
                        {
                            dtMax = ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime;
                            maxIndex = i;
                        }
                    }
                    return ((ArchivalJobHistory)ds[maxIndex]).ArchivalSetWriteTime;

                }


            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            // DateTime.MinValue, the default of new DateTime(), is the "no incremental run yet"
            // value. Callers compare against it rather than null.
            return new DateTime();
        }

        /// <summary>
        /// Function which is used to get the last archival time.
        /// </summary>
        /// <param name="sArchivalJobID">Archival Job id.</param>
        /// <returns>Last archival job DateTime.</returns>
        public DateTime GetLastArchivalTime(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivlJObID");

            ArchivalJobHistory oArchivalJobHistory = new ArchivalJobHistory();
            oArchivalJobHistory.ArchivalJobID = sArchivalJobID;

            string[] fields = new string[] { "ArchivalJobID" };

            try
            {
                // All history rows of the job count here, whatever their operation type.
                DataObject[] ds = _DBMgr.ReadRange(oArchivalJobHistory, fields, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    DateTime dtMax = new DateTime();
                    int maxIndex = 0;
                    for (int i = 0; i < ds.Length; i++)
                    {
                        if (dtMax < ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime)
                        {
                            dtMax = ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime;
                            maxIndex = i;
                        }
                    }
                    return ((ArchivalJobHistory)ds[maxIndex]).ArchivalSetWriteTime;

                }


            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            // This returns DateTime.MinValue when the job has no history.
            return new DateTime();
        }

        /// <summary>
        /// Functionw hich is used to get the last archival time.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Last archival time.</returns>
        public DateTime GetLastFullArchivalTime(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivlJObID");

            ArchivalJobHistory objArchivalJobHistory = new ArchivalJobHistory();
            objArchivalJobHistory.ArchivalJobID = sArchivalJobID;
            objArchivalJobHistory.ArchivalOperationType = ArchivalType.Full;


            string[] fields = new string[] { "ArchivalJobID", "ArchivalOperationType" };

            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objArchivalJobHistory, fields, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {

                    DateTime dtMax = new DateTime();
                    int maxIndex = 0;
                    for (int i = 0; i < ds.Length; i++)
                    {
                        if (dtMax < ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime)
                        {
                            dtMax = ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime;
                            maxIndex = i;
                        }
                    }
                    return ((ArchivalJobHistory)ds[maxIndex]).ArchivalSetWriteTime;


                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            // This returns DateTime.MinValue when the job has no full run recorded.
            return new DateTime();
        }

        /// <summary>
        /// Function which is used to get the last full archival location.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Last full archival location.</returns>
        public string GetLastFullArchivalLocation(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");

            ArchivalJobHistory oArchivalJobHistory = new ArchivalJobHistory();
            oArchivalJobHistory.ArchivalJobID = sArchivalJobID;
            oArchivalJobHistory.ArchivalOperationType = ArchivalType.Full;


            string[] fields = new string[] { "ArchivalJobID", "ArchivalOperationType" };

            try
            {
                DataObject[] ds = _DBMgr.ReadRange(oArchivalJobHistory, fields, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {

                    DateTime dtMax = new DateTime();
                    int maxIndex = 0;
                    for (int i = 0; i < ds.Length; i++)
                    {
                        // Rows with a write time not earlier than the current UTC time are
                        // skipped. This assumes ArchivalSetWriteTime is stored in UTC, as LogError
                        // stores its times. If every row is skipped, maxIndex stays 0 and the
                        // first row read is used.
                        if (dtMax < ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime &&
                            ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime < DateTime.UtcNow)
                        {
                            dtMax = ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime;
                            maxIndex = i;
                        }
                    }
                    // The location comes from the chosen row. If no row passed the time test, that
                    // is the first row read, not the latest.
                    string lastFullArchivalLocation = ((ArchivalJobHistory)ds[maxIndex]).ArchivalLocation;


                    return lastFullArchivalLocation;


                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            // An empty string, not null, means no full run exists.
            return string.Empty;
        }

        /// <summary>
        /// Function which is used to get the last full archival job history.
        /// </summary>
        /// <param name="sArchivalJobID"></param>
        /// <returns>Archial job histroy object record.</returns>
        public ArchivalJobHistory GetLastFullArchivalJobHistory(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");

            ArchivalJobHistory lastFullArchivalJob = null;
            ArchivalJobHistory oArchivalJobHistory = new ArchivalJobHistory();
            oArchivalJobHistory.ArchivalJobID = sArchivalJobID;
            oArchivalJobHistory.ArchivalOperationType = ArchivalType.Full;


            string[] fields = new string[] { "ArchivalJobID", "ArchivalOperationType" };

            try
            {
                DataObject[] ds = _DBMgr.ReadRange(oArchivalJobHistory, fields, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    DateTime dtMax = new DateTime();
                    int maxIndex = 0;
                    for (int i = 0; i < ds.Length; i++)
                    {
                        // This uses the same future-time exclusion and first-row fallback as
                        // GetLastFullArchivalLocation.
                        if (dtMax < ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime &&
                            ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime < DateTime.UtcNow)
                        {
                            dtMax = ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime;
                            maxIndex = i;
                        }
                    }
                    lastFullArchivalJob = (ArchivalJobHistory)ds[maxIndex];
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            // Null means the job has no full history rows.
            return lastFullArchivalJob;
        }

        /// <summary>
        /// Function which is used to get the all archival locations.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Array of the locations.</returns>
        public string[] GetAllFullArchivedLocation(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");

            ArchivalJobHistory oArchivalJobHistory = new ArchivalJobHistory();
            oArchivalJobHistory.ArchivalJobID = sArchivalJobID;
            oArchivalJobHistory.ArchivalOperationType = ArchivalType.Full;


            string[] fields = new string[] { "ArchivalJobID", "ArchivalOperationType" };


            // This read has no try block, so a DatabaseReadException reaches the caller unwrapped,
            // unlike the sibling methods.
            DataObject[] ds = _DBMgr.ReadRange(oArchivalJobHistory, fields, QueryType.Unknown, false);
            if (ds != null && ds.Length != 0)
            {
                // Locations keep the order the database returned them in. No sort is applied, and
                // duplicates are kept.
                string[] loc = new string[ds.Length];
                for (int i = 0; i < ds.Length; i++)
                {
                    loc[i] = ((ArchivalJobHistory)ds[i]).ArchivalLocation;
                }
                return loc;
            }
            else
                return null;
        }

        /// <summary>
        /// Function which is used to get the last archival location of the incremental job.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job if.</param>
        /// <returns>Last incremental archival location.</returns>
        public string GetLastIncrementalArchivalLocation(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");

            ArchivalJobHistory oArchivalJobHistory = new ArchivalJobHistory();
            oArchivalJobHistory.ArchivalJobID = sArchivalJobID;
            oArchivalJobHistory.ArchivalOperationType = ArchivalType.Incremental;


            string[] fields = new string[] { "ArchivalJobID", "ArchivalOperationType" };

            try
            {
                DataObject[] ds = _DBMgr.ReadRange(oArchivalJobHistory, fields, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    DateTime dtMax = new DateTime();
                    int maxIndex = 0;
                    for (int i = 0; i < ds.Length; i++)
                    {
                        // Unlike the full variants, incremental rows with future write times are
                        // not excluded.
                        if (dtMax < ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime)
                        {
                            dtMax = ((ArchivalJobHistory)ds[i]).ArchivalSetWriteTime;
                            maxIndex = i;
                        }
                    }
                    return ((ArchivalJobHistory)ds[maxIndex]).ArchivalLocation;

                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return string.Empty;
        }

        /// <summary>
        /// Function which is used to get the all archival job histroy.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job is.</param>
        /// <returns>ArrayList with all the archival job history.</returns>
        public ArrayList GetAllArchivalJobHistories(string sArchivalJobID)
        {
            // An empty list, never null, is returned when nothing matches. The job id is not
            // validated, so a null or empty id goes straight into the query.
            ArrayList alist = new ArrayList();

            try
            {
                ArchivalJobHistory oArchivalJobHistory = new ArchivalJobHistory();
                oArchivalJobHistory.ArchivalJobID = sArchivalJobID;

                string[] arrArchivalJobID = new string[] { "ArchivalJobID" };

                DataObject[] ds = _DBMgr.ReadRange(oArchivalJobHistory, arrArchivalJobID, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    for (int i = 0; i < ds.Length; i++)
                    {
                        alist.Add(ds[i]);
                    }

                    // Newest first, by ArchivalSetWriteTime. The comparer reads the property by
                    // name, so renaming the property breaks the sort without a compile error.
                    NewDateComparer oNCompare = new NewDateComparer("ArchivalSetWriteTime", "Descending");
                    alist.Sort(oNCompare);
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return alist;
        }

        /// <summary>
        /// Function which is used to get the first archival job history.
        /// </summary>
        /// <param name="dtArchivalSetTime">Archival set write time.</param>
        /// <returns>ArchivalJobHistory.</returns>
        public ArchivalJobHistory GetArchivalJobHistory(DateTime dtArchivalSetTime)
        {
            ArchivalJobHistory oArchivalJobHistory = new ArchivalJobHistory();
            // The match is on the exact write time only. If several rows share it, the first one
            // returned wins.
            oArchivalJobHistory.ArchivalSetWriteTime = dtArchivalSetTime;

            string[] arrArchivalSetWriteTime = new string[] { "ArchivalSetWriteTime" };

            try
            {
                DataObject[] ds = _DBMgr.ReadRange(oArchivalJobHistory, arrArchivalSetWriteTime, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                    return ds[0] as ArchivalJobHistory;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get archival job history.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <param name="oArchivalType">Archival Job Type.</param>
        /// <returns>Array of the ArchivalJobHistory.</returns>
        public ArchivalJobHistory[] GetArchivalJobHistory(string sArchivalJobID, ArchivalType oArchivalType)
        {
            try
            {
                // Both argument exception types are wrapped, so callers catch only
                // ArchivalJobManagerException.
                ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJOb ID");
            }
            catch (ArgumentNullException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }
            catch (ArgumentException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }

            ArchivalJobHistory objArchivalJobHistory = new ArchivalJobHistory();
            objArchivalJobHistory.ArchivalJobID = sArchivalJobID;
            objArchivalJobHistory.ArchivalOperationType = oArchivalType;
            string[] filter = new string[] { "ArchivalJobID", "ArchivalOperationType" };
            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objArchivalJobHistory, filter, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    ArchivalJobHistory[] arrArchivalJobHistory = new ArchivalJobHistory[ds.Length];
                    // CopyTo into the typed array throws InvalidCastException if any row is not an
                    // ArchivalJobHistory.
                    ds.CopyTo(arrArchivalJobHistory, 0);
                    return arrArchivalJobHistory;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            return null;
        }

        /// <summary>
        /// Function which is used to get the archival location.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <param name="oArchivalType">Archival type.</param>
        /// <returns>Location string.</returns>
        public string GetArchivalLocation(string sArchivalJobID, ArchivalType oArchivalType)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJOb ID");
            // ArchivalType is passed through the null check like a reference. The check is only
            // meaningful if ArchivalType is a class.
            ArgumentValidation.CheckForNullReference(oArchivalType, "ArchivalType");

            ArchivalJobHistory objArchivalJobHistory = new ArchivalJobHistory();
            objArchivalJobHistory.ArchivalJobID = sArchivalJobID;
            objArchivalJobHistory.ArchivalOperationType = oArchivalType;
            string[] filter = new string[] { "ArchivalJobID", "ArchivalOperationType" };
            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objArchivalJobHistory, filter, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    // This returns the location of whichever matching row the database returns
                    // first, with no ordering by time.
                    return ((ArchivalJobHistory)ds[0]).ArchivalLocation;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return string.Empty;
        }

        /// <summary>
        /// Function which is used to get the archival job history.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Array of ArchivalJobHistory.</returns>
        public ArchivalJobHistory[] GetArchivalJobHistory(string sArchivalJobID)
        {
            try
            {
                ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJOb ID");
            }
            catch (ArgumentNullException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }
            catch (ArgumentException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }

            ArchivalJobHistory objArchivalJobHistory = new ArchivalJobHistory();
            objArchivalJobHistory.ArchivalJobID = sArchivalJobID;
            string[] filter = new string[] { "ArchivalJobID" };
            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objArchivalJobHistory, filter, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    ArchivalJobHistory[] arrArchivalJobHistory = new ArchivalJobHistory[ds.Length];
                    ds.CopyTo(arrArchivalJobHistory, 0);
                    return arrArchivalJobHistory;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// FUnction which is used to get all the ArchivalJobHistory records from the DB.
        /// </summary>
        public ArchivalJobHistory[] GetArchivalJobHistory()
        {

            try
            {
                DataObject[] ds = _DBMgr.Read(typeof(ArchivalJobHistory));
                if (ds != null && ds.Length != 0)
                {
                    ArchivalJobHistory[] objArchivalJobHistorys = new ArchivalJobHistory[ds.Length];
                    ds.CopyTo(objArchivalJobHistorys, 0);
                    return objArchivalJobHistorys;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        ///Function which is used to delete an ArchivalJobHistory.
        /// </summary>
        /// <param name="objArchivalJobHistory">ArchivalJobHistory object that needs to be deleted.</param>
        public void RemoveArchivalJobHistory(ArchivalJobHistory objArchivalJobHistory)
        {
            try { ArgumentValidation.CheckForNullReference(objArchivalJobHistory, "ArchivalJob History"); }
            catch (ArgumentNullException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            try { _DBMgr.Delete(objArchivalJobHistory); }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

        }

        /// <summary>
        ///Function which is used to update a ArchivalJobHistory.
        /// </summary>
        /// <param name="objArchivalJobHistory">ArchivalJob object which needs to be updated.</param>
        public void UpdateArchivalJobHistory(ArchivalJobHistory objArchivalJobHistory)
        {
            try { ArgumentValidation.CheckForNullReference(objArchivalJobHistory, "ArchivalJob History"); }
            catch (ArgumentNullException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            try { _DBMgr.Update(objArchivalJobHistory); }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        #endregion

        #region Archival Job Methods(Add,Delete,Update,GEt)

        /// <summary>
        /// Function which is used to update a ArchivalJob.
        /// </summary>
        /// <param name="objArchivalJob">ArchivalJob object which needs to be updated.</param>
        public void UpdateArchivalJob(ArchivalJob objArchivalJob)
        {
            try
            {
                _DBMgr.Update(objArchivalJob);
                // The per-instance job cache is replaced only after Update succeeds. This keeps
                // GetArchivalJob() in step with what was written.
                _ArchivalJob = objArchivalJob;
            }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to get the ArchivalJob.
        /// </summary>
        /// <param name="sArchivalJobID">ArchivaljobId.</param>
        /// <returns>ArchivalJob Object.</returns>
        public ArchivalJob GetArchivalJob(string sArchivalJobID)
        {
            try
            {
                ArgumentValidation.CheckForEmptyString(sArchivalJobID, "Archival JobID");
            }
            catch (ArgumentNullException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }
            catch (ArgumentException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }
            ArchivalJob objArchvalJob = new ArchivalJob();
            objArchvalJob.ArchivalJobID = sArchivalJobID;
            try
            {
                DataObject ds = _DBMgr.Read(objArchvalJob);
                if (ds != null)
                    return (ArchivalJob)ds;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            return null;
        }

        /// <summary>
        /// Function which is used to get all the ArchivalJObs.
        /// </summary>
        /// <returns>Array of ArchivalJObs.</returns>
        public ArchivalJob[] GetArchivalJobs1()
        {
            DataObject[] ds = null;
            try
            {
                ds = _DBMgr.Read(typeof(ArchivalJob));
                if (ds != null && ds.Length != 0)
                {
                    ArchivalJob[] objArchivalJobs = new ArchivalJob[ds.Length];
                    ds.CopyTo(objArchivalJobs, 0);
                    return objArchivalJobs;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get all the archival jobs.
        /// </summary>
        /// <returns>Archival Job object.</returns>
        public ArchivalJob GetArchivalJob()
        {
            DataObject[] ds = null;
            try
            {
                // Once set, the cached job is returned without rereading, so changes written by
                // another instance are not seen.
                if (_ArchivalJob == null)
                {
                    ds = _DBMgr.Read(typeof(ArchivalJob));
                    // The job is cached only when exactly one job row exists. With zero or several
                    // rows, this returns null and leaves the cache empty, so the next call reads
                    // again.
                    if (ds != null && ds.Length != 0 && ds.Length == 1)
                    {
                        _ArchivalJob = (ArchivalJob)ds[0];
                    }
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return _ArchivalJob;
        }

        #endregion

        #region Archival Template Methods(Add,Delete,Update,Get)
        

        /// <summary>
        /// Function which is used to add an ArchivalJobTemplate.
        /// </summary>
        /// <remarks>
        /// The transaction management for this operation is auto.
        /// </remarks>
        /// <param name="objArchivalJobTemplate">ArchivalJobTemplate to be added.</param>
        public void AddArchivalJobTemplate(ArchivalJobTemplate objArchivalJobTemplate)
        {
            try
            {
                _DBMgr.Create(objArchivalJobTemplate);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to add the archival job templates.
        /// </summary>
        /// <param name="objtemplates">Array of templates.</param>
        public void AddArchivalJobTemplate(ArchivalJobTemplates objtemplates)
        {
            // A failure stops the loop, and the templates already added stay.
            foreach (ArchivalJobTemplate objTemplate in objtemplates)
                AddArchivalJobTemplate(objTemplate);
        }

        /// <summary>
        /// Function which is used to delete an ArchivalJobTemplate.
        /// </summary>
        /// <param name="objArchivalJobTemplate">ArchivalJobTemplate to be deleted.</param>
        public void RemoveArchivalJobTemplate(ArchivalJobTemplate objArchivalJobTemplate)
        {
            try
            {
                _DBMgr.Delete(objArchivalJobTemplate);
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to update an ArchivalJobTemplate.
        /// </summary>
        /// <param name="objArchivalJobTemplate">ArchivalJobTemplate to be updated.</param>
        public void UpdateArchivalJobTemplate(ArchivalJobTemplate objArchivalJobTemplate)
        {
            try
            {
                _DBMgr.Update(objArchivalJobTemplate);
            }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

        }

        /// <summary>
        /// Function which is used to get an arijob template.
        /// </summary>
        /// <param name="sArchivalJobTemplateID">ArchivalJob id.</param>
        /// <returns>ArchivalJobTempalte.</returns>
        public ArchivalJobTemplate GetArchivalJobTemplate(string sArchivalJobTemplateID)
        {
            ArchivalJobTemplate objArchivalJobTemplate = new ArchivalJobTemplate();
            objArchivalJobTemplate.ArchivalJobTemplateID = sArchivalJobTemplateID;
            try
            {
                DataObject ds = _DBMgr.Read(objArchivalJobTemplate);
                if (ds != null)
                    return (ArchivalJobTemplate)ds;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get all the archival job templates.
        /// </summary>
        /// <returns>ArchivalJobTemplates.</returns>
        public ArchivalJobTemplates GetAllArchivalJobTemplates()
        {
            ArchivalJobTemplates objArchivalJobTemplates = new ArchivalJobTemplates();
            try
            {
                DataObject[] ds = _DBMgr.Read(typeof(ArchivalJobTemplate));
                if (ds != null && ds.Length != 0)
                {
                    for (int i = 0; i < ds.Length; i++)
                    {
                        objArchivalJobTemplates.Add((ArchivalJobTemplate)ds[i]);
                    }
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return objArchivalJobTemplates;
        }

        /// <summary>
        /// Function which is used to get all the ArchivalJobTemplate objects.
        /// </summary>
        /// <returns>Array of ArchivalJobTemplate objects.</returns>
        public ArchivalJobTemplate[] GetArchivalJobTemplates()
        {
            DataObject[] ds = null;
            try
            {
                ds = _DBMgr.Read(typeof(ArchivalJobTemplate));
                if (ds != null && ds.Length != 0)
                {
                    ArchivalJobTemplate[] objArchivalJobTemplates = new ArchivalJobTemplate[ds.Length];
                    ds.CopyTo(objArchivalJobTemplates, 0);
                    return objArchivalJobTemplates;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        #endregion

        #region ApplicationConfiguration Methods(Add,Update,Get)

        /// <summary>
        /// Function which is used to get an Incremental resurrence pattern.
        /// </summary>
        /// <param name="sIncrementalRecurrencePatternID">Id of the incremental resurrecene pattern id.</param>
        /// <returns>IncrementalRecurrencePattern.</returns>
        public IncrementalRecurrencePattern GetIncrementalRecurrencePattern(string sIncrementalRecurrencePatternID)
        {
            IncrementalRecurrencePattern objIncrementalRecurrencePattern = new IncrementalRecurrencePattern();
            objIncrementalRecurrencePattern.IncrementalRecurrencePatternID = sIncrementalRecurrencePatternID;
            try
            {
                DataObject ds = _DBMgr.Read(objIncrementalRecurrencePattern);
                if (ds != null)
                    return (IncrementalRecurrencePattern)ds;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to add a new application configuration.
        /// </summary>
        /// <param name="objApplicationCon">ApplicationConfiguration.</param>
        public void AddApplicationConfiguration(ApplicationConfiguration objApplicationCon)
        {
            try
            {
                _DBMgr.Create(objApplicationCon);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to updated an applicatio configuration.
        /// </summary>
        /// <param name="objApplicationCon">ApplicationConfiguraton.</param>
        public void UpdateApplicationConfiguration(ApplicationConfiguration objApplicationCon)
        {
            try
            {
                _DBMgr.Update(objApplicationCon);
            }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to get the application configuration.
        /// </summary>
        /// <returns>ApplicationConfiguration object.</returns>
        public ApplicationConfiguration GetApplicationConfiguration()
        {
            try
            {
                DataObject[] ds = _DBMgr.Read(typeof(ApplicationConfiguration));
                if (ds != null && ds.Length != 0)
                {
                    // Only the first configuration row is used. The store is treated as holding a
                    // single configuration.
                    ApplicationConfiguration objApplicationConfigruation = (ApplicationConfiguration)ds[0];
                    return objApplicationConfigruation;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// FUnction which is used to add a new IncrementalRecurrence pattern.
        /// </summary>
        /// <param name="objIncrementalRecurrencePattern">IncrementalRecurrencePattern.</param>
        public void AddIncrementalRecurrencePattern(IncrementalRecurrencePattern objIncrementalRecurrencePattern)
        {
            try
            {
                _DBMgr.Create(objIncrementalRecurrencePattern);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to delete an incremental recurrencepattern.
        /// </summary>
        /// <param name="objIncrementalRecurrencePattern">IncrementalRecurrencePattern.</param>
        public void DeleteIncrementalRecurrencePattern(IncrementalRecurrencePattern objIncrementalRecurrencePattern)
        {
            try
            {
                _DBMgr.Delete(objIncrementalRecurrencePattern);
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to updated an incremental recurrencepattern.
        /// </summary>
        /// <param name="objIncrementalRecurrencePattern">IncrementalRecurrencePattern.</param>
        public void UpdateIncrementalRecurrencePattern(IncrementalRecurrencePattern objIncrementalRecurrencePattern)
        {
            try
            {
                _DBMgr.Update(objIncrementalRecurrencePattern);
            }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to get the incrementla recurrence pattern.
        /// </summary>
        /// <returns>Array of incremental recurrence pattern.</returns>
        public IncrementalRecurrencePattern[] GetarrIncrementalRecurrencePatterns()
        {
            DataObject[] ds = null;
            try
            {
                ds = _DBMgr.Read(typeof(IncrementalRecurrencePattern));
                if (ds != null && ds.Length != 0)
                {
                    IncrementalRecurrencePattern[] arrIncrementalRecurrencePattern = new IncrementalRecurrencePattern[ds.Length];
                    ds.CopyTo(arrIncrementalRecurrencePattern, 0);
                    return arrIncrementalRecurrencePattern;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get a recurrence pattern.
        /// </summary>
        /// <param name="sRecurrencePatternID">sRecurrencePatternID.</param>
        /// <returns>RecurrencePattern.</returns>
        public FullRecurrencePattern GetRecurrencePattern(string sRecurrencePatternID)
        {
            FullRecurrencePattern objRecurrencePattern = new FullRecurrencePattern();
            objRecurrencePattern.FullRecurrencePatternID = sRecurrencePatternID;
            try
            {
                DataObject ds = _DBMgr.Read(objRecurrencePattern);
                if (ds != null)
                    return (FullRecurrencePattern)ds;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to add a recurrence pattern.
        /// </summary>
        /// <param name="objRecurrencePattern">RecurrencePattern.</param>
        public void AddRecurrencePattern(FullRecurrencePattern objRecurrencePattern)
        {
            try
            {
                _DBMgr.Create(objRecurrencePattern);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to delete a recurrence pattern.
        /// </summary>
        /// <param name="objRecurrencePattern">RecurrencePattern</param>
        public void DeleteRecurrencePattern(FullRecurrencePattern objRecurrencePattern)
        {
            try
            {
                _DBMgr.Delete(objRecurrencePattern);
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to update a recurrence pattern.
        /// </summary>
        /// <param name="objRecurrencePattern">RecurrencePattern.</param>
        public void UpdateRecurrencePattern(FullRecurrencePattern objRecurrencePattern)
        {
            try
            {
                _DBMgr.Update(objRecurrencePattern);
            }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to get recurrence pattern.
        /// </summary>
        /// <returns>Array of recurrence pattern.</returns>
        public FullRecurrencePattern[] GetRecurrencePatterns()
        {
            DataObject[] ds = null;
            try
            {
                ds = _DBMgr.Read(typeof(FullRecurrencePattern));
                if (ds != null && ds.Length != 0)
                {
                    FullRecurrencePattern[] arrRecurrencePattern = new FullRecurrencePattern[ds.Length];
                    ds.CopyTo(arrRecurrencePattern, 0);
                    return arrRecurrencePattern;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }
        #endregion

        #region Archival Media Methods(Add/Delete/Update/Get)

        /// <summary>
        /// Get a single archival media from the data base using the archival media Id
        /// </summary>
        /// <param name="sArchivalMediaID">Id of the Archival Media</param>
        /// <returns></returns>
        /// <remarks>
        /// Currently the connection need not to be thread safe so caching is enabled here.
        /// It should be changed once the requirement changes
        /// </remarks>
        public ArchivalMedia GetArchivalMedia(string sArchivalMediaID)
        {
            // The single-entry cache holds only the last media read or added. A request for a
            // different id replaces it, so switching back and forth between two ids reads the
            // database each time.
            if (_objArchivalMedia == null || (_objArchivalMedia != null && _objArchivalMedia.ArchivalMediaID != sArchivalMediaID))
            {
                // The id is validated only on a cache miss. A call that matches the cached id
                // returns without this check.
                ArgumentValidation.CheckForEmptyString(sArchivalMediaID, "ArchivalMediaID");

                ArchivalMedia objArchivalMedia = new ArchivalMedia();
                objArchivalMedia.ArchivalMediaID = sArchivalMediaID;

                // The "as" cast leaves the cache null when no row matches, so the next call with
                // the same id queries again.
                try { _objArchivalMedia = _DBMgr.Read(objArchivalMedia) as ArchivalMedia; }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            }
            return _objArchivalMedia;

        }

        /// <summary>
        /// Gets all the archival media stored in the application Database
        /// </summary>
        /// <returns>A ArchivalMedia array containing all the archival media objects from the database.</returns>
        public ArchivalMedia[] GetArchivalMedias()
        {
            try
            {
                DataObject[] ds = _DBMgr.Read(typeof(ArchivalMedia));
                // There is no null test here, so a null result from Read would throw
                // NullReferenceException, which the DatabaseReadException handler does not catch.
                if (ds.Length != 0)
                {
                    ArchivalMedia[] objArchivalMedias = new ArchivalMedia[ds.Length];
                    ds.CopyTo(objArchivalMedias, 0);
                    return objArchivalMedias;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            return null;
        }

        /// <summary>
        /// Adds a single archival to the data base table.
        /// </summary>
        /// <param name="objArchivalMedia">A Archivial Meia object containing all the archival class members.</param>
        /// <remarks>
        /// Currently the connection need not to be thread safe so caching is enabled here.
        /// It should be changed once the requirement changes
        /// </remarks>
        public void AddArchivalMedia(ArchivalMedia objArchivalMedia)
        {
            try
            {
                _DBMgr.Create(objArchivalMedia);
                // The newly created media becomes the cached entry, so an immediate
                // GetArchivalMedia for its id needs no read. The cache is set only after Create
                // succeeds; a failed insert leaves the previous entry.
                _objArchivalMedia = objArchivalMedia;
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Removes a single archival object stored in the Database.
        /// </summary>
        /// <param name="objArchivalMedia">A Archivial Meia object containing all the archival class members.</param>
        /// <remarks>
        /// Currently the connection need not to be thread safe so caching is enabled here.
        /// It should be changed once the requirement changes
        /// </remarks>
        public void DeleteArchivalMedia(ArchivalMedia objArchivalMedia)
        {
            try
            {
                _DBMgr.Delete(objArchivalMedia);
                // The cache is cleared whatever media was deleted, not only when it matched the
                // cached id. The next lookup then always reads fresh.
                _objArchivalMedia = null;
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to delete all the archival meida durnig clean upthrough the online archival system.
        /// </summary>
        /// <remarks>
        /// On deleting the archival media the corresponding archival lcoations and other reference will be removed from the db.
        /// </remarks>
        public void DeleteAllArchivalMedia()
        {
            try
            {
                // Each row is deleted through DeleteArchivalMedia, so a failure partway leaves the
                // earlier rows already removed. The remaining rows stay in the database.
                DataObject[] ds = _DBMgr.Read(typeof(ArchivalMedia));
                if (ds != null && ds.Length != 0)
                {
                    for (int i = 0; i < ds.Length; i++)
                    {
                        DeleteArchivalMedia(ds[i] as ArchivalMedia);
                    }
                    // The cache is cleared once more after the loop. This covers the case where
                    // the last delete set it and a later step reloaded it.
                    _objArchivalMedia = null;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Updates the Archival media object with the new changes.
        /// </summary>
        /// <param name="objArchivalMedia">A Archivial Meia object containing all the archival class members  that needs to be updated</param>
        public void UpdateArchivalMedia(ArchivalMedia objArchivalMedia)
        {
            try { _DBMgr.Update(objArchivalMedia); }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        #endregion

        #region Source Location Methods(Add/Delete/Update/GetAll)

        /// <summary>
        /// Function which is used to get archival source location for the archival job.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Source location.</returns>
        public SourceLocations GetAllSourceLocation(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");

            // Once filled, the shared source location cache is returned whatever job id is passed.
            // Call ResetCache before asking for a different job's locations.
            if (_objSourceLocations == null)
            {
                SourceLocations objSourceLocations = new SourceLocations();
                SourceLocation oSLSearch = new SourceLocation();
                oSLSearch.ArchivalJobID = sArchivalJobID;
                string[] arrArchivalJobID = new string[] { "ArchivalJobID" };

                try
                {
                    DataObject[] ds = _DBMgr.ReadRange(oSLSearch, arrArchivalJobID, QueryType.Unknown, false);
                    if (ds != null && ds.Length != 0)
                    {
                        for (int i = 0; i < ds.Length; i++)
                            objSourceLocations.Add(ds[i] as SourceLocation);
                    }
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

                // An empty collection is still cached when the job has no rows, so later calls do
                // not requery until the cache is reset.
                _objSourceLocations = objSourceLocations;
            }
            return _objSourceLocations;
        }

        /// <summary>
        /// function which is used to get all the excluded locations for the archival job.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>ExclusionLocations array.</returns>
        public ExclusionLocations GetAllExclusionLocation(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");

            // This is not cached, unlike the source locations. Every call reads the database.
            ExclusionLocations objExeclution = new ExclusionLocations();
            ExclusionLocation oELSearch = new ExclusionLocation();
            oELSearch.ArchivalJobID = sArchivalJobID;
            string[] arrArchivalJobID = new string[] { "ArchivalJobID" };

            try
            {
                DataObject[] ds = _DBMgr.ReadRange(oELSearch, arrArchivalJobID, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    for (int i = 0; i < ds.Length; i++)
                        objExeclution.Add(ds[i] as ExclusionLocation);
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            return objExeclution;
        }

        /// <summary>
        /// Function which is used to get the all source locations in the appliaction.
        /// </summary>
        /// <returns>SourceLocations array.</returns>
        public SourceLocations GetAllSourceLocation()
        {
            // This overload shares the same static cache as the job-filtered overloads. Whichever
            // one runs first decides what the cache holds.
            if (_objSourceLocations == null)
            {
                SourceLocations objSourceLocations = new SourceLocations();
                try
                {
                    DataObject[] ds = _DBMgr.Read(typeof(SourceLocation));
                    if (ds != null && ds.Length > 0)
                    {
                        for (int i = 0; i < ds.Length; i++)
                            objSourceLocations.Add(ds[i] as SourceLocation);
                    }
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

                // Stores every source location of all jobs into the shared cache.
                _objSourceLocations = objSourceLocations;
            }
            return _objSourceLocations;
        }

        /// <summary>
        /// Function which is used to get all the source locations.
        /// </summary>
        /// <param name="objArchivalJob">Archival job object.</param>
        /// <returns>Array of source location.</returns>
        public Location[] GetSourceLocations(ArchivalJob objArchivalJob)
        {
            if (_objSourceLocations == null)
            {
                SourceLocation objSourceLocation = new SourceLocation();
                objSourceLocation.ArchivalJobID = objArchivalJob.ArchivalJobID;
                string[] fields = new string[] { "ArchivalJobID" };

                try
                {
                    DataObject[] ds = _DBMgr.ReadRange(objSourceLocation, fields, QueryType.Unknown, false);
                    // The cache is created before the rows are checked, so a job with no source
                    // locations caches an empty set. Later calls then return an empty array from
                    // the cache without a database read.
                    _objSourceLocations = new SourceLocations();
                    if (ds != null && ds.Length > 0)
                    {
                        SourceLocation[] objSourceLocations = new SourceLocation[ds.Length];
                        // The cache and the returned array are filled from the same rows. The
                        // returned array is a separate array object, but it holds the same
                        // SourceLocation instances as the cache.
                        for (int i = 0; i < objSourceLocations.Length; i++)
                        {
                            _objSourceLocations.Add(ds[i] as SourceLocation);
                        }
                        ds.CopyTo(objSourceLocations, 0);
                        return objSourceLocations;
                    }
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
                // Returns an empty array rather than null when nothing matched. Callers can
                // iterate the result without a null check.
                return new SourceLocation[0];
            }
            else
                return _objSourceLocations.ToArray();
        }

        /// <summary>
        /// Function which is used to get the source locations.
        /// </summary>
        /// <returns>Array of source location.</returns>
        public Location[] GetSourceLocations()
        {
            if (_objSourceLocations == null)
            {
                try
                {
                    DataObject[] ds = _DBMgr.Read(typeof(SourceLocation));
                    // As with the job overload, an empty read still leaves a non-null, empty
                    // cache.
                    _objSourceLocations = new SourceLocations();
                    if (ds != null && ds.Length != 0)
                    {
                        for (int i = 0; i < ds.Length; i++)
                        {
                            _objSourceLocations.Add(ds[i] as SourceLocation);
                        }
                        SourceLocation[] objSourceLocations = new SourceLocation[ds.Length];
                        ds.CopyTo(objSourceLocations, 0);
                        return objSourceLocations;
                    }
                    else
                        return new SourceLocation[0];
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            }
            else
                return _objSourceLocations.ToArray();
        }

        /// <summary>
        /// Function which is used to get the list of destination locations.
        /// </summary>
        /// <returns>Array of destination locations.</returns>
        public Location[] GetDestinationLocations()
        {
            try
            {
                DataObject[] ds = _DBMgr.Read(typeof(DestinationLocation));
                if (ds != null && ds.Length != 0)
                {
                    DestinationLocation[] objDestinationLocations = new DestinationLocation[ds.Length];
                    ds.CopyTo(objDestinationLocations, 0);
                    return objDestinationLocations;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            return null;
        }

        /// <summary>
        /// Function which is used to get the all the exlcuded locations.
        /// </summary>
        /// <returns>Array of excluded locations.</returns>
        public ExclusionLocations GetAllExclusionLocations()
        {
            ExclusionLocations objXclusionLocations = new ExclusionLocations();
            try
            {
                DataObject[] ds = _DBMgr.Read(typeof(ExclusionLocation));
                if (ds != null && ds.Length != 0)
                {
                    for (int i = 0; i < ds.Length; i++)
                    {
                        objXclusionLocations.Add(ds[i] as ExclusionLocation);
                    }
                    // The same collection is returned from both paths, empty when there are no
                    // rows.
                    return objXclusionLocations;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return objXclusionLocations;
        }

        /// <summary>
        /// Function which is used to get the excluded locations for the archival job.
        /// </summary>
        /// <param name="sAcrhivalJobID">Archival job id.</param>
        /// <returns>Array of excluded locations.</returns>
        public Location[] GetExclusionLocations(string sAcrhivalJobID)
        {
            ExclusionLocation objExclusd = new ExclusionLocation();
            objExclusd.ArchivalJobID = sAcrhivalJobID;
            string[] fields = new string[] { "ArchivalJobID" };
            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objExclusd, fields, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    ExclusionLocation[] objExclusions = new ExclusionLocation[ds.Length];
                    ds.CopyTo(objExclusions, 0);
                    return objExclusions;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            // An empty array, not null, when the job has no exclusions.
            return new ExclusionLocation[0];
        }

        /// <summary>
        /// Deletes an encryption option from the DB
        /// </summary>
        /// <param name="sEncryptionOptionID">The id of the encryption option to be deleted</param>
        public void DeleteEncryptionOption(string sEncryptionOptionID)
        {
            EncryptionOption objopt = new EncryptionOption();
            objopt.EncryptionOptionID = sEncryptionOptionID;
            try
            {
                _DBMgr.Delete(objopt);
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Contains source location will check is there is any exists source location for which this path become a sub path.
        /// if so that will return that source location.
        /// </summary>
        /// <remarks>
        ///	Contains souce location 'X' with sPath 'Y', when return true means 'X' is a subpath of 'Y'
        ///  1. If 'X' == 'Y' returns true.
        ///  2. If 'X' == 'Y>Z' returns true.
        ///  3. If 'X' == 'Y1' returns true where Y != Y1. returns false
        ///  4. if 'X1' == 'Y>Z' returns true where X != X1 returns false.
        ///  5. if 'X1' == 'Y1>Z1' returns true where X!=X1 and Y!= Y1 returns false.
        ///</remarks>
        /// <param name="sPath">Path to check for subpath for any exists source locations.</param>
        /// <returns>The matching source location, or null.</returns>
        public Location ContainsSourceLocations(string sPath)
        {
            if (_objSourceLocations == null)
            {
                // GetSourceLocations() fills _objSourceLocations itself. This loop then replaces
                // that cache with a new collection holding the same items.
                SourceLocation[] arrSL = (SourceLocation[])GetSourceLocations();
                _objSourceLocations = new SourceLocations();
                if (arrSL != null)
                {
                    for (int i = 0; i < arrSL.Length; i++)
                    {
                        _objSourceLocations.Add(arrSL[i]);
                    }
                }
            }
            // The test is a case-insensitive match of sPath against each cached path or anything
            // beneath it, and the first hit in cache order wins. For example, with cached "C:\Data",
            // "c:\data\x.txt" matches and "C:\DataOld" does not.
            if (_objSourceLocations.Count != 0)
            {
                for (int i = 0; i < _objSourceLocations.Count; i++)
                {
                    // Upper-casing uses the current culture, so the comparison follows the
                    // machine's culture rules for letters outside plain ASCII.
                    string temp = sPath.ToUpper();
                    string strSourcePath = _objSourceLocations[i].Path.ToUpper().TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
                    if (temp == strSourcePath || temp.StartsWith(strSourcePath + System.IO.Path.DirectorySeparatorChar))
                    {
                        return _objSourceLocations[i];
                    }
                }
                return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Function which is used to find the source locations contains the path.
        /// </summary>
        /// <param name="sPath">Path.</param>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Array of locations.</returns>
        public Location[] ContainsSourceLocations(string sPath, string sArchivalJobID)
        {
            try
            {
                ArgumentValidation.CheckForEmptyString(sPath, "Source Location");
                ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");
            }
            catch (ArgumentNullException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }
            catch (ArgumentException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }

            SourceLocation objLocation = new SourceLocation();
            objLocation.Path = sPath;
            objLocation.ArchivalJobID = sArchivalJobID;
            string[] filter = new string[] { "Path", "ArchivalJobID" };
            try
            {
                // StringContains is passed to DBManager for this query, unlike the exact-match
                // lookups elsewhere. Both Path and ArchivalJobID are supplied as filter fields.
                DataObject[] ds = _DBMgr.ReadRange(objLocation, filter, QueryType.StringContains, false);
                if (ds != null && ds.Length != 0)
                {
                    SourceLocation[] arrSourceLocation = new SourceLocation[ds.Length];
                    ds.CopyTo(arrSourceLocation, 0);
                    return arrSourceLocation;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            // Null, not an empty array, when nothing matches. Callers of the two Contains methods
            // must test for null.
            return null;
        }

        /// <summary>
        /// Function which is used to get the exclusion locations.
        /// </summary>
        /// <returns>Array of exculsion locations.</returns>
        public Location[] GetExclusionLocations()
        {
            try
            {
                DataObject[] ds = _DBMgr.Read(typeof(ExclusionLocation));
                if (ds != null && ds.Length != 0)
                {
                    ExclusionLocation[] objExclusionLocations = new ExclusionLocation[ds.Length];
                    ds.CopyTo(objExclusionLocations, 0);
                    return objExclusionLocations;
                }
            }
            catch (DatabaseReadException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }
            // An empty array is returned when no exclusion locations exist.
            return new ExclusionLocation[0];
        }

        /// <summary>
        /// Function which is used to get the source locations.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Array of source location.</returns>
        public Location[] GetSourceLocations(string sArchivalJobID)
        {
            if (_objSourceLocations == null)
            {
                SourceLocation objSourceLocation = new SourceLocation();
                objSourceLocation.ArchivalJobID = sArchivalJobID;
                try
                {
                    // This call passes a single field name and true as the last argument, where
                    // most other reads pass an array and false. The meaning of that flag lives in
                    // DBManager.
                    DataObject[] ds = _DBMgr.ReadRange(objSourceLocation, "ArchivalJobID", QueryType.Unknown, true);
                    // The cache is created only when rows are found. An empty result leaves it
                    // null, so the next call queries again, unlike
                    // GetSourceLocations(ArchivalJob).
                    if (ds != null && ds.Length != 0)
                    {
                        _objSourceLocations = new SourceLocations();
                        for (int i = 0; i < ds.Length; i++)
                        {
                            _objSourceLocations.Add(ds[i] as SourceLocation);
                        }
                        SourceLocation[] objSourceLocations = new SourceLocation[ds.Length];
                        ds.CopyTo(objSourceLocations, 0);
                        return objSourceLocations;
                    }
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
                return new SourceLocation[0];
            }
            else
                return _objSourceLocations.ToArray();
        }

        /// <summary>
        /// Function which is used to get the exclusion locations.
        /// </summary>
        /// <param name="sLocation">Location.</param>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Array of exculsion locations.</returns>
        public Location[] ContainsExclusionLocation(string sLocation, string sArchivalJobID)
        {
            try
            {
                ArgumentValidation.CheckForEmptyString(sLocation, "Exclusion Location");
                ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");
            }
            catch (ArgumentNullException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }
            catch (ArgumentException ex)
            {
                throw new ArchivalJobManagerException(ex.Message, ex);
            }

            ExclusionLocation objLocation = new ExclusionLocation();
            objLocation.Path = sLocation;
            objLocation.ArchivalJobID = sArchivalJobID;
            string[] filter = new string[] { "Path", "ArchivalJobID" };
            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objLocation, filter, QueryType.StringContains, false);
                if (ds != null && ds.Length != 0)
                {
                    ExclusionLocation[] arrExclusionLocation = new ExclusionLocation[ds.Length];
                    ds.CopyTo(arrExclusionLocation, 0);
                    return arrExclusionLocation;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get the exclusion location by path.
        /// </summary>
        /// <param name="sPath">Path.</param>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Location.</returns>
        public Location GetExclusionLocationByPath(string sPath, string sArchivalJobID)
        {
            ExclusionLocation objLocation = new ExclusionLocation();
            objLocation.ArchivalJobID = sArchivalJobID;
            objLocation.Path = sPath;
            string[] filter = new string[] { "ArchivalJobID", "Path" };
            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objLocation, filter, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    // The match is exact on job and path, and the first row wins.
                    return ds[0] as ExclusionLocation;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get the destination locations path.
        /// </summary>
        /// <param name="sPath">Path.</param>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Location.</returns>
        public Location GetDestinationLocationByPath(string sPath, string sArchivalJobID)
        {
            DestinationLocation objLocation = new DestinationLocation();
            objLocation.ArchivalJobID = sArchivalJobID;
            objLocation.Path = sPath;
            string[] filter = new string[] { "ArchivalJobID", "Path" };
            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objLocation, filter, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    return ds[0] as DestinationLocation;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function wich is used to get the source locationfor the path.
        /// </summary>
        /// <param name="sPath">Path.</param>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Location.</returns>
        public Location GetSourceLocationByPath(string sPath, string sArchivalJobID)
        {
            SourceLocation objLocation = new SourceLocation();
            objLocation.ArchivalJobID = sArchivalJobID;
            objLocation.Path = sPath;
            string[] filter = new string[] { "ArchivalJobID", "Path" };
            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objLocation, filter, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    return ds[0] as SourceLocation;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get the source location using the path.
        /// </summary>
        /// <param name="sPath">Path.</param>
        /// <returns>Location.</returns>
        public Location GetSourceLocationByPath(string sPath)
        {
            SourceLocation objLocation = new SourceLocation();
            objLocation.Path = sPath;
            string[] filter = new string[] { "Path" };
            try
            {
                // This lookup ignores the job, so with the same path in several jobs it returns
                // whichever row comes first.
                DataObject[] ds = _DBMgr.ReadRange(objLocation, filter, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    return ds[0] as SourceLocation;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function to get the source location.
        /// </summary>
        /// <param name="sSourceLocationID">SOurce location id.</param>
        /// <returns>Location.</returns>
        public Location GetSourceLocation(string sSourceLocationID)
        {
            SourceLocation objSourceLocation = new SourceLocation();
            objSourceLocation.SourceLocationID = sSourceLocationID;
            try
            {
                DataObject ds = _DBMgr.Read(objSourceLocation);
                if (ds != null)
                    return ds as SourceLocation;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to add an invalid source locatoin.
        /// </summary>
        /// <param name="objSourceLocation">objSourceLocation.</param>
        public void AddInvalidSourceLocation(Location objSourceLocation)
        {
        }


        /// <summary>
        /// Function which is used to delete an invalid source locatoin.
        /// </summary>
        /// <param name="objSourceLocation">objSourceLocation.</param>
        public void DeleteInvalidSourceLocation(Location objSourceLocation)
        {
        }


        /// <summary>
        /// Function which is used to update an invalid source locatoin.
        /// </summary>
        /// <param name="objSourceLocation">objSourceLocation.</param>
        public void UpdateInvalidSourceLocation(Location objSourceLocation)
        {
        }
        
        /// <summary>
        /// Function which is used to get the invalid source location.
        /// </summary>
        /// <param name="sLocationID">sLocationID.</param>
        /// <returns>Location.</returns>
        public Location GetInvalidSourceLocation(string sLocationID)
        {
            return null;
        }

        /// <summary>
        /// Function which is used to get the invlid locations by the ArchivalJobId.
        /// </summary>
        /// <param name="sArchivalJobID">sArchivalJobID.</param>
        /// <returns>Array of locations.</returns>
        public Location[] GetInvalidSourceLocationByJobID(string sArchivalJobID)
        {
            return null;
        }
        
        /// <summary>
        /// FUnction which is used to get the list of invalid source locations.
        /// </summary>
        /// <returns>Arraylist with source locations.</returns>
        public ArrayList ValidateSourceLocations()
        {
            // On this path validation means read access for the current Windows identity. On the
            // cached path it means the location's Exists flag. The two tests can disagree for the
            // same folder.
            bool hasRights;
            ArrayList alist = new ArrayList();
            if (_objSourceLocations == null)
            {
                try
                {
                    DataObject[] ds = _DBMgr.Read(typeof(SourceLocation));
                    if (ds != null && ds.Length != 0)
                    {
                        for (int i = 0; i < ds.Length; i++)
                        {
                            Location loc = (Location)ds[i];
                            try
                            {
                                // Any exception from the rights check, such as a path that no
                                // longer resolves, counts as no access, and the location is
                                // deleted.
                                hasRights = true;
                                hasRights = AccessRightsHelper.HasRights(loc.Path, WindowsIdentity.GetCurrent(), RIGHTS.GENERIC_READ, false);
                            }
                            catch (Exception) { hasRights = false; }
                            if (!hasRights)
                            {
                                // Deleting a location also removes it from the shared cache when
                                // one is present. The removed location is still returned so the
                                // caller can report it.
                                DeleteSourceLocation(loc);
                                alist.Add(loc);
                            }
                        }
                    }
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            }
            else
            {
                // ToArray takes a snapshot, so DeleteSourceLocation can remove items from
                // _objSourceLocations without disturbing this enumeration.
                foreach (SourceLocation loc in _objSourceLocations.ToArray())
                {
                    if (!loc.Exists)
                    {
                        DeleteSourceLocation(loc);
                        alist.Add(loc);
                    }
                }
            }

            return alist;
        }


        /// <summary>
        /// Fucntion which is used to delete the invalid excludedlocations.
        /// </summary>
        public void ValidateExcludedLocations()
        {
            try
            {
                DataObject[] ds = _DBMgr.Read(typeof(ExclusionLocation));

                if (ds != null && ds.Length != 0)
                {
                    for (int i = 0; i < ds.Length; i++)
                    {
                        Location loc = (Location)ds[i];
                        // Exclusion locations are checked only through Exists and are deleted
                        // straight from the database. They have no cache, so nothing else needs
                        // updating.
                        if (!loc.Exists)
                        {
                            DeleteExclusionLocation(loc);
                        }
                    }
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        #endregion

        #region Reminder Methods(Add,Delete,Update,Get)

        /// <summary>
        /// Function which is used to add a reminder.
        /// </summary>
        /// <param name="objReminder">Reminder.</param>
        public void AddReminder(Reminder objReminder)
        {
            ArgumentValidation.CheckForNullReference(objReminder, "Reminder");
            try
            {
                _DBMgr.Create(objReminder);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to delete a reminder.
        /// </summary>
        /// <param name="sReminderID">Reminder id.</param>
        public void DeleteReminder(string sReminderID)
        {
                ArgumentValidation.CheckForEmptyString(sReminderID, "ReminderID Primary Key");
                try
                {
                    Reminder objReminder = new Reminder();
                    objReminder.ReminderID = sReminderID;
                    _DBMgr.Delete(objReminder);
                }
                catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function w nwhcih is used to delete all the reminders of the archival job.
        /// </summary>
        /// <param name="sArchivalJobID">Archavil job id.</param>
        public void DeleteAllReminder(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");
            try
            {
                Reminder objReminder = new Reminder();
                objReminder.ArchivalJobID = sArchivalJobID;
                string[] fields = new string [] {"ArchivalJobID"};
                // Deletes every reminder of the job in one call. A job with no reminders is not an
                // error.
                _DBMgr.Delete(objReminder, fields, QueryType.Unknown, false);
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to update a reminder.
        /// </summary>
        /// <param name="objReminder">Reminder.</param>
        public void UpdateReminder(Reminder objReminder)
        {
           ArgumentValidation.CheckForNullReference(objReminder, "Reminder");
           try
           {
               _DBMgr.Update(objReminder);
           }
           catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to get the reminder.
        /// </summary>
        /// <param name="sReminderID">Reminder id.</param>
        /// <returns>Reminder object.</returns>
        public Reminder GetReminder(string sReminderID)
        {
            
                ArgumentValidation.CheckForEmptyString(sReminderID, "ReminderID");
                try
                {
                    Reminder objReminder = new Reminder();
                    objReminder.ReminderID = sReminderID;

                    DataObject ds = _DBMgr.Read(objReminder);
                    if (ds != null)
                        return (Reminder)ds;
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            return null;
        }

        /// <summary>
        /// Function which is used to get the reminder prior to the job.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Reminder.</returns>
        public Reminder GetReminderByJobID(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJObID");
            try
            {
                Reminder objReminder = new Reminder();
                objReminder.ArchivalJobID = sArchivalJobID;

                string[] fields = new string[] { "ArchivalJobID" };

                DataObject[] ds = _DBMgr.ReadRange(objReminder, fields, QueryType.Unknown, false);
                // Only the first reminder of the job is returned, even if it has several.
                if (ds != null && ds.Length != 0)
                    return ds[0] as Reminder;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get the reminder.
        /// </summary>
        /// <param name="sArchivalJObID">ArchivalJobID.</param>
        /// <param name="objReminderType">objReminderType.</param>
        /// <returns>Reminder.</returns>
        public Reminder GetReminder(string sArchivalJObID, ReminderType objReminderType)
        {
            try
            {
                Reminder objReminder = new Reminder();
                objReminder.ArchivalJobID = sArchivalJObID;
                objReminder.ReminderType = objReminderType;

                string[] fields = new string[] { "ArchivalJobID", "ReminderType" };

                DataObject[] ds = _DBMgr.ReadRange(objReminder, fields, QueryType.Unknown, false);
                // This overload does not validate the job id, unlike GetReminderByJobID.
                if (ds != null && ds.Length != 0)
                    return ds[0] as Reminder;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get the reminders.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Array of reminders.</returns>
        public Reminder[] GetReminders(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivalJobID");
            try
            {
                Reminder objReminder = new Reminder();
                objReminder.ArchivalJobID = sArchivalJobID;
                string[] fields = new string[] { "ArchivalJobID" };

                DataObject[] ds = _DBMgr.ReadRange(objReminder, fields, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    Reminder[] objReminders = new Reminder[ds.Length];
                    ds.CopyTo(objReminders, 0);
                    return objReminders;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        #endregion

        #region Source Location Methods(Add/Delete/Update)

        /// <summary>
        /// 1b. Function which is used to add a source location.
        /// </summary>
        /// <param name="objSourceLocation">Source location object which is to be added.</param>
        public void AddSourceLocation(Location objSourceLocation)
        {

            try
            {
                _DBMgr.Create(objSourceLocation);
                // The cache is updated only after Create returns, so a failed insert leaves the
                // cache unchanged.
                if (_objSourceLocations != null)
                {
                    // The cache is appended to only if it was already loaded. A null cache stays
                    // null and will pick up the new row on its next load.
                    _objSourceLocations.Add((objSourceLocation as SourceLocation));
                }
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

        }

        /// <summary>
        /// Function which is used to add the source locations.
        /// </summary>
        /// <param name="objSourceLocations">Collection of source locations to be added.</param>
        public void AddSourceLocations(SourceLocations objSourceLocations)
        {
            foreach (SourceLocation objSource in objSourceLocations)
            {
                AddSourceLocation(objSource);
            }
        }

        /// <summary>
        /// Function which is used to add an array of source locations.
        /// </summary>
        /// <param name="arrSourceLocations">array of source locations.</param>
        public void AddSourceLocations(SourceLocation[] arrSourceLocations)
        {
            for (int i = 0; i < arrSourceLocations.Length; i++)
            {
                AddSourceLocation(arrSourceLocations[i]);
            }
        }

        /// <summary>
        /// Function which is used to delete an source locatoin.
        /// </summary>
        /// <param name="objSourceLocation">Location object..</param>
        public void DeleteSourceLocationByPath(Location objSourceLocation)
        {
            try
            {
                string[] fields = new string[] { "Path" };
                // The delete matches on Path only, so every row with that path is removed, across
                // all jobs.
                _DBMgr.Delete(objSourceLocation, fields, QueryType.Unknown, false);
                // The cache reference is copied before locking, so a concurrent ResetCache that
                // nulls the field cannot make lock(null) throw. The field is tested again inside
                // the lock because it may have been cleared meanwhile.
                SourceLocations objLocked = _objSourceLocations;
                if (objLocked != null)
                {
                    lock (objLocked)
                    {
                        if (_objSourceLocations != null)
                        {
                            // Removal from the cache uses the collection's own Remove on the
                            // passed object. Whether an equal but separate instance matches
                            // depends on SourceLocations and its equality.
                            _objSourceLocations.Remove((objSourceLocation as SourceLocation));
                        }
                    }
                }
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

        }

        /// <summary>
        /// Function which is used to delete an source locations.
        /// </summary>
        /// <param name="objSourceLocations">SourceLocations.</param>
        public void DeleteSourceLocations(SourceLocations objSourceLocations)
        {
            foreach (SourceLocation sLocation in objSourceLocations)
            {
                // One failing delete stops the loop, and the earlier deletions are kept.
                DeleteSourceLocation(sLocation);
            }
        }

        /// <summary>
        /// Function which is used to delete an filters.
        /// </summary>
        /// <param name="objFilters">Filters.</param>
        public void DeleteFilters(Filters objFilters)
        {
            foreach (Filter objFilter in objFilters)
            {
                DeleteFilter(objFilter);
            }
        }

        /// <summary>
        /// Function which is used to delete excluded locations.
        /// </summary>
        /// <param name="objExclusionLocations">Collection of excluded locations.</param>
        public void DeleteExclusionLocations(ExclusionLocations objExclusionLocations)
        {
            foreach (ExclusionLocation objEL in objExclusionLocations)
            {
                DeleteExclusionLocation(objEL);
            }
        }


        /// <summary>
        /// Function which is used to delete an source locatoin.
        /// </summary>
        /// <param name="objSourceLocation">objSourceLocation.</param>
        public void DeleteSourceLocation(Location objSourceLocation)
        {
            try
            {
                _DBMgr.Delete(objSourceLocation);
                if (_objSourceLocations != null)
                {
                    _objSourceLocations.Remove((objSourceLocation as SourceLocation));
                }
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }


        /// <summary>
        /// Function which is used to update an source locatoin.
        /// </summary>
        /// <param name="objSourceLocation">objSourceLocation.</param>
        public void UpdateSourceLocation(Location objSourceLocation)
        {
            try { _DBMgr.Update(objSourceLocation); }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            // The database update runs first. If it throws, the cache keeps the old object.
            if (_objSourceLocations != null)
            {
                foreach (SourceLocation location in _objSourceLocations)
                {
                    // IDs are compared case-insensitively with the invariant culture, so an id
                    // that differs only in letter case still matches the cached entry.
                    if (String.Compare(location.SourceLocationID, (objSourceLocation as SourceLocation).SourceLocationID, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        // Remove and Add happen inside a foreach over the same collection. The
                        // break right after is what keeps the enumerator from advancing past the
                        // change. The replaced item goes to the end of the cache order, which
                        // changes which entry ContainsSourceLocations(string) finds first.
                        _objSourceLocations.Remove(location);
                        _objSourceLocations.Add(objSourceLocation as SourceLocation);
                        break;
                    }
                }
            }

        }

        #endregion
               

        /// <summary>
        /// Function which is used to get the destitination locatoin by the archival job id.
        /// </summary>
        /// <param name="sArchivalJobID">Archival Job id.</param>
        /// <returns>Array of locations.</returns>
        public Location[] GetDestinationLocationsByArchivalJob(string sArchivalJobID)
        {

            DestinationLocation objDestinationLocation = new DestinationLocation();
            objDestinationLocation.ArchivalJobID = sArchivalJobID;
            DataObject[] ds = null;
            try
            {
                // As in GetSourceLocations(string), this passes a single field name with the flag
                // set to true. Null is returned when nothing matches.
                ds = _DBMgr.ReadRange(objDestinationLocation, "ArchivalJobID", QueryType.Unknown, true);
                if (ds != null && ds.Length != 0)
                {
                    DestinationLocation[] objDestinationLocations = new DestinationLocation[ds.Length];
                    ds.CopyTo(objDestinationLocations, 0);
                    return objDestinationLocations;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            return null;
        }

        /// <summary>
        /// Function which is used to get the destination location.
        /// </summary>
        /// <param name="sDestinationLocationsID">Destination locatoin id.</param>
        /// <returns>Location.</returns>
        public Location GetDestinationLocations(string sDestinationLocationsID)
        {
            DestinationLocation objDestinationLocation = new DestinationLocation();
            objDestinationLocation.DestinationLocationID = sDestinationLocationsID;
            try
            {
                DataObject ds = _DBMgr.Read(objDestinationLocation);
                if (ds != null)
                    return ds as DestinationLocation;   
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to add a destination location.
        /// </summary>
        /// <param name="objDestinationLocation">Destination location.</param>
        public void AddDestinationLocation(Location objDestinationLocation)
        {
            try
            {
                _DBMgr.Create(objDestinationLocation);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to delete a destiantion locaton.
        /// </summary>
        /// <param name="objDestinationLocation">Destination location.</param>
        public void DeleteDestinationLocation(DestinationLocation objDestinationLocation)
        {
            try { _DBMgr.Delete(objDestinationLocation); }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to update a destination location.
        /// </summary>
        /// <param name="objDestinationLocation">Destitnation location.</param>
        public void UpdateDestinationLocation(DestinationLocation objDestinationLocation)
        {
            try { _DBMgr.Update(objDestinationLocation); }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to get the excluded lcoations by th archival jobs.
        /// </summary>
        /// <param name="sArchivalJobID"></param>
        /// <returns></returns>
        public Location[] GetExclusionLocationsByArchivalJob(string sArchivalJobID)
        {
            DataObject[] ds = null;
            ExclusionLocation objExclusionLocation = new ExclusionLocation();
            objExclusionLocation.ArchivalJobID = sArchivalJobID;

            try
            {
                ds = _DBMgr.ReadRange(objExclusionLocation, "ArchivalJobID", QueryType.Unknown, true);
                if (ds != null && ds.Length != 0)
                {
                    ExclusionLocation[] objExclusionLocations = new ExclusionLocation[ds.Length];
                    ds.CopyTo(objExclusionLocations, 0);
                    return objExclusionLocations;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            return null;
        }

        #region Encryption Options

        /// <summary>
        /// Function which is used to add a new encryption option.
        /// </summary>
        /// <param name="objEncryptionOption">EncryptionOption.</param>
        public void AddEncryptionOption(EncryptionOption objEncryptionOption)
        {
            try
            {
                _DBMgr.Create(objEncryptionOption);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to update the encryption option.
        /// </summary>
        /// <param name="objEncryptionOption">Encryption option.</param>
        public void UpdateEncryptionOption(EncryptionOption objEncryptionOption)
        {
            try
            {
                _DBMgr.Update(objEncryptionOption);
            }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        #endregion

        #region Exclusion Locations



        /// <summary>
        /// Function which is used to add an exclusion location.
        /// </summary>
        /// <param name="objLocation">Exclusin locatoin.</param>
        public void AddExclusionLocation(Location objLocation)
        {
            try
            {
                _DBMgr.Create(objLocation);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to add exclusion locations.
        /// </summary>
        /// <param name="objExclusionLocations">Exclsion locatoins.</param>
        public void AddExclusionLocations(ExclusionLocations objExclusionLocations)
        {
            foreach (ExclusionLocation location in objExclusionLocations)
                AddExclusionLocation(location);
        }

        /// <summary>
        /// Function which is used to add an array of exclusion locations.
        /// </summary>
        /// <param name="objExclusionLocations">ExclusionLocations.</param>
        public void AddExclusionLocations(ExclusionLocation[] objExclusionLocations)
        {
            for (int i = 0; i < objExclusionLocations.Length; i++)
                AddExclusionLocation(objExclusionLocations[i]);
        }


        /// <summary>
        /// Function which is used to delete an exclusion location.
        /// </summary>
        /// <param name="objLocation">Exclusion location.</param>
        public void DeleteExclusionLocation(Location objLocation)
        {
            try { _DBMgr.Delete(objLocation); }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }


        /// <summary>
        /// Function which is used to update an exclusion location.
        /// </summary>
        /// <param name="objLocation">Exclusion location.</param>
        public void UpdateExclusionLocation(Location objLocation)
        {
            try { _DBMgr.Update(objLocation); }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        #endregion

        #region Plugin Mapping methods
        /// <summary>
        /// Method which is used to get teh compression provider for the Archival job.
        /// </summary>
        /// <param name="sArchivalJobID">ArchivalJobId for which the compression provider has to be obtained.</param>
        /// <returns>Compression provider.</returns>
        public string GetCompressionProvider(string sArchivalJobID)
        {
            // This is the same provider name for every job. The job id is not used.
            return "ProviderBuffer1";
        }

        /// <summary>
        /// Method which is used to get the encryption provider for the Archival job.
        /// </summary>
        /// <param name="sArchivalJobID">ArchivalJobId for which the encryption provider has to be obtained.</param>
        /// <returns>Encryption provider.</returns>
        public string GetEncryptionProvider(string sArchivalJobID)
        {
            // This is the same provider name for every job. The job id is not used.
            return "blowfish1";
    }
        #endregion

        #region Filters

        #region Filter(InclusionFilters)
     
        /// <summary>
        /// Function which is used to get all the filters.
        /// </summary>
        /// <returns>Array of filters.</returns>
        public ExclusionFilter[] GetExclusionFilters()
        {
            DataObject[] ds = null;
            try
            {
                ds = _DBMgr.Read(typeof(ExclusionFilter));
                if (ds != null && ds.Length != 0)
                {
                    ExclusionFilter[] objExclusionFilters = new ExclusionFilter[ds.Length];
                    ds.CopyTo(objExclusionFilters, 0);
                    return objExclusionFilters;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to check whether a filter exists.
        /// </summary>
        /// <returns>True if the filter exists.</returns>
        public bool ContainFilter(string sFilter)
        {
            // This uses the shared filter cache. It may hold one job's filters or all filters,
            // depending on which loader filled it first.
            Filters filters = GetAllFilters();
            if (filters != null)
            {
                foreach(Filter filter in filters)
                    if (filter.FilterName == sFilter.ToLower())
                        return true;
            }
            return false;
        }

         /// <summary>
        /// Function which is used to get all the filters.
        /// </summary>
        /// <returns>Array of filters.</returns>
        public Filters GetAllFilters(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivaljobID");


            // As with source locations, the cache is not keyed by job. A filled cache is returned
            // for any sArchivalJobID until ResetCache runs.
            if (_objFilters == null)
            {
                Filters objFilters = new Filters();
                Filter objFilterSearch = new Filter();
                objFilterSearch.ArchivalJobID = sArchivalJobID;
                string[] arrArchivalJobID = new string[] { "ArchivalJobID" };

                try
                {
                    DataObject[] ds = _DBMgr.ReadRange(objFilterSearch, arrArchivalJobID, QueryType.Unknown, false);
                    if (ds != null && ds.Length != 0)
                    {
                        for (int i = 0; i < ds.Length; i++)
                        {
                            objFilters.Add(ds[i] as Filter);
                        }
                    }
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

                // An empty Filters is cached when the job has none, so later calls do not hit the
                // database.
                _objFilters = objFilters;
            }

            return _objFilters;
        }

          /// <summary>
        /// Function which is used to get all the filters.
        /// </summary>
        /// <returns>Array of filters.</returns>
        public ExclusionFilters GetAllExclusionFilters(string sArchivalJobID)
        {
            ArgumentValidation.CheckForEmptyString(sArchivalJobID, "ArchivaljobID");


            ExclusionFilters objFilters = new ExclusionFilters();
            ExclusionFilter objFilterSearch = new ExclusionFilter();
            objFilterSearch.ArchivalJobID = sArchivalJobID;
            string[] arrArchivalJobID = new string[] { "ArchivalJobID" };

            try
            {
                DataObject[] ds = _DBMgr.ReadRange(objFilterSearch, arrArchivalJobID, QueryType.Unknown, false);
                if (ds != null && ds.Length != 0)
                {
                    for (int i = 0; i < ds.Length; i++)
                    {
                        objFilters.Add(ds[i] as ExclusionFilter);
                    }
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

            return objFilters;
        }

         /// <summary>
        /// Function which is used to get all the filters.
        /// </summary>
        /// <returns>Array of filters.</returns>
        public Filters GetAllFilters()
        {
            if (_objFilters == null)
            {
                Filters objFilters = new Filters(); 
                try
                {
                    DataObject[] ds = _DBMgr.Read(typeof(Filter));
                    if (ds != null && ds.Length != 0)
                    {
                        objFilters = new Filters();
                        for (int i = 0; i < ds.Length; i++)
                        {
                            objFilters.Add(ds[i] as Filter);
                        }
                    }
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }

                // Caches all filters of every job. An empty read still caches an empty collection.
                _objFilters = objFilters;
            }

            return _objFilters;
        }

         /// <summary>
        /// Function which is used to get all the filters.
        /// </summary>
        /// <returns>Array of filters.</returns>
        public ExclusionFilters GetAllExclusionFilters()
        {
            try
            {
                DataObject[] ds = _DBMgr.Read(typeof(ExclusionFilter));
                if (ds != null && ds.Length != 0)
                {
                    ExclusionFilters objFilters = new ExclusionFilters();
                    for (int i = 0; i < ds.Length; i++)
                    {
                        objFilters.Add(ds[i] as ExclusionFilter);
                    }

                    return objFilters;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get all the inclusion filters.
        /// </summary>
        /// <returns>Array of all the inculde filters.</returns>
        public Filter[] GetFilters()
        {
            if (_objFilters == null)
            {
                try
                {
                    DataObject[] ds = _DBMgr.Read(typeof(Filter));
                    if (ds != null && ds.Length != 0)
                    {
                        // The cache is created only when rows exist. With no filters it stays
                        // null, and every call reads the database again.
                        _objFilters = new Filters();
                        Filter[] objInclusionFilters = new Filter[ds.Length];
                        ds.CopyTo(objInclusionFilters, 0);
                        for (int i = 0; i < objInclusionFilters.Length; i++)
                        {
                            _objFilters.Add(objInclusionFilters[i]);
                        }
                        return objInclusionFilters;
                    }
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
                return new Filter[0];
            }
            else
            {
                // The cache is copied into a new array, so the caller can change the array without
                // changing the cache. The Filter objects themselves are shared with the cache.
                Filter[] objFilters = new Filter[_objFilters.Count];
                _objFilters.CopyTo(out objFilters);
                return objFilters;
            }
        }


        /// <summary>
        /// Function which is used to get the include filters for the archival job.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Array of inculde filters for the job.</returns>
        public Filter[] GetFilters(string sArchivalJobID)
        {
            // This shares the same static cache as GetFilters(), so a cache filled with all
            // filters is returned here for any job id.
            if (_objFilters == null)
            {
                DataObject[] ds = null;
                Filter objFilter = new Filter();
                objFilter.ArchivalJobID = sArchivalJobID;
                try
                {
                    ds = _DBMgr.ReadRange(objFilter, "ArchivalJobID", QueryType.Unknown, true);
                    if (ds != null && ds.Length != 0)
                    {
                        _objFilters = new Filters();
                        Filter[] objFilters = new Filter[ds.Length];
                        ds.CopyTo(objFilters, 0);
                        for (int i = 0; i < objFilters.Length; i++)
                        {
                            _objFilters.Add(objFilters[i]);
                        }
                        return objFilters;
                    }
                }
                catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
                return new Filter[0];
            }
            else
            {
                Filter[] objFilters = new Filter[_objFilters.Count];
                _objFilters.CopyTo(out objFilters);
                return objFilters;
            }
        }

        /// <summary>
        /// Function which is used to get the inculde filter.
        /// </summary>
        /// <param name="sFilterID">sFilterID.</param>
        /// <returns>Inculde filter.</returns>
        public Filter GetFilter(string sFilterID)
        {
            Filter objFilter = new Filter();
            objFilter.FilterID = sFilterID;
            try
            {
                DataObject ds = _DBMgr.Read(objFilter);
                if (ds != null)
                    return ds as Filter; 
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            // When no row matches, this returns the search object holding only the requested id,
            // not null. Callers cannot tell "not found" by a null check.
            return objFilter;
        }

        /// <summary>
        /// Function which is used to add a new inclue filter.
        /// </summary>
        /// <param name="objFilter">New inclue filter.</param>
        public void AddFilter(Filter objFilter)
        {
            try
            {
                _DBMgr.Create(objFilter);
                // The shared filter cache gets the new filter only after Create succeeds, and only
                // if the cache was already loaded.
                if (_objFilters != null)
                {
                    _objFilters.Add(objFilter);
                }
            }
            catch (DatabaseCreateException ex) 
            {
                // A Firebird error with this specific code is passed on with the code as a
                // separate argument, so callers can tell it apart from other insert failures.
                if (ex.InnerException is FbException && ((FbException)ex.InnerException).ErrorCode == 335544665)
                {
                    throw new ArchivalJobManagerException(ex.Message, "335544665", ex);
                }
                else
                    throw new ArchivalJobManagerException(ex.Message, ex);                
            }
        }

        /// <summary>
        /// Function which is used to add a collection of filter.
        /// </summary>
        /// <param name="objFilters">Collection of inclue filters.</param>
        public void AddFilters(Filters objFilters)
        {
            ArrayList list = new ArrayList();
            // Filters are added to the cache before the bulk insert runs, so a reader may briefly
            // see them ahead of the database.
            foreach (Filter filter in objFilters)
            {
                if (_objFilters != null)
                {
                    _objFilters.Add(filter);
                }
                list.Add(filter);
            }
            try
            {
                // All filters go in one BulkInsertDataObjects call, unlike AddFilters(Filter[]),
                // which inserts them one by one through AddFilter.
                _DBMgr.BulkInsertDataObjects(list);
            }
            catch (DatabaseCreateException ex)
            {
                // On a failed bulk insert the whole filter cache is dropped, not just the new
                // items. The next read reloads from the database, which drops any items the insert
                // added to the cache.
                list.Clear();
                list = null;
                _objFilters = null;
                throw new ArchivalJobManagerException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Function which is used to add an array of inclue filters. 
        /// </summary>
        /// <param name="arrFilters">Array of inclue filters.</param>
        public void AddFilters(Filter[] arrFilters)
        {
            for (int i = 0; i < arrFilters.Length; i++)
            {
                AddFilter(arrFilters[i]);
            }
        }

        /// <summary>
        /// Function which is used to delete a inclue filter.
        /// </summary>
        /// <param name="objFilter">Inclue filter.</param>
        public void DeleteFilter(Filter objFilter)
        {
            try
            {
                _DBMgr.Delete(objFilter);
                if (_objFilters != null)
                {
                    // Cache removal goes through the Filters collection's Delete method and runs
                    // only after the database delete succeeds.
                    _objFilters.Delete(objFilter);
                }
            }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }


        /// <summary>
        /// Function which is used to update an inclue filter.
        /// </summary>
        /// <param name="objFilter">Inclue filter.</param>
        public void UpdateFilter(Filter objFilter)
        {
            try { _DBMgr.Update(objFilter); }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }
        #endregion


        #region Exclusion Filters

        /// <summary>
        /// Function which is used to get the exclude filters for the archival job.
        /// </summary>
        /// <param name="sArchivalJobID">Archival job id.</param>
        /// <returns>Array of exclude filters for the job.</returns>
        public ExclusionFilter[] GetExclusionFilters(string sArchivalJobID)
        {
            DataObject[] ds = null;
            ExclusionFilter objFilter = new ExclusionFilter();
            objFilter.ArchivalJobID = sArchivalJobID;
            try
            {
                ds = _DBMgr.ReadRange(objFilter, "ArchivalJobID", QueryType.Unknown, true);
                if (ds != null && ds.Length != 0)
                {
                    ExclusionFilter[] objFilters = new ExclusionFilter[ds.Length];
                    ds.CopyTo(objFilters, 0);
                    return objFilters;
                }
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get the exclude filter.
        /// </summary>
        /// <param name="sExclusionFilterID">sExclusionFilterID.</param>
        /// <returns>Exclude filter.</returns>
        public ExclusionFilter GetExclusionFilter(string sExclusionFilterID)
        {
            ExclusionFilter objFilter = new ExclusionFilter();
            objFilter.FilterID = sExclusionFilterID;
            try
            {
                DataObject ds = _DBMgr.Read(objFilter);
                if (ds != null)
                    return ds as ExclusionFilter; 
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to add a new exclude filter.
        /// </summary>
        /// <param name="objExclusionFilter">New exclude filter.</param>
        public void AddExclusionFilter(ExclusionFilter objExclusionFilter)
        {
            try
            {
                _DBMgr.Create(objExclusionFilter);
            }
            catch (DatabaseCreateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }

        /// <summary>
        /// Function which is used to add a collection of exclude filters.
        /// </summary>
        /// <param name="objExclusionFilters">Collection of exclude filters.</param>
        public void AddExclusionFilters(ExclusionFilters objExclusionFilters)
        {
            foreach (ExclusionFilter filter in objExclusionFilters)
            {
                AddExclusionFilter(filter);
            }
        }



        /// <summary>
        /// Function which is used to delete an exclude filter.
        /// </summary>
        /// <param name="objExclusionFilter">Exlude filter.</param>
        public void DeleteExclusionFilter(ExclusionFilter objExclusionFilter)
        {
            try { _DBMgr.Delete(objExclusionFilter); }
            catch (DatabaseDeleteException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }


        /// <summary>
        /// Function which is used to update an exclude filter.
        /// </summary>
        /// <param name="objExclusionFilter">Exlude filter.</param>
        public void UpdateExclusionFilter(ExclusionFilter objExclusionFilter)
        {
            try { _DBMgr.Update(objExclusionFilter); }
            catch (DatabaseUpdateException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
        }
        #endregion

        #endregion

        #region Compression Methods(Get)

        /// <summary>
        /// Function which is used to get the compression level.
        /// </summary>
        /// <param name="sCompressionLevelID">Compression level id.</param>
        /// <returns>Compression level.</returns>
        public CompressionLevel GetCompressionLevel(string sCompressionLevelID)
        {
            CompressionLevel objcompLevel = new CompressionLevel();
            objcompLevel.CompressionLevelID = sCompressionLevelID;
            try
            {
                DataObject ds = _DBMgr.Read(objcompLevel);
                if (ds != null)
                    return ds as CompressionLevel; 
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get the compression type.
        /// </summary>
        /// <param name="sCompressionTypeID">Compression type id.</param>
        /// <returns>Compression type.</returns>
        public CompressionType GetCompressionType(string sCompressionTypeID)
        {
            CompressionType objComType = new CompressionType();
            objComType.CompressionTypeID = sCompressionTypeID;
            try
            {
                DataObject ds = _DBMgr.Read(objComType);
                if (ds != null)
                    return ds as CompressionType; 
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// FUnction to get the compresison option.
        /// </summary>
        /// <param name="sCompressionOptionID">Compression option id.</param>
        /// <returns>Compression option.</returns>
        public CompressionOption GetCompressionOption(string sCompressionOptionID)
        {


            CompressionOption objComOp = new CompressionOption();
            objComOp.CompressionOptionID = sCompressionOptionID;
            try
            {
                DataObject ds = _DBMgr.Read(objComOp);
                if (ds != null)
                    return ds as CompressionOption;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }
        #endregion

        #region Encryption Methods(Get)

        /// <summary>
        /// Function which is used to get the encrytpion level.
        /// </summary>
        /// <param name="sEncryptionLevelID">Encryption level id.</param>
        /// <returns>Encrcyption level.</returns>
        public EncryptionLevel GetEncryptionLevel(string sEncryptionLevelID)
        {
            EncryptionLevel objEncLevel = new EncryptionLevel();
            objEncLevel.EncryptionLevelID = sEncryptionLevelID;
            try
            {
                DataObject ds = _DBMgr.Read(objEncLevel);
                if (ds != null)
                    return ds as EncryptionLevel; 
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get the encrytpion type.
        /// </summary>
        /// <param name="sEncryptionTypeID">Encryption type id.</param>
        /// <returns>Encrcyption level.</returns>
        public EncryptionType GetEncryptionType(string sEncryptionTypeID)
        {
            EncryptionType objEncType = new EncryptionType();
            objEncType.EncyptionTypeID = sEncryptionTypeID;

            try
            {
                DataObject ds = _DBMgr.Read(objEncType);
                if (ds != null)
                    return ds as EncryptionType;
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        /// <summary>
        /// Function which is used to get the encrytpion option.
        /// </summary>
        /// <param name="sEncryptionOptionID">Encryption option id.</param>
        /// <returns>Encrcyption option.</returns>
        public EncryptionOption GetEncryptionOption(string sEncryptionOptionID)
        {
            EncryptionOption objEncOp = new EncryptionOption();
            objEncOp.EncryptionOptionID = sEncryptionOptionID;
            try
            {
                DataObject ds = _DBMgr.Read(objEncOp);
                if (ds != null)
                    return ds as EncryptionOption; 
            }
            catch (DatabaseReadException ex) { throw new ArchivalJobManagerException(ex.Message, ex); }
            return null;
        }

        #endregion

        /// <summary>
        /// Function which is used to dispose the dbmanager object.
        /// </summary>
        /// <remarks>
        /// Not sure but if dispose is not called still the db connection may remain open. 
        /// donot want to take that risk.
        /// </remarks>
        public void Dispose()
        {
            if (_DBMgr != null)
            {
                // Any open transaction is rolled back before closing, so uncommitted work from a
                // caller-owned transaction is discarded on dispose.
                _DBMgr.RollBackTransaction();
                _DBMgr.Close();
                // Nulling the manager makes a second Dispose call a no-op for the database.
                _DBMgr = null;
            }
            // Disposing any one instance clears the static caches for all instances in the
            // process.
            RefreshCache();

        }

        /// <summary>
        /// This has the same effect as ResetCache, for use from an instance.
        /// </summary>
        private void RefreshCache()
        {
            _objSourceLocations = null;
            _objArchivalMedia = null;
            _objFilters = null;
        }

        #endregion

    }
}
