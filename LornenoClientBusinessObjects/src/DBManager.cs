/*
 * Maps DataObject instances to SQL statements built by QueryBuilder, runs them against an embedded
 * Firebird database, and copies result rows back into DataObject fields by column name.
 * CreateInstance builds one shared instance that holds the connection string, and creates the
 * database file from an embedded schema script when the file is missing. Single-object reads and
 * writes that take no transaction each open their own connection and transaction, commit on
 * success, and roll back on failure, wrapping the error in a Database*Exception; all of them close
 * what they opened. Overloads that take only an FbTransaction run on the shared connection field,
 * so they must be called after BeginTransaction and before CommitTransaction or
 * RollBackTransaction, which close that connection. The bulk methods send generated statements
 * through FbBatchExecution in batches of at most 500.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// DBManager encapsulates the data interface to a Firebird database. This in turn
    /// wraps up all the calls to the relevant ADO.NET objects
    /// </summary>
    public class DBManager
    {
        /// <summary>
        /// Set only by Init. Every method that opens its own connection reads it, as do
        /// GetNewConnection and BeginTransaction, and CreateDatabase needs it to be set before it
        /// runs.
        /// </summary>
        private string _ConnectionString;
        /// <summary>
        /// The shared instance returned by both CreateInstance overloads; it is null before the
        /// first call and again after ResetDbManager.
        /// </summary>
        private static DBManager _DBManager;
        /// <summary>
        /// Opened by BeginTransaction and used by every overload that takes an FbTransaction but no
        /// FbConnection. CommitTransaction and RollBackTransaction close it and set it back to
        /// null.
        /// </summary>
        public FbConnection connection;
        /// <summary>
        /// Becomes true inside Init once the connection string is stored; CheckIfInitialized throws
        /// while it is false.
        /// </summary>
        private bool bInitialized;
        /// <summary>
        /// The transaction handed out by BeginTransaction. Methods that declare a local txn hide
        /// this field and never touch it.
        /// </summary>
        private FbTransaction txn = null;
        
        /// <summary>
        /// Private constructor to prevent external instantiation
        /// </summary>
        private DBManager()
        {
        }

        public static DBManager CreateInstance(string dbFileName, string dataSource, string username, string password)
        {
            // Only the first call uses its arguments. Later calls return the existing instance
            // unchanged and ignore what they are given, until ResetDbManager clears it.
            if (_DBManager == null)
            {
                // The new object is stored before Init runs. If Init throws (a bad schema script,
                // for example), later calls get this same object back without Init being retried;
                // only ResetDbManager lets a fresh attempt happen.
                _DBManager = new DBManager();
                _DBManager.Init(dbFileName, dataSource, username, password);
            }
            return _DBManager;
        }

        public static void ResetDbManager()
        {
            // Dropping the reference makes the next CreateInstance build a new instance with new
            // settings. Clearing the pools stops connections opened with the old string from being
            // reused.
            _DBManager = null;
            FbConnection.ClearAllPools();
        }

        /// <summary>
        /// Creates the instance of DBManager object for use by the application.
        /// </summary>
        /// <param name="conString">Connection string to be used on the database</param>
        /// <returns>DBManager instance</returns>
        public static DBManager CreateInstance(string conString)
        {
            // As in the other overload, a call made while an instance already exists returns that
            // instance and does not parse conString.
            if (_DBManager == null)
            {
                _DBManager = new DBManager();
                _DBManager.Init(conString);
            }
            return _DBManager;
        }

        /// <summary>
        /// Checks whether the connection can be established or not using the supplied connection string. 
        /// Throws a connection error exception if the connection cannot be opened.
        /// </summary>
        /// <param name="ConString"></param>
        public static void CheckConnection(string ConString)
        {
            // Static and independent of the shared instance. It opens one throwaway connection
            // with the given string only to prove that it opens.
            FbConnection oConnection = null;
            try
            {
                oConnection = new FbConnection(ConString);
                oConnection.Open();
            }
            catch (Exception ex)
            {
                // A failure in parsing the string and a failure in opening both surface as a plain
                // Exception with the message "Connection Error"; the provider's exception is kept
                // as InnerException.
                throw new Exception("Connection Error", ex);
            }
            finally
            {
                if (oConnection != null)
                {
                    // Close is only called on a connection that actually opened. The object is
                    // disposed either way, including when Open threw.
                    if (oConnection.State == ConnectionState.Open)
                        oConnection.Close();
                    oConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the connection string from separate parts, fixes the character set to Firebird's
        /// UNICODE_FSS and the engine to embedded, then makes sure the database file exists.
        /// </summary>
        private void Init(string dbFileName, string dataSource, string username, string password)
        {
            if (bInitialized)
            {
                if (connection.State == ConnectionState.Open)
                    connection.Close();

                connection.Dispose();
            }
            FbConnectionStringBuilder builder=new FbConnectionStringBuilder();
            builder.Charset = "UNICODE_FSS";
            builder.Database = dbFileName;
            builder.DataSource = dataSource;
            builder.UserID = username;
            builder.Password = password;
            // With the embedded server type, the engine runs inside this process and opens the
            // database file itself.
            builder.ServerType = FbServerType.Embedded;
			SetPooling(builder);
            // The string must be stored before CreateDatabase runs, because CreateDatabase creates
            // the file and connects to it through _ConnectionString. bInitialized is also set
            // first, so if creating the file fails, the stored instance still counts as
            // initialized.
            _ConnectionString = builder.ToString();
            bInitialized = true;
			CreateDatabase(dbFileName);
        }

        public FbTransaction BeginTransaction() 
        {
            // Each call replaces the shared connection field with a new, opened connection.
            connection = new FbConnection(_ConnectionString);
            connection.Open();
            // Concurrency gives a snapshot transaction, and Wait makes lock conflicts wait rather
            // than fail at once. Every per-call transaction in this class uses the same options.
            // The returned txn is meant to be passed to the overloads that take an FbTransaction,
            // and it is ended by CommitTransaction or RollBackTransaction.
            txn = connection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });

            return txn;
        }

        public void CommitTransaction()
        {
            // When nothing was started, both null checks are skipped and the call does nothing.
            if (txn != null)
            {
                txn.Commit();
                txn.Dispose();
                txn = null;
            }
            // The connection is closed and released even when no transaction was pending. That
            // ends the shared connection, so BeginTransaction has to run again before the next
            // transaction-only overload.
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
                connection = null;
            }
        }

        public void RollBackTransaction()
        {
            // Mirrors CommitTransaction, undoing the pending work instead of keeping it, then
            // closing and nulling the shared connection.
            if (txn != null)
            {
                txn.Rollback();
                txn.Dispose();
                txn = null;
            }
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
                connection = null;
            }
        }

        private void Init(string conString)
        {
            // Keeps every setting from the caller's string but forces the embedded engine. The
            // Database key from that string is the path checked for the missing-file case below.
            FbConnectionStringBuilder builder = new FbConnectionStringBuilder(conString);
            builder.ServerType = FbServerType.Embedded;
			SetPooling(builder);
            _ConnectionString = builder.ToString();
            bInitialized = true;
			CreateDatabase(builder.Database);
        }

		/// <summary>
		/// Every call opens and closes its own connection. Off Windows (Mono with the embedded
		/// engine) the provider's pool cleaner, which detaches idle pooled connections on a pool
		/// thread, hangs the process now and then, so there connections are not pooled.
		/// </summary>
		private static void SetPooling(FbConnectionStringBuilder builder)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				builder.Pooling = false;
			}
		}

		/// <summary>
		/// Creates the database file from the schema script shipped in this assembly
		/// (Schema.sql) when the file is not there yet.
		/// </summary>
		private void CreateDatabase(string strDbFile)
		{
			// The schema script only runs when the file is created here. An existing file is
			// opened as it is, so changes to Schema.sql never reach a file that is already on
			// disk. A relative path is resolved against the process's current directory.
			if (File.Exists(strDbFile))
			{
				return;
			}
			string strSchema;
			// The resource name is the assembly's default namespace plus the file name. If no such
			// resource is embedded, GetManifestResourceStream returns null and the StreamReader
			// constructor throws ArgumentNullException. That happens outside the try, so it is not
			// wrapped in DatabaseOpenException.
			using (StreamReader objReader = new StreamReader(typeof(DBManager).Assembly.GetManifestResourceStream("Lorneno.Client.BusinessObjects.Schema.sql")))
			{
				strSchema = objReader.ReadToEnd();
			}
			FbConnection cnn = null;
			try
			{
				// Creates the file with an 8192-byte page size and forced writes on. The last
				// argument false means an existing file is not overwritten.
				FbConnection.CreateDatabase(_ConnectionString, 8192, true, false);
				cnn = new FbConnection(_ConnectionString);
				FbBatchExecution fbb = new FbBatchExecution(cnn);
				// The whole schema text is parsed into separate statements by ToScript, and they
				// run in order on cnn.
				fbb.AppendSqlStatements(ToScript(strSchema));
				fbb.Execute();
			}
			catch (Exception ex)
			{
				// Any failure while creating the file or running the script is wrapped here. A
				// file that was created before a statement failed stays on disk, so the next start
				// finds it in the File.Exists check and does not run the script again.
				throw new DatabaseOpenException("Unable to create the database " + strDbFile, ex);
			}
			finally
			{
				if (cnn != null)
				{
					cnn.Close();
					cnn.Dispose();
				}
			}
		}

        /// <summary>
        /// Close the connection for the db manager instance. This method is not supposed to be called explicitly.
        /// </summary>
        public void Close()
        {
            // Releases the shared connection but leaves the field pointing at the disposed object.
            // Only CommitTransaction and RollBackTransaction set it to null.
            if (connection != null)
            {
                if (connection.State == ConnectionState.Open)
                    connection.Close();
                connection.Dispose();
            }
        }

        private static bool IsValidDataObject(object obj)
        {
            // The is test is already false for null and true for DataObject and every type derived
            // from it.
            if (obj != null && obj is DataObject)
                return true;
            else
                return false;
        }

        private void ValidateObjectInput(object obj)
        {
            // Runs before any connection is opened, so a wrong argument costs no database work.
            if (IsValidDataObject(obj) == false)
                throw new ArgumentException("The object passed is not of type DataObject. The object must be of type 'DataObject' or of type deriving from 'DataObject'");
        }

        public DataObject Read(DataObject obj)
        {
            // Both checks sit outside the try, so DatabaseNotInitializedException and
            // ArgumentException reach the caller without being wrapped in DatabaseReadException.
            CheckIfInitialized();
            ValidateObjectInput(obj);

            FbCommand cmd = null;
            FbDataReader dr = null;
            FbConnection oConnection = null;
            // This local hides the txn field, so reads never join a transaction started by
            // BeginTransaction.
            FbTransaction txn = null;

            try
            {
                // The query is built from obj itself, and the same obj is filled and returned
                // rather than a new instance.
                string sql = QueryBuilder.BuildReadQuery(obj);

                // Creating database connection...
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });

                cmd = new FbCommand(sql, oConnection, txn);
                dr = cmd.ExecuteReader(CommandBehavior.Default);

                // Only the first row is used, and each column is copied with SetValue under its
                // column name. Extra rows are ignored. With no rows the method returns null
                // without committing, but the finally block still releases everything.
                if (dr.Read())
                {
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        string name = dr.GetName(i);
                        object value = dr.GetValue(i);
                        obj.SetValue(name, value);
                    }
                }
                else
                    return null;

                txn.Commit();
                return obj;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                // obj cannot be null here, because ValidateObjectInput ran before the try.
                throw new DatabaseReadException("Unable to read object of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (txn != null) {
                    txn.Dispose();
                    txn = null;
                }
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }
                if (cmd != null)
                    cmd.Dispose();

                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
            }
        }

        /// <summary>
        /// Gets the new connection object. The connection object always must be closed by the calling code.
        /// </summary>
        /// <returns></returns>
        public FbConnection GetNewConnection()
        {
            // The caller owns the returned open connection and should release it with
            // CloseConnection. It can be passed, together with a transaction begun on it, to the
            // overloads that take an FbConnection.
            FbConnection oConnection = new FbConnection(this._ConnectionString);
            oConnection.Open();
            return oConnection;
        }

        public void CloseConnection(FbConnection objFbConnection)
        { 
            // A null argument is ignored.
            if(objFbConnection != null)
            {
                objFbConnection.Close();
                objFbConnection.Dispose();
            }
        }

        private DataObject[] ConvertToDataObjects(FbDataReader reader, Type type)
        {
            // Builds one new instance of type per row and fills it column by column through
            // SetValue. For example, 3 rows of 2 columns give 3 objects with 2 SetValue calls
            // each. The type must have a public parameterless constructor and derive from
            // DataObject, otherwise Activator or the cast throws.
            ArrayList arr = new ArrayList();
            DataObject obj = null;

            while (reader.Read())
            {
                obj = (DataObject)Activator.CreateInstance(type);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string name = reader.GetName(i);
                    object value = reader.GetValue(i);
                    obj.SetValue(name, value);
                }
                arr.Add(obj);
            }
            // With no rows the result is an empty array, not null. ToArray with typeof(DataObject)
            // gives a DataObject[] even when the elements belong to a derived type.
            return (DataObject[])arr.ToArray(typeof(DataObject));
        }

        private DataObject[] ConvertMultipleResultSetToDataObjects(FbDataReader reader, Type type)
        {
            ArrayList arr = new ArrayList();
            DataObject obj = null;

            // The do-while reads the current result set, then NextResult moves to the next one.
            // Rows from all sets are joined in order and mapped to the same type, so sets of 2 and
            // 3 rows give a 5-element array.
            do
            {
                while (reader.Read())
                {
                    obj = (DataObject)Activator.CreateInstance(type);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = reader.GetName(i);
                        object value = reader.GetValue(i);
                        obj.SetValue(name, value);
                    }
                    arr.Add(obj);
                }
            } while (reader.NextResult());
            return (DataObject[])arr.ToArray(typeof(DataObject));
        }

        private DataObject[] ConvertToDataObjects(DataTable dt, Type type)
        {
            // Unlike the reader-based overload, this one returns null for a table with no rows.
            // Each object gets its whole row at once through SetData.
            if (dt.Rows.Count != 0)
            {
                DataObject[] objs = new DataObject[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataObject obj = (DataObject)Activator.CreateInstance(type);
                    obj.SetData(ConvertToNOP(dt.Rows[i]));
                    objs[i] = obj;
                }
                return objs;
            }
            return null;
        }

        private IndexedCollectionBase ConvertToCollection(DataTable dt, string Indexer, Type type)
        {
            if (dt.Rows.Count != 0)
            {
                // Each object is stored under the value of its row's Indexer column. If Indexer
                // names no column, dt.Columns[Indexer] is null and the Ordinal lookup throws
                // NullReferenceException. An empty table returns null.
                IndexedCollectionBase oColl = new IndexedCollectionBase(Indexer, type);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataObject obj = (DataObject)Activator.CreateInstance(type);
                    obj.SetData(ConvertToNOP(dt.Rows[i]));
                    oColl.Add(dt.Rows[i].ItemArray.GetValue(dt.Columns[Indexer].Ordinal), obj);
                }
                return oColl;
            }
            return null;
        }

        public DataObject[] ReadRange(DataObject obj, string param, QueryType queryType, bool caseSensitive)
        {
            // obj only serves as a template. Results have obj's runtime type and come back as an
            // empty array when nothing matches. No ValidateObjectInput call is made here.
            CheckIfInitialized();

            string sql = QueryBuilder.BuildReadRangeQuery(obj, param, queryType, caseSensitive);
            FbCommand cmd = null;
            FbDataReader dr = null;
            FbTransaction txn = null;
            FbConnection oConnection = null;

            DataObject[] objs = null;
            
            try
            {
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                // A local transaction with the same snapshot-and-wait options as BeginTransaction,
                // committed once all rows have been mapped.
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    
            
                cmd = new FbCommand(sql, oConnection, txn);
                dr = cmd.ExecuteReader();

                objs = ConvertToDataObjects(dr, obj.GetType());
                txn.Commit();
                return objs;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseReadException("Unable to read objects of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }

                if (cmd != null)
                {
                    if (cmd.Transaction != null)
                        cmd.Transaction.Dispose();
                    cmd.Dispose();
                }

                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
            }
        }

        private void DisposeDataAdapter(FbDataAdapter objFbDataAdapter)
        {
            // Every non-null command among the four adapter commands is disposed along with its
            // transaction, and then the adapter itself.
            if (objFbDataAdapter != null)
            {
                if (objFbDataAdapter.SelectCommand != null)
                {
                    if (objFbDataAdapter.SelectCommand.Transaction != null)
                        objFbDataAdapter.SelectCommand.Transaction.Dispose();
                    objFbDataAdapter.SelectCommand.Dispose();
                }

                if (objFbDataAdapter.DeleteCommand != null)
                {
                    if (objFbDataAdapter.DeleteCommand.Transaction != null)
                        objFbDataAdapter.DeleteCommand.Transaction.Dispose();
                    objFbDataAdapter.DeleteCommand.Dispose();
                }

                if (objFbDataAdapter.UpdateCommand != null)
                {
                    if (objFbDataAdapter.UpdateCommand.Transaction != null)
                        objFbDataAdapter.UpdateCommand.Transaction.Dispose();
                    objFbDataAdapter.UpdateCommand.Dispose();
                }

                if (objFbDataAdapter.InsertCommand != null)
                {
                    if (objFbDataAdapter.InsertCommand.Transaction != null)
                        objFbDataAdapter.InsertCommand.Transaction.Dispose();
                    objFbDataAdapter.InsertCommand.Dispose();
                }

                objFbDataAdapter.Dispose();
            }
        }

        public DataObject[] Read(Type type)
        {
            CheckIfInitialized();
            // A type that does not derive from DataObject yields null from the as cast, so
            // ValidateObjectInput throws ArgumentException. A type without a public parameterless
            // constructor throws from Activator before that check.
            DataObject obj = Activator.CreateInstance(type) as DataObject;
            ValidateObjectInput(obj);
            
            // The one-argument BuildReadRangeQuery is given only the template object, and every
            // row it returns is mapped to type.
            string sql = QueryBuilder.BuildReadRangeQuery(obj);
            FbDataReader dr = null;
            FbCommand cmd = null;
            FbTransaction txn = null;
            FbConnection oConnection = null;
            
            DataObject[] objs = null;

            try
            {
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    

                cmd = new FbCommand(sql, oConnection, txn);
                dr = cmd.ExecuteReader();

                objs = ConvertToDataObjects(dr, type);
                txn.Commit();
                return objs;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseReadException("Unable to read objects of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }

                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }

                if (cmd != null)
                    cmd.Dispose();

                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
            }
        }

        public int Delete(DataObject obj, string[] parameters, bool caseSensitive, FbTransaction txn)
        {
            // Runs on the shared connection field, so txn must be the one returned by
            // BeginTransaction. Nothing is committed or rolled back here; the caller ends the work
            // with CommitTransaction or RollBackTransaction. No CheckIfInitialized call is made.
            FbCommand cmd = null;
            try
            {
                string sql = QueryBuilder.BuildDeleteQuery(obj, parameters, caseSensitive);
                cmd = new FbCommand(sql, connection, txn);
                // Returns the affected-row count reported by ExecuteNonQuery.
                int val = cmd.ExecuteNonQuery();
                return val;
            }
            catch (Exception ex)
            {
                throw new DatabaseDeleteException("Unable to delete the specified object of the type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }
            
        public int Delete(DataObject obj, string[] parameters, QueryType queryType, bool caseSensitive)
        {
            // Works on its own connection and transaction and commits before returning the number
            // of deleted rows. On failure the transaction is rolled back and the error is wrapped
            // in DatabaseDeleteException.
            FbCommand cmd = null;
            FbConnection oConnection = null;
            FbTransaction txn = null;

            try
            {
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    
            
                string sql = QueryBuilder.BuildDeleteQuery(obj, parameters, queryType, caseSensitive);
                cmd = new FbCommand(sql, oConnection, txn);
                int val = cmd.ExecuteNonQuery();
                txn.Commit();
                return val;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseDeleteException("Unable to delete the specified object of the type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }
                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
            }
        }
        
        public int Delete(DataObject obj, string[] parameters, QueryType queryType, ConditionType oConditionType, bool caseSensitive)
        {
            // Same as the overload above, with oConditionType also passed to the query builder.
            FbCommand cmd = null;
            FbConnection oConnection = null;
            FbTransaction txn = null;

            try
            {
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    
            
                string sql = QueryBuilder.BuildDeleteQuery(obj, parameters, queryType, oConditionType, caseSensitive);
                cmd = new FbCommand(sql, oConnection, txn);
                int val = cmd.ExecuteNonQuery();
                txn.Commit();
                return val;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseDeleteException("Unable to delete the specified object of the type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }
                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
            }
        }

        public DataObject[] ReadRange(DataObject obj, string[] parameters, QueryType queryType, bool caseSensitive)
        {
            // Same as the single-parameter ReadRange, but with several criteria from parameters
            // passed to the query builder. No match gives an empty array.
            CheckIfInitialized();

            string sql = QueryBuilder.BuildReadRangeQuery(obj, parameters, queryType, caseSensitive);
            FbCommand cmd = null;
            FbConnection oConnection = null;
            FbTransaction txn = null;
            FbDataReader dr = null;

            DataObject[] objs = null;

            try
            {
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    

                cmd = new FbCommand(sql, oConnection, txn);
                dr = cmd.ExecuteReader();

                objs = ConvertToDataObjects(dr, obj.GetType());
                txn.Commit();
                return objs;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseReadException("Unable to read objects of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }
                if (cmd != null)
                    cmd.Dispose();

                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
            }
        }

        /// <summary>
        /// Runs the caller's SQL text as it stands, with no explicit transaction. The DataSet holds
        /// one table per result the adapter returns.
        /// </summary>
        public DataSet RunQuery(string query)
        {
            CheckIfInitialized();
            FbCommand cmd = null;
            FbDataAdapter adapter = null;

            DataSet table = new DataSet();
            FbConnection oConnection = null;

            try
            {
                oConnection = new FbConnection(this._ConnectionString);
                // The connection is opened before Fill. In ADO.NET, Fill leaves an already-open
                // connection open, so the finally block is what closes it.
                oConnection.Open();

                cmd = new FbCommand(query, oConnection);
                adapter = new FbDataAdapter(cmd.CommandText, oConnection);
                adapter.Fill(table);
                cmd.Parameters.Clear();
                return table;
            }
            catch (Exception ex)
            {
                // There is no transaction to roll back here; every error is wrapped in
                // DatabaseReadException.
                throw new DatabaseReadException("Unable to execute a query", ex);
            }
            finally
            {
                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }

                if (cmd != null)
                    cmd.Dispose();
                if (adapter != null)
                    adapter.Dispose();
            }
        }

        /// <summary>
        /// Returns the first column of the first row of the caller's query, or null when the query
        /// yields no rows, as ExecuteScalar does in ADO.NET.
        /// </summary>
        public object RunQueryScalar(string query)
        {
            CheckIfInitialized();
            FbCommand cmd = null;
            FbConnection oConnection = null;
            FbTransaction txn = null;

            try
            {
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    

                cmd = new FbCommand(query, oConnection, txn);
                object objReturn = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                // Commits even for a pure read, so a statement passed here that changes data is
                // kept.
                txn.Commit();
                return objReturn;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseReadException("Unable to execute a query", ex);
            }
            finally
            {
                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }

                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }

                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Every row of every result set is mapped to returnType. A query with no rows returns an
        /// empty array.
        /// </summary>
        public DataObject[] RunQueryMultipleResultSet(string query, Type returnType)
        {
            CheckIfInitialized();
            FbCommand cmd = null;
            FbConnection oConnection = null;
            FbTransaction txn = null;
            FbDataReader dr = null;

            DataObject[] objs = null;
            try
            {
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    

                cmd = new FbCommand(query, oConnection, txn);
                dr = cmd.ExecuteReader();
                cmd.Parameters.Clear();
                objs = ConvertMultipleResultSetToDataObjects(dr, returnType);
                txn.Commit();
                return objs;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseReadException("Unable to execute a query", ex);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }
                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }

                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }

                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Create the specified object in database. The obj parameter is mandatory.
        /// </summary>
        /// <param name="obj">DataObject within to be created in the Database</param>
        /// <returns>Returns the record count</returns>
        public int Create(DataObject obj, FbTransaction txn)
        {
            // Runs on the shared connection field, so txn must come from BeginTransaction. The
            // insert is not committed here; CommitTransaction or RollBackTransaction decides its
            // fate.
            CheckIfInitialized();
            ValidateObjectInput(obj);
            FbCommand cmd = null;
            try
            {
                string sql = QueryBuilder.BuildInsertQuery(obj);
                cmd = new FbCommand(sql, connection, txn);
                // Returns the affected-row count from ExecuteNonQuery.
                int val = cmd.ExecuteNonQuery();
                return val;
            }
            catch (Exception ex)
            {
                throw new DatabaseCreateException("Unable to create object of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Create the specified object in database. The obj parameter is mandatory.
        /// </summary>
        /// <param name="obj">DataObject within to be created in the Database</param>
        /// <returns>Returns the record count</returns>
        public int Create(DataObject obj, FbConnection objFbConnection, FbTransaction txn)
        {
            // Uses a connection the caller supplies, such as one from GetNewConnection, with a
            // transaction begun on it. Nothing here commits, rolls back or closes either of them.
            CheckIfInitialized();
            ValidateObjectInput(obj);
            FbCommand cmd = null;
            try
            {
                string sql = QueryBuilder.BuildInsertQuery(obj);
                cmd = new FbCommand(sql, objFbConnection, txn);
                int val = cmd.ExecuteNonQuery();
                return val;
            }
            catch (Exception ex)
            {
                throw new DatabaseCreateException("Unable to create object of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Create the specified object in database. The obj parameter is mandatory.
        /// </summary>
        /// <param name="obj">DataObject within to be created in the Database</param>
        /// <returns>Returns the record count</returns>
        public int Create(DataObject obj)
        {
            // Opens its own connection and transaction and commits before returning the
            // inserted-row count. On failure it rolls back and wraps the error in
            // DatabaseCreateException.
            CheckIfInitialized();
            ValidateObjectInput(obj);
            FbTransaction txn = null;
            FbCommand cmd = null;
            FbConnection oConnection = null;
            try
            {
                string sql = QueryBuilder.BuildInsertQuery(obj);
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    
                cmd = new FbCommand(sql, oConnection, txn);
                int val = cmd.ExecuteNonQuery();
                txn.Commit();
                return val;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseCreateException("Unable to create object of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }
            }
        }

        /// <summary>
        /// Creates a collection of objects in the database
        /// </summary>
        /// <param name="objs">DataObjects to be created in the database</param>
        public void Create(DataObject[] objs)
        {
            // Each object is inserted in its own transaction. If one fails, the earlier ones stay
            // committed and the rest are not attempted. A null array throws
            // NullReferenceException, and a null element throws ArgumentException from
            // ValidateObjectInput.
            foreach (DataObject o in objs)
                this.Create(o);
        }

        /// <summary>
        /// Update the specified object in the database
        /// </summary>
        /// <param name="obj">Instance of the object to be updated</param>
        /// <returns>Count of the records affected (updated)</returns>
        public int Update(DataObject obj, string[] Parameters, NameObjectPair NOP, FbTransaction txn)
        {
            // Runs on the shared connection field with a transaction from BeginTransaction, and
            // leaves committing to the caller.
            CheckIfInitialized();
            ValidateObjectInput(obj);
            FbParameter param = new FbParameter();
            FbCommand cmd = null;
            try
            {
                // Parameters and NOP go to the query builder with QueryType.Exact and false for
                // case sensitivity; this overload offers no other choice.
                string sql = QueryBuilder.BuildUpdateQuery(obj, Parameters, NOP, QueryType.Exact, false);
                cmd = new FbCommand(sql, connection, txn);
                int val = cmd.ExecuteNonQuery();
                return val;
            }
            catch (Exception ex)
            {
                throw new DatabaseUpdateException("Unable to update object of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Update the specified object in the database
        /// </summary>
        /// <param name="obj">Instance of the object to be updated</param>
        /// <returns>Count of the records affected (updated)</returns>
        public int Update(DataObject obj, string[] Parameters, NameObjectPair NOP)
        {
            // Same update as the overload above, but on its own connection and transaction,
            // committed before the row count is returned.
            CheckIfInitialized();
            ValidateObjectInput(obj);
            FbConnection oConnection = null;
            FbCommand cmd = null;
            FbTransaction txn = null;
            try
            {
                oConnection = new FbConnection(this._ConnectionString);
                string sql = QueryBuilder.BuildUpdateQuery(obj, Parameters, NOP, QueryType.Exact, false);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    
                cmd = new FbCommand(sql, oConnection, txn);
                int val = cmd.ExecuteNonQuery();
                txn.Commit();
                return val;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseUpdateException("Unable to update object of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }
                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Update the specified object in the database
        /// </summary>
        /// <param name="obj">Instance of the object to be updated</param>
        /// <returns>Count of the records affected (updated)</returns>
        public int Update(DataObject obj, FbTransaction txn)
        {
            // Builds the update from obj alone and runs it on the shared connection field inside
            // the caller's transaction from BeginTransaction.
            CheckIfInitialized();
            ValidateObjectInput(obj);
            FbCommand cmd = null;
            try
            {
                string sql = QueryBuilder.BuildUpdateQuery(obj);
                cmd = new FbCommand(sql, connection, txn);
                int val = cmd.ExecuteNonQuery();
                return val;
            }
            catch (Exception ex)
            {
                throw new DatabaseUpdateException("Unable to update object of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Update the specified object in the database
        /// </summary>
        /// <param name="obj">Instance of the object to be updated</param>
        /// <returns>Count of the records affected (updated)</returns>
        public int Update(DataObject obj, FbConnection objFbConnection, FbTransaction txn)
        {
            // Runs on a caller-supplied connection and transaction. The caller commits and closes
            // them.
            CheckIfInitialized();
            ValidateObjectInput(obj);
            FbCommand cmd = null;
            try
            {
                string sql = QueryBuilder.BuildUpdateQuery(obj);
                cmd = new FbCommand(sql, objFbConnection, txn);
                int val = cmd.ExecuteNonQuery();
                return val;
            }
            catch (Exception ex)
            {
                throw new DatabaseUpdateException("Unable to update object of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Update the specified object in the database
        /// </summary>
        /// <param name="obj">Instance of the object to be updated</param>
        /// <returns>Count of the records affected (updated)</returns>
        public int Update(DataObject obj)
        {
            // Opens its own connection and transaction and commits before returning the
            // updated-row count; on failure it rolls back and throws DatabaseUpdateException.
            CheckIfInitialized();
            ValidateObjectInput(obj);
            FbConnection oConnection = null;
            FbCommand cmd = null;
            FbTransaction txn = null;
            try
            {
                string sql = QueryBuilder.BuildUpdateQuery(obj);
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });    
                cmd = new FbCommand(sql, oConnection, txn);
                int val = cmd.ExecuteNonQuery();
                txn.Commit();
                return val;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseUpdateException("Unable to update object of type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }
                if (cmd != null)
                    cmd.Dispose();
                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
            }
        }

        /// <summary>
        /// Updates a collection of objects in the database
        /// </summary>
        /// <param name="objs">DataObjects to be updated in the database</param>
        public void Update(DataObject[] objs)
        {
            // Updates each object in its own transaction, so updates before a failing one stay
            // committed and later ones do not run.
            foreach (DataObject o in objs)
                this.Update(o);
        }

        /// <summary>
        /// Delete the specifed object in the database
        /// </summary>
        /// <param name="obj">Instance of the object to be deleted</param>
        /// <returns>Count of the records affected (deleted)</returns>
        public int Delete(DataObject obj, FbTransaction txn)
        {
            // Runs on the shared connection field with a transaction from BeginTransaction.
            // Neither CheckIfInitialized nor ValidateObjectInput is called here.
            FbCommand cmd = null;
            try
            {
                string sql = QueryBuilder.BuildDeleteQuery(obj);
                cmd = new FbCommand(sql, connection, txn);
                int val = cmd.ExecuteNonQuery();
                return val;
            }
            catch (Exception ex)
            {
                throw new DatabaseDeleteException("Unable to delete the specified object of the type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Delete the specifed object in the database
        /// </summary>
        /// <param name="obj">Instance of the object to be deleted</param>
        /// <returns>Count of the records affected (deleted)</returns>
        public int Delete(DataObject obj, FbConnection objFbConnection, FbTransaction txn)
        {
            // Runs on a caller-supplied connection and transaction, leaving commit and release to
            // the caller.
            FbCommand cmd = null;
            try
            {
                string sql = QueryBuilder.BuildDeleteQuery(obj);
                cmd = new FbCommand(sql, objFbConnection, txn);
                int val = cmd.ExecuteNonQuery();
                return val;
            }
            catch (Exception ex)
            {
                throw new DatabaseDeleteException("Unable to delete the specified object of the type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Delete the specifed object in the database
        /// </summary>
        /// <param name="obj">Instance of the object to be deleted</param>
        /// <returns>Count of the records affected (deleted)</returns>
        public int Delete(DataObject obj)
        {
            // Opens its own connection and transaction and commits before returning the
            // deleted-row count. Neither CheckIfInitialized nor ValidateObjectInput is called.
            FbCommand cmd = null;
            FbConnection oConnection = null;
            FbTransaction txn = null;

            try
            {
                string sql = QueryBuilder.BuildDeleteQuery(obj);
                oConnection = new FbConnection(this._ConnectionString);
                oConnection.Open();
                txn = oConnection.BeginTransaction(new FbTransactionOptions() { TransactionBehavior = FbTransactionBehavior.Concurrency | FbTransactionBehavior.Wait });
                cmd = new FbCommand(sql, oConnection, txn);
                int val = cmd.ExecuteNonQuery();
                txn.Commit();
                return val;
            }
            catch (Exception ex)
            {
                if (txn != null)
                    txn.Rollback();
                throw new DatabaseDeleteException("Unable to delete the specified object of the type " + obj.GetType().ToString(), ex);
            }
            finally
            {
                if (txn != null)
                {
                    txn.Dispose();
                    txn = null;
                }
                if (oConnection != null)
                {
                    oConnection.Close();
                    oConnection.Dispose();
                    oConnection = null;
                }
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Deletes a collection of objects in the database
        /// </summary>
        /// <param name="objs">DataObjects to be deleted in the database</param>
        public void Delete(DataObject[] objs)
        {
            // Deletes each object in its own transaction, so deletes before a failing one stay
            // committed.
            foreach (DataObject o in objs)
                this.Delete(o);
        }

        /// <summary>
        /// Only an FbException reaches the caller, wrapped in DatabaseCreateException. Every other
        /// exception is published and then swallowed, so the call returns normally. Success or
        /// failure, the caller's ArrayList is emptied in the finally block.
        /// </summary>
        public void BulkInsertDataObjects(ArrayList arrDataObjects)
        {
            FbConnection  cnn = null;
            FbBatchExecution fbb = null;
            try
            {
                cnn = new FbConnection(this._ConnectionString);

                fbb = new FbBatchExecution(cnn);
                string sSql;  
                int nRowCount = arrDataObjects.Count;
                for (int i = 0; i < arrDataObjects.Count; i++)
                {
                    sSql = QueryBuilder.BuildInsertQuery((DataObject)arrDataObjects[i]);
                    fbb.AppendSqlStatements(ToScript(sSql));
                    // A batch runs when it reaches 500 statements, or when it holds every row
                    // still left. For example, with 1200 objects: the first run is at 500 (700
                    // left), the second at 500 (200 left), and the last at 200. This lines up when
                    // each built query parses to one statement.
                    if (fbb.Statements.Count == 500 || fbb.Statements.Count == nRowCount)
                    {
                        try
                        {
                            fbb.Execute();
                        }
                        catch (FbException ex)
                        {
                            // The rethrown FbException is caught by the outer FbException handler
                            // below, which publishes and wraps it.
                            throw ex;
                        }
                        // Limit our checking to 500 rows at a time.
                        fbb.Statements.Clear();
                        // After each run, nRowCount holds the number of rows not yet sent. It can
                        // go negative after the last batch, which no longer matters.
                        nRowCount -= 500;
                    }
                }
                nRowCount = 0;
                sSql = string.Empty;
            }
            catch (FbException ex)
            {
                // Published first, so the error is recorded even if the caller ignores the wrapped
                // exception.
                ExceptionPublisher.Publish(ex);
                throw new DatabaseCreateException("Unable to create the objects", ex);
            }
            catch (DatabaseOpenException ex)
            {
                // These handlers and the general one below publish the error only; the caller gets
                // no exception.
                ExceptionPublisher.Publish(ex);
            }
            catch (DatabaseNotInitializedException ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            finally
            {
                cnn.Close();
                fbb = null;
                // Clears the caller's own list, so it is empty after the call whatever the
                // outcome.
                arrDataObjects.Clear();
                arrDataObjects = null;
            }
        }

        /// <summary>
        /// Same 500-statement batching and error handling as BulkInsertDataObjects, building an
        /// update statement per object. The caller's array is left unchanged; only the local
        /// reference is dropped.
        /// </summary>
        public void BulkUpdateDataObjects(DataObject[] arrDataObjects)
        {
            FbConnection cnn = null;
            FbBatchExecution fbb = null;

            try
            {
                cnn = new FbConnection(this._ConnectionString);

                fbb = new FbBatchExecution(cnn);
                string sSql;
                int nRowCount = arrDataObjects.Length;
                for (int i = 0; i < arrDataObjects.Length; i++)
                {
                    sSql = QueryBuilder.BuildUpdateQuery(arrDataObjects[i]);
                    fbb.AppendSqlStatements(ToScript(sSql));
                    // With 700 objects, for example, the first batch runs at 500 (200 left) and
                    // the second at 200.
                    if (fbb.Statements.Count == 500 || fbb.Statements.Count == nRowCount)
                    {
                        try
                        {
                            fbb.Execute();
                        }
                        catch (FbException ex)
                        {
                            throw ex;
                        }
                        // Limit our checking to 500 rows at a time.
                        fbb.Statements.Clear();
                        nRowCount -= 500;
                    }
                }
                nRowCount = 0;
                sSql = string.Empty;
            }
            catch (FbException ex)
            {
                ExceptionPublisher.Publish(ex);
                throw new DatabaseUpdateException("Unable to update the objects", ex);
            }
            catch (DatabaseOpenException ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            catch (DatabaseNotInitializedException ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            finally
            {
                cnn.Close();
                fbb = null;
                arrDataObjects = null;
                arrDataObjects = null;
            }
        }

        /// <summary>
        /// Same batching and error handling as the array overload. This one empties the caller's
        /// ArrayList when it finishes.
        /// </summary>
        public void BulkUpdateDataObjects(ArrayList arrDataObjects)
        {
            FbConnection cnn = null;
            FbBatchExecution fbb = null;

            try
            {
                cnn = new FbConnection(this._ConnectionString);

                fbb = new FbBatchExecution(cnn);
                string sSql;
                int nRowCount = arrDataObjects.Count;
                for (int i = 0; i < arrDataObjects.Count; i++)
                {
                    sSql = QueryBuilder.BuildUpdateQuery((DataObject)arrDataObjects[i]);
                    fbb.AppendSqlStatements(ToScript(sSql));
                    if (fbb.Statements.Count == 500 || fbb.Statements.Count == nRowCount)
                    {
                        try
                        {
                            fbb.Execute();
                        }
                        catch (FbException ex)
                        {
                            throw ex;
                        }
                        // Limit our checking to 500 rows at a time.
                        fbb.Statements.Clear();
                        nRowCount -= 500;
                    }
                }
                nRowCount = 0;
                sSql = string.Empty;
            }
            catch (FbException ex)
            {
                ExceptionPublisher.Publish(ex);
                throw new DatabaseUpdateException("Unable to update the objects", ex);
            }
            catch (DatabaseOpenException ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            catch (DatabaseNotInitializedException ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            finally
            {
                cnn.Close();
                fbb = null;
                arrDataObjects.Clear();
                arrDataObjects = null;
            }
        }

        /// <summary>
        /// Deletes through the same 500-statement batches. FbException becomes
        /// DatabaseDeleteException, every other exception is only published, and the caller's list
        /// is emptied at the end.
        /// </summary>
        public void BulkDeleteDataObjects(ArrayList arrDataObjects)
        {
            FbConnection cnn = null;
            FbBatchExecution fbb = null;

            try
            {
                cnn = new FbConnection(this._ConnectionString);

                fbb = new FbBatchExecution(cnn);
                string sSql;
                int nRowCount = arrDataObjects.Count;
                for (int i = 0; i < arrDataObjects.Count; i++)
                {
                    sSql = QueryBuilder.BuildDeleteQuery((DataObject)arrDataObjects[i]);
                    fbb.AppendSqlStatements(ToScript(sSql));
                    if (fbb.Statements.Count == 500 || fbb.Statements.Count == nRowCount)
                    {
                        try
                        {
                            fbb.Execute();
                        }
                        catch (FbException ex)
                        {
                            throw ex;
                        }
                        // Limit our checking to 500 rows at a time.
                        fbb.Statements.Clear();
                        nRowCount -= 500;
                    }
                }
                nRowCount = 0;
                sSql = string.Empty;
            }
            catch (FbException ex)
            {
                ExceptionPublisher.Publish(ex);
                throw new DatabaseDeleteException("Unable to delete the objects", ex);
            }
            catch (DatabaseOpenException ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            catch (DatabaseNotInitializedException ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            catch (Exception ex)
            {
                ExceptionPublisher.Publish(ex);
            }
            finally
            {
                cnn.Close();
                fbb = null;
                arrDataObjects.Clear();
                arrDataObjects = null;
            }
        }

		/// <summary>
		/// Parses one SQL statement into a script, the form FbBatchExecution takes its statements in.
		/// </summary>
		private static FbScript ToScript(string sSql)
		{
			// The parsed script is what AppendSqlStatements receives, both for the whole schema
			// and for each single generated statement.
			FbScript objScript = new FbScript(sSql);
			objScript.Parse();
			return objScript;
		}

        /// <summary>
        /// Builds an array of SQL command parameters based on the NameObjectPair passed
        /// </summary>
        /// <param name="hashtable">Name-value pair to be used for building the parameters</param>
        /// <returns>Array of method parameters</returns>
        private static FbParameter[] BuildParams_Insert(NameObjectPair hashtable)
        {
            // An empty pair returns null instead of an empty array.
            if (hashtable.Count == 0)
                return null;
            FbParameter[] arrParams = new FbParameter[hashtable.Count];
            int i = 0;
            foreach (string key in hashtable.Keys)
            {
                if (hashtable[key] != null)
                {
                    string x = hashtable[key].ToString();
                    // Values are compared as strings in the current culture. A DateTime left at
                    // its default value, or any value whose text matches it, is sent as DBNull.
                    // Each key k becomes a parameter named "@k", and a null value is passed
                    // through as null.
                    if (x == DateTime.MinValue.ToString())
                    {
                        arrParams[i++] = new FbParameter("@" + key, DBNull.Value);
                    }
                    else
                    {
                        arrParams[i++] = new FbParameter("@" + key, hashtable[key]);
                    }
                }
                else
                {
                    arrParams[i++] = new FbParameter("@" + key, hashtable[key]);
                }
            }
            return arrParams;
        }

        /// <summary>
        /// Converts a DataRow object to a NameObjectPair object
        /// </summary>
        /// <param name="dr">DataRow object to be converted to NameObjectPair</param>
        /// <returns>NameObjectPair created using the DataRow input parameter</returns>
        private static NameObjectPair ConvertToNOP(DataRow dr)
        {
            // Caption equals ColumnName unless it was set differently, so keys normally match the
            // query's column names.
            NameObjectPair hash = new NameObjectPair();
            foreach (DataColumn col in dr.Table.Columns)
            {
                hash.Add(col.Caption, dr.ItemArray.GetValue(col.Ordinal));
            }
            return hash;
        }

        /// <summary>
        /// Checks whether the DBManager instance is initialized (i.e. the connection string has been set)
        /// </summary>
        private void CheckIfInitialized()
        {
            // False only when Init threw before setting the flag on an instance that
            // CreateInstance had already stored.
            if (this.bInitialized == false)
                throw new DatabaseNotInitializedException("Must call init before calling other methods");
        }

        private static void MendNOP(out NameObjectPair nop)
        {
            // Only assigns null to the caller's variable through the out parameter; nothing else
            // is read or changed.
            nop = null;
        }
    }
}
