/*
 * Reads archival settings out of a local database through one DBManager opened at construction,
 * and returns them as typed objects. Most getters follow one pattern: fill a blank query object
 * with a key, call Read or ReadRange, copy the DataObject results into an array of the concrete
 * type, and return null when nothing matched. Application-wide defaults come from the first
 * ApplicationConfiguration row, whose comma-separated strings are split into Filter and
 * ExclusionLocation objects. Database exceptions are mostly wrapped in
 * ArchivalConfigurationManagerException, but the four Default getters rethrow them unwrapped.
 */
using System;
using System.IO;

using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Holds no state besides the database handle and caches nothing, so every getter reads the
	/// database again.
	/// </summary>
	public class ArchivalConfigurationManager
	{
		#region Data Members

		/// <summary>
		/// Set by the constructor and used by every getter; when opening throws
		/// DatabaseOpenException, the constructor throws too and no instance is returned.
		/// </summary>
		private DBManager _DBMgr;

        #endregion

        /// <summary>
        /// Opens the database at once, so creating a manager can throw
        /// ArchivalConfigurationManagerInitException.
        /// </summary>
        public ArchivalConfigurationManager()
		{
            InitArchivalConfigurationMgr();
		}

        #region Methods

        private void InitArchivalConfigurationMgr()
        {
            try
            {
                // Path.Combine joins the application data directory from Helper with the database
                // file name, so the file is looked up in that folder and not in the working
                // directory.
                _DBMgr = DBManager.CreateInstance(Path.Combine(Helper.GetApplicationDataDirectory(), "LornenoFile.gdb"), "LornenoFile", "SYSDBA", "masterkey");
            }
            catch (DatabaseOpenException doe)
            {
                // The original is kept as the inner exception, so callers can catch one init type
                // and still reach the cause.
                throw new ArchivalConfigurationManagerInitException(doe.Message, doe);
            }

        }

        /// <summary>
        /// Returns the first ApplicationConfiguration row, or null when the table is empty; any
        /// further rows are ignored.
        /// </summary>
        public ApplicationConfiguration GetApplicationtionConfiguration()
        {
            DataObject[] objs = null;
            try
            {
                objs = _DBMgr.Read(typeof(ApplicationConfiguration));
            }
            catch (DatabaseNotInitializedException dnie)
            {
                // DatabaseNotInitializedException and ArgumentException are both wrapped in the
                // same manager exception, with the original kept as the inner exception.
                throw new ArchivalConfigurationManagerException(dnie.Message, dnie);
            }
            catch (System.ArgumentException ae)
            {
                throw new ArchivalConfigurationManagerException(ae.Message, ae);
            }
            
            // Only index 0 is used; if several configuration rows exist, the one returned depends
            // on the order in which DBManager reads them.
            if (objs.Length > 0)
            {
                ApplicationConfiguration appConfig = (ApplicationConfiguration)objs[0];
                return appConfig;
            }

            return null;
        }

        /// <summary>
        /// Splits DefaultAllowedFilters on commas and builds one Filter per piece; for example
        /// "*.doc,*.xls" gives a collection of two, built from "*.doc" and "*.xls". Returns null
        /// when there is no configuration row.
        /// </summary>
        public Filters GetDefaultAllowedFilters()
        {
            DataObject[] objs = null;
            try
            {
                objs = _DBMgr.Read(typeof(ApplicationConfiguration));
            }
            catch (DatabaseNotInitializedException dnie)
            {
                // Rethrown unwrapped, so callers of this method see the database's own exception
                // types, not ArchivalConfigurationManagerException.
                throw dnie;
            }
            catch (System.ArgumentException ae)
            {
                throw ae;
            }
            
            if (objs.Length > 0)
            {
                ApplicationConfiguration appConfig = (ApplicationConfiguration)objs[0];
                string FilterString = appConfig.DefaultAllowedFilters;
                // Pieces are not trimmed, so "*.doc, *.xls" yields a second piece that begins with
                // a space, and that text goes into the Filter as it is.
                string[] filters = FilterString.Split(',');
                Filters defaultAllowedFilters = new Filters();
                for (int i = 0; i < filters.Length; i++)
                {
                    Filter f1 = new Filter(filters[i]);
                    defaultAllowedFilters.Add(f1);
                }
                return defaultAllowedFilters;
            }

            return null;
        }

        /// <summary>
        /// Takes the same steps as GetDefaultAllowedFilters, but over DefaultExclusionFilters; the
        /// result holds plain Filter objects, not ExclusionFilter rows.
        /// </summary>
        public Filters GetDefaultExclusionFilters()
        {
            DataObject[] objs = null;
            try
            {
                objs = _DBMgr.Read(typeof(ApplicationConfiguration));
            }
            catch (DatabaseNotInitializedException dnie)
            {
                throw dnie;
            }
            catch (System.ArgumentException ae)
            {
                throw ae;
            }
            
            if (objs.Length > 0)
            {
                ApplicationConfiguration appConfig = (ApplicationConfiguration)objs[0];
                string FilterString = appConfig.DefaultExclusionFilters;
                string[] filters = FilterString.Split(',');
                Filters defaultExclusionFilters = new Filters();
                for (int i = 0; i < filters.Length; i++)
                {
                    Filter f1 = new Filter(filters[i]);
                    defaultExclusionFilters.Add(f1);
                }
                return defaultExclusionFilters;
            }

            return null;
        }

        /// <summary>
        /// Returns every Filter row whose ArchivalJobID equals the given ID, or null when none
        /// match, so callers must test for null rather than for an empty array.
        /// </summary>
        public Filter[] GetInclusionFilters(string sArchivalJobID)
        {
            Filter searchFilter = new Filter();
            // Only ArchivalJobID is set on the query object, and ReadRange is told by field name
            // to compare that field with QueryType.EQ.
            searchFilter.ArchivalJobID = sArchivalJobID;
            try
            {
                
                DataObject[] objs = _DBMgr.ReadRange(searchFilter, "ArchivalJobID", QueryType.EQ, true);
                if (objs.Length > 0)
                {
                    Filter [] filters = new Filter[objs.Length];
                    // CopyTo casts each element to Filter and throws InvalidCastException if any
                    // returned object is not one.
                    objs.CopyTo(filters, 0);
                    return filters;
                }
            }
            catch (DatabaseOpenException dore)
            {
                // Only DatabaseOpenException, and types derived from it, are wrapped here; other
                // exceptions from ReadRange pass through unchanged.
                throw new ArchivalConfigurationManagerException(dore.Message, dore);
            }

            return null;
        }

        /// <summary>
        /// Runs the same job lookup as GetInclusionFilters against ExclusionFilter rows; here
        /// DatabaseReadException is the type that gets wrapped.
        /// </summary>
        public ExclusionFilter[]  GetExclusionFilters(string sArchivalJobID)
        {
            ExclusionFilter searchFilter = new ExclusionFilter();
            searchFilter.ArchivalJobID = sArchivalJobID;
            try
            {
                
                DataObject[] objs = _DBMgr.ReadRange(searchFilter, "ArchivalJobID", QueryType.EQ, true);
                if (objs.Length > 0)
                {
                    ExclusionFilter [] exclusionFilters = new ExclusionFilter[objs.Length];
                    objs.CopyTo(exclusionFilters, 0);
                    return exclusionFilters;
                }
            }
            catch (DatabaseReadException dore)
            {
                throw new ArchivalConfigurationManagerException(dore.Message, dore);
            }

            return null;
        }

        /// <summary>
        /// Lists the SourceLocation rows stored for a job. The type of the query object is all that
        /// sets this lookup apart from the destination and exclusion ones, which match on the same
        /// ArchivalJobID field.
        /// </summary>
        public Location[] GetSourceLocations(string sArchivalJobID)
        {
            SourceLocation searchFilter = new SourceLocation();
            searchFilter.ArchivalJobID = sArchivalJobID;
            try
            {
                
                DataObject[] objs = _DBMgr.ReadRange(searchFilter, "ArchivalJobID", QueryType.EQ, true);
                if (objs.Length > 0)
                {
                    // Returned through the Location[] signature by array covariance.
                    SourceLocation [] locations = new SourceLocation[objs.Length];
                    objs.CopyTo(locations, 0);
                    return locations;
                }
            }
            catch (DatabaseReadException dore)
            {
                throw new ArchivalConfigurationManagerException(dore.Message, dore);
            }

            return null;
        }

        /// <summary>
        /// Mirrors GetSourceLocations for DestinationLocation rows. The returned array's runtime
        /// type stays DestinationLocation[], so a caller that stores another Location subtype in it
        /// gets ArrayTypeMismatchException.
        /// </summary>
        public Location[] GetDestinationLocations(string sArchivalJobID)
        {
            DestinationLocation searchLocation = new DestinationLocation();
            searchLocation.ArchivalJobID = sArchivalJobID;
            try
            {
                
                DataObject[] objs = _DBMgr.ReadRange(searchLocation, "ArchivalJobID", QueryType.EQ, true);
                if (objs.Length > 0)
                {
                    DestinationLocation [] locations = new DestinationLocation[objs.Length];
                    objs.CopyTo(locations, 0);
                    return locations;
                }
            }
            catch (DatabaseReadException dore)
            {
                throw new ArchivalConfigurationManagerException(dore.Message, dore);
            }

            return null;
        }

        /// <summary>
        /// Reads the ExclusionLocation rows stored for one job, unlike
        /// GetDefaultExcludedWatchLocations, which builds them from the configuration string.
        /// </summary>
        public Location[] GetExclusionLocations(string sArchivalJobID)
        {
            ExclusionLocation searchLocation = new ExclusionLocation();
            searchLocation.ArchivalJobID = sArchivalJobID;
            try
            {
                
                DataObject[] objs = _DBMgr.ReadRange(searchLocation, "ArchivalJobID", QueryType.EQ, true);
                if (objs.Length > 0)
                {
                    ExclusionLocation [] locations = new ExclusionLocation[objs.Length];
                    objs.CopyTo(locations, 0);
                    return locations;
                }
            }
            catch (DatabaseReadException dore)
            {
                throw new ArchivalConfigurationManagerException(dore.Message, dore);
            }

            return null;
        }

        /// <summary>
        /// Does two reads: the first configuration row supplies DefaultRecurrencePatternID, then
        /// the FullRecurrencePattern with that ID is fetched. Returns null if the configuration
        /// table is empty or no pattern has that ID.
        /// </summary>
        public FullRecurrencePattern GetDefaultRecurrencePattern()
        {
            DataObject[] objs = null;
            try
            {
                objs = _DBMgr.Read(typeof(ApplicationConfiguration));
            }
            catch (DatabaseNotInitializedException dnie)
            {
                throw dnie;
            }
            catch (System.ArgumentException ae)
            {
              throw ae;
            }


            if (objs.Length > 0)
            {
                ApplicationConfiguration appConfig = (ApplicationConfiguration)objs[0];
                string recurrencePatternID = appConfig.DefaultRecurrencePatternID;
                
                // Init QueryObject
                FullRecurrencePattern searchPattern = new FullRecurrencePattern();
                // The second read runs outside the try block, so its exceptions reach the caller
                // as they are.
                searchPattern.FullRecurrencePatternID = recurrencePatternID;

                // execute
                DataObject result = _DBMgr.Read(searchPattern);
                
                // cast
                if (result != null)
                {
                    FullRecurrencePattern pattern = (FullRecurrencePattern)result;
                    return pattern;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the other single-row getters, this one has no null check, but casting null gives
        /// null, so a missing pattern still returns null.
        /// </summary>
        public FullRecurrencePattern GetRecurrencePattern(string sRecurrencePatternID)
        {
            DataObject result = null;
            // Init QueryObject
            FullRecurrencePattern searchPattern = new FullRecurrencePattern();
            searchPattern.FullRecurrencePatternID = sRecurrencePatternID;
            try
            {
                // execute
                result = _DBMgr.Read(searchPattern);
                return (FullRecurrencePattern)result;
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }
            
        }

        /// <summary>
        /// Returns every CompressionType row, or null when the table is empty.
        /// </summary>
        public CompressionType[] GetCompressionTypes()
        {
            DataObject[] objs = null;
            try
            {
                objs = _DBMgr.Read(typeof(CompressionType));
                if (objs.Length > 0)
                {
                    CompressionType [] compressionTypes = new CompressionType[objs.Length];
                    objs.CopyTo(compressionTypes, 0);
                    return compressionTypes;
                    
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }
            
            return null;
        }

        /// <summary>
        /// Fetches one CompressionType by CompressionTypeID and returns null when Read finds
        /// nothing.
        /// </summary>
        public CompressionType GetCompressionType(string sCompressionTypeID)
        {
            // Init QueryObject
            CompressionType searchPattern = new CompressionType();
            searchPattern.CompressionTypeID = sCompressionTypeID;
            try
            {
                // execute
                DataObject result = _DBMgr.Read(searchPattern);
                if (result != null)
                {
                    return (CompressionType)result;
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }            
            return null;
        }

        /// <summary>
        /// Despite the plural name, this overload returns a single CompressionLevel matched by
        /// CompressionLevelID; the parameterless overload below returns them all.
        /// </summary>
        public CompressionLevel GetCompressionLevels(string sCompressionLevelID)
        {
            // Init QueryObject
            CompressionLevel searchPattern = new CompressionLevel();
            searchPattern.CompressionLevelID = sCompressionLevelID;
            try
            {
                // execute
                DataObject result = _DBMgr.Read(searchPattern);
                if (result != null)
                {
                    return (CompressionLevel)result;
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }            
            return null;
        }

        public CompressionLevel[] GetCompressionLevels()
        {
            DataObject[] objs = null;
            try
            {
                objs = _DBMgr.Read(typeof(CompressionLevel));
                if (objs.Length > 0)
                {
                    CompressionLevel [] compressionLevels = new CompressionLevel[objs.Length];
                    objs.CopyTo(compressionLevels, 0);
                    return compressionLevels;
                    
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }
            
            return null;
        }

        /// <summary>
        /// Matches levels on their CompressionTypeID rather than their own ID, so it lists every
        /// level that belongs to one compression type, or null if there are none.
        /// </summary>
        public CompressionLevel[] GetCompressionLevelsByType(string sCompressionTypeID)
        {     
            DataObject[] objs = null;
            CompressionLevel searchLevel = new CompressionLevel();
            searchLevel.CompressionTypeID = sCompressionTypeID;
            try
            {
                objs = _DBMgr.ReadRange((DataObject)searchLevel, "CompressionTypeID", QueryType.EQ, true);
                if (objs.Length > 0)
                {
                    CompressionLevel [] compressionLevels = new CompressionLevel[objs.Length];
                    objs.CopyTo(compressionLevels, 0);
                    return compressionLevels;
                    
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }
            
            return null;
        }

        /// <summary>
        /// Returns every EncryptionType row, or null when the table is empty.
        /// </summary>
        public EncryptionType[] GetEncryptionTypes()
        {
            DataObject[] objs = null;
            try
            {
                objs = _DBMgr.Read(typeof(EncryptionType));
                if (objs.Length > 0)
                {
                    EncryptionType [] encryptionTypes = new EncryptionType[objs.Length];
                    objs.CopyTo(encryptionTypes, 0);
                    return encryptionTypes;
                    
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }
            
            return null;
        }

        public EncryptionType GetEncryptionType(string sEncryptionTypeID)
        {
            EncryptionType searchEncryptionType = new EncryptionType();
            // The key goes into EncyptionTypeID, the field name as EncryptionType spells it;
            // EncryptionLevel uses EncryptionTypeID.
            searchEncryptionType.EncyptionTypeID = sEncryptionTypeID;
            try
            {
                // execute
                DataObject result = _DBMgr.Read(searchEncryptionType);
                if (result != null)
                {
                    return (EncryptionType)result;
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }            
            return null;
        }

        /// <summary>
        /// Fetches one EncryptionLevel by EncryptionLevelID, or null when no row matches.
        /// </summary>
        public EncryptionLevel GetEncryptionLevel(string sEncryptionLevelID)
        {
            EncryptionLevel searchEncryptionLevel = new EncryptionLevel();
            searchEncryptionLevel.EncryptionLevelID = sEncryptionLevelID;
            try
            {
                // execute
                DataObject result = _DBMgr.Read(searchEncryptionLevel);
                if (result != null)
                {
                    return (EncryptionLevel)result;
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }            
            return null;
        }

        /// <summary>
        /// Returns every EncryptionLevel row regardless of type; GetEncryptionLevelsByType narrows
        /// the list to one type.
        /// </summary>
        public EncryptionLevel[] GetEncryptionLevels()
        {
            DataObject[] objs = null;
            try
            {
                objs = _DBMgr.Read(typeof(EncryptionLevel));
                if (objs.Length > 0)
                {
                    EncryptionLevel [] encryptionLevels = new EncryptionLevel[objs.Length];
                    objs.CopyTo(encryptionLevels, 0);
                    return encryptionLevels;
                    
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }
            
            return null;
        }

        /// <summary>
        /// Lists the levels whose EncryptionTypeID equals the argument, following the same steps as
        /// GetCompressionLevelsByType.
        /// </summary>
        public EncryptionLevel[] GetEncryptionLevelsByType(string sEncryptionTypeID)
        {
            
            DataObject[] objs = null;
            EncryptionLevel searchLevel = new EncryptionLevel();
            searchLevel.EncryptionTypeID = sEncryptionTypeID;
            try
            {
                objs = _DBMgr.ReadRange((DataObject)searchLevel, "EncryptionTypeID", QueryType.EQ, true);
                if (objs.Length > 0)
                {
                    EncryptionLevel [] encryptionLevels = new EncryptionLevel[objs.Length];
                    objs.CopyTo(encryptionLevels, 0);
                    return encryptionLevels;
                    
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }
            
            return null;
        }

        /// <summary>
        /// Builds ExclusionLocation objects from the comma-separated DefaultExclusionLocations
        /// string instead of reading location rows, so "A,B" gives a two-element array. Returns
        /// null without a configuration row.
        /// </summary>
        public Location[] GetDefaultExcludedWatchLocations()
        {
            DataObject[] objs = null;
            try
            {
                objs = _DBMgr.Read(typeof(ApplicationConfiguration));
            }
            catch (DatabaseNotInitializedException dnie)
            {
                throw dnie;
            }
            catch (System.ArgumentException ae)
            {
                throw ae;
            }
            
            if (objs.Length > 0)
            {
                ApplicationConfiguration appConfig = (ApplicationConfiguration)objs[0];
                string locationsString = appConfig.DefaultExclusionLocations;
                string[] locations = locationsString.Split(',');
                // Sized from the split count, so there is exactly one element per piece; pieces
                // are not trimmed.
                ExclusionLocation[] exLocations = new ExclusionLocation[locations.Length];
                for (int i = 0; i < locations.Length; i++)
                {
                    ExclusionLocation ex = new ExclusionLocation(locations[i]);
                    // Every default exclusion is marked to cover its subdirectories too; this is
                    // set after construction, not passed to the constructor.
                    ex.IncludeSubDirectories = true;
                    exLocations[i] = ex;
                }
                return exLocations;
            }

            return null;
        }

        /// <summary>
        /// Returns every LogEntry row. Unlike the other list getters, it also treats a null result
        /// from Read as no entries and returns null.
        /// </summary>
        public LogEntry[] GetLogEntries()
        {
            DataObject[] entries = null;
            try
            {
                entries = _DBMgr.Read(typeof(LogEntry));
                if (entries != null && entries.Length > 0)
                {
                    LogEntry [] logEntries = new LogEntry[entries.Length];
                    entries.CopyTo(logEntries, 0);
                    return logEntries;
                    
                }
            }
            catch (DatabaseReadException dre)
            {
                throw new ArchivalConfigurationManagerException(dre.Message, dre);
            }
            
            return null;
        }
        #endregion

   
	}
}
