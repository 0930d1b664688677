/*
 * Builds SELECT, UPDATE, INSERT and DELETE statements as plain SQL strings from a DataObject,
 * writing each value straight into the text. Each public builder first validates the object and
 * resolves the table name from EntityMapAttribute or the class name. It then fills a template by
 * replacing its #...# markers, and either appends one WHERE condition per named property or
 * matches the row by the primary key found through PrimaryKeyAttribute. Values pass through
 * GetValueString, which quotes strings, enums and booleans, doubles single quotes, casts DateTime
 * to TIMESTAMP and writes bytes as a hex literal. LevelCase wraps both sides of a string
 * comparison in Upper() when matching ignores case, and all members are static, so nothing is kept
 * between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Reflection;
using System.Data.Common;
using Lorneno.Common;
using FirebirdSql.Data.FirebirdClient;

namespace Lorneno.Client.BusinessObjects
{
    /// <summary>
    /// QueryBuilder Class
    /// This class has methods that build queries based on DataObjects. 
    /// It has member functions to generate SELECT, INSERT, UPDATE queries based on the DataObjects passed.
    /// </summary>
    public class QueryBuilder
    {
        #region query constants
        #region Select Queries
        /// <summary>
        /// Templates whose #...# markers are swapped out with StringBuilder.Replace, which replaces
        /// every occurrence; the primary-key value always sits inside single quotes, so a numeric
        /// key 7 is written as '7'.
        /// </summary>
        const string SELECT_ALL_PK_QUERY = "Select * from #TABLENAME# where #PK# = '#PK_VAL#'";
        /// <summary>
        /// Templates ending in "where " get their conditions appended after the table name is
        /// filled in, so the appended text must begin with a condition, not with "and".
        /// </summary>
        const string SELECT_QUERY = "Select * from #TABLENAME# where ";
        #endregion

        #region Update Queries
        /// <summary>
        /// #VALUES# receives a SET list of the form col=value,col=value with no spaces.
        /// </summary>
        const string UPDATE_QUERY = "Update #TABLENAME# set #VALUES# where #PK# = '#PK_VAL#'";
        const string UPDATE_ALL_QUERY = "Update #TABLENAME# set #VALUES# where ";
        #endregion

        #region Insert Queries
        /// <summary>
        /// #COLUMNS# and #VALUES# each receive a parenthesised, comma-separated list, both built in
        /// the same order so names and values line up.
        /// </summary>
        const string INSERT_QUERY = "INSERT INTO #TABLENAME# #COLUMNS# VALUES #VALUES#";
        #endregion

        #region Delete Queries
        const string DELETE_QUERY = "Delete from #TABLENAME# where #PK# = '#PK_VAL#'";
        const string DELETE_ALL_QUERY = "Delete from #TABLENAME# where ";
        #endregion

        #region Global Constants
        const string WHERE_CLAUSE = " where ";

        /// <summary>
        /// Markers searched for in the templates above; a change here must match the template text
        /// exactly or the Replace calls find nothing.
        /// </summary>
        const string TABLENAME = "#TABLENAME#";
        const string PK = "#PK#";
        const string PK_VAL = "#PK_VAL#";
        const string VALUES = "#VALUES#";
        const string COLUMNS = "#COLUMNS#";
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Every builder is static, so an instance carries no data and the constructor has no work.
        /// </summary>
        public QueryBuilder()
        {
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Wraps text in single quotes without escaping it; callers double any inner quotes first,
        /// as GetValueString does.
        /// </summary>
        private static string ToAppos(string str)
        {
            return "'" + str + "'";
        }

        /// <summary>
        /// For case-insensitive matching both the column and the literal go through this, giving
        /// Upper(col) = Upper('value'); with caseSensitive true the text comes back unchanged.
        /// </summary>
        private static string LevelCase(string str, bool caseSensitive)
        {
            if (!caseSensitive)
            {
                return "Upper(" + str + ")";
            }

            return str;
        }
        #endregion

        #region BuildReadQueries public functions
        /// <summary>
        /// Builds the Read Range Query based on the DataObject passed. This creates the query with all
        /// the attributes with default values of the class.
        /// </summary>
        /// <param name="obj">DataObject</param>
        /// <returns>string - query</returns>
        public static string BuildReadRangeQuery(DataObject obj)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            obj.GetData();
            // select * --> refered to retrieve all values
            StringBuilder SQLQuery = new StringBuilder(SELECT_QUERY);
            SQLQuery.Replace(TABLENAME, TableName);

            // add criteria 1=1, returns true ever time
            SQLQuery.Append(@"1=1");
            // Result is "Select * from T where 1=1", which selects every row; the fixed condition
            // keeps the template's trailing "where " valid.
            return SQLQuery.ToString();
        }

        /// <summary>
        /// Builds the Read Range Query based on the passed parameters with equals query.
        /// </summary>
        /// <param name="obj">DataObject</param>
        /// <param name="param">String that represents the property name</param>
        /// <param name="queryType">QueryType</param>
        /// <returns>string - query</returns>
        public static string BuildReadRangeQuery(DataObject obj, string param, QueryType queryType, bool caseSensitive)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            obj.GetData();
            // select * --> refered to retrieve all values
            StringBuilder SQLQuery = new StringBuilder(SELECT_QUERY);
            SQLQuery.Replace(TABLENAME, TableName);

            // The name in param is used both to read the value from obj and as the column name in
            // the SQL, with no mapping between the two.
            object conditionvalue = obj.GetValue(param);
            // A null value becomes DBNull, so it falls into the non-string branch and yields
            // "param is null".
            if (conditionvalue == null)
                conditionvalue = DBNull.Value;
            // Only string values use queryType; for a string with any QueryType other than these
            // four, nothing is appended after "where ".
            if (conditionvalue is string)
            {
                if (queryType == QueryType.Equals)
                    SQLQuery.Append(LevelCase(param, caseSensitive) + " = " + LevelCase(GetValueString(conditionvalue), caseSensitive));
                if (queryType == QueryType.StartsWith)
                    SQLQuery.Append(LevelCase(param, caseSensitive) + " like " + LevelCase(GetValueString(conditionvalue + @"%"), caseSensitive));
                if (queryType == QueryType.EndsWith)
                    SQLQuery.Append(LevelCase(param, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + conditionvalue), caseSensitive));
                if (queryType == QueryType.Contains)
                    SQLQuery.Append(LevelCase(param, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + conditionvalue + @"%"), caseSensitive));
            }
            else
            {
                 // Non-string values ignore queryType and caseSensitive: null gives "Qty is null",
                 // and 42 gives "Qty=42" with no spaces.
                 SQLQuery.Append(param + (conditionvalue is DBNull ? " is null" : "=" + GetValueString(conditionvalue)));
            }
            return SQLQuery.ToString();
        }

        /// <summary>
        /// Builds the same per-property conditions as the single-name overload, one for each entry
        /// of parameters, joined with " and ".
        /// </summary>
        public static string BuildReadRangeQuery(DataObject obj, string[] parameters, QueryType queryType, bool caseSensitive)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            obj.GetData();
            // select * --> refered to retrieve all values
            StringBuilder SQLQuery = new StringBuilder(SELECT_QUERY);
            SQLQuery.Replace(TABLENAME, TableName);            
            
            // add criteria
            int i = 0;
            object paramvalue;
            // With an empty array the result ends in "where " and has no condition.
            foreach (string property in parameters)
            {                
                paramvalue = obj.GetValue(property);
                if (paramvalue == null)
                    paramvalue = DBNull.Value;
                if (paramvalue is string)
                {
                    if (queryType == QueryType.Equals)
                        SQLQuery.Append(LevelCase(property, caseSensitive) + " = " + LevelCase(GetValueString(paramvalue), caseSensitive));
                    if (queryType == QueryType.StartsWith)
                        SQLQuery.Append(LevelCase(property, caseSensitive) + " like " + LevelCase(GetValueString(paramvalue + @"%"), caseSensitive));
                    if (queryType == QueryType.EndsWith)
                        SQLQuery.Append(LevelCase(property, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + paramvalue), caseSensitive));
                    if (queryType == QueryType.Contains)
                        SQLQuery.Append(LevelCase(property, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + paramvalue + @"%"), caseSensitive));
                }
                else
                {
                    SQLQuery.Append(property + (paramvalue is DBNull ? " is null" : "=" + GetValueString(paramvalue)));
                }
                // if its not the last condition, add ' and '
                if (i < parameters.Length - 1)
                {
                    // i only grows when a separator is written, so n names get exactly n-1
                    // separators; three names give two " and ".
                    SQLQuery.Append(" and ");
                    i += 1;
                }
            }

            return SQLQuery.ToString();            
        }

        /// <summary>
        /// Selects the single row whose primary-key column equals the object's key value.
        /// </summary>
        public static string BuildReadQuery(DataObject obj)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            obj.GetData();

            StringBuilder SQLQuery = new StringBuilder(SELECT_ALL_PK_QUERY);
            SQLQuery.Replace(TABLENAME, TableName);

            // GetPrimaryKey returns the mapped column of the [PrimaryKey] property, its property
            // name, or the table name plus "ID".
            string PrimaryKey = GetPrimaryKey(obj);

            SQLQuery.Replace(PK, PrimaryKey);
            // Single quotes in the key text are doubled because the template already wraps it in
            // quotes, so a'b becomes 'a''b'; the key value must not be null, since ToString is
            // called on it.
            SQLQuery.Replace(PK_VAL, GetPrimaryKeyValue(obj, PrimaryKey).ToString().Replace("'", "''"));

            return SQLQuery.ToString();
        }

        /// <summary>
        /// GetPrimaryKey may return a mapped column name, which GetMappedProperty turns back into
        /// the property whose value is read; when no property maps to that name, the name itself is
        /// used for the lookup, as with a fallback like OrdersID.
        /// </summary>
        private static object GetPrimaryKeyValue(DataObject obj, string PrimaryKey)
        {
            PropertyInfo PrimaryKeyProperty = obj.GetMappedProperty(PrimaryKey);
            if (PrimaryKeyProperty == null)
            {
                return obj.GetValue(PrimaryKey);
            }

            return obj.GetValue(PrimaryKeyProperty.Name);
        }
        #endregion

        #region BuildUpdateQuery Public Functions
        /// <summary>
        /// Updates every row matching NOP. The SET list takes the current values of the named
        /// properties from obj, while the WHERE conditions take both names and values from NOP
        /// rather than from obj.
        /// </summary>
        public static string BuildUpdateQuery(DataObject obj, string[] Parameters, NameObjectPair NOP, QueryType queryType, bool caseSensitive)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            obj.GetMappedData();
            StringBuilder SQLQuery = new StringBuilder(UPDATE_ALL_QUERY);
            SQLQuery.Replace(TABLENAME, TableName);

            StringBuilder SetValues = new StringBuilder();
            int i = 0;
            foreach (string property in Parameters)
            {
                // i is raised before the comma check, so the comma is skipped on the last name
                // only.
                i++;
                object value = obj.GetValue(property);
                // Column names in both SET and WHERE go through GetMappedName here, unlike the
                // read and delete builders, which write names as given.
                string columnName = obj.GetMappedName(property);

                SetValues.Append(columnName);
                SetValues.Append('=');
                // A null becomes NULL in the SET list, whereas a null condition in WHERE becomes
                // "is null".
                if (value != null)
                {
                    SetValues.Append(GetValueString(value));
                }
                else
                {
                    SetValues.Append("NULL");
                }
                if (i != Parameters.Length)
                {
                    SetValues.Append(',');
                }
            }
            SQLQuery.Replace(VALUES, SetValues.ToString());            

            // add criteria
            int j = 0;
            // Each key of NOP is a property name whose paired value is the condition; an empty NOP
            // leaves the statement ending in "where ".
            foreach (string property in NOP)
            {
                string columnName = obj.GetMappedName(property);
                object condvalue = NOP[property];
                if (condvalue == null)
                    condvalue = DBNull.Value;
                if (condvalue is string)
                {
                    if (queryType == QueryType.Equals)
                        SQLQuery.Append(LevelCase(columnName, caseSensitive) + " = " + LevelCase(GetValueString(condvalue), caseSensitive));
                    if (queryType == QueryType.StartsWith)
                        SQLQuery.Append(LevelCase(columnName, caseSensitive) + " like " + LevelCase(GetValueString(condvalue + @"%"), caseSensitive));
                    if (queryType == QueryType.EndsWith)
                        SQLQuery.Append(LevelCase(columnName, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + condvalue), caseSensitive));
                    if (queryType == QueryType.Contains)
                        SQLQuery.Append(LevelCase(columnName, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + condvalue + @"%"), caseSensitive));

                }
                else
                {
                    SQLQuery.Append(columnName + (condvalue is DBNull ? " is null" : "=" + GetValueString(condvalue)));                    
                }
                // j advances only with a separator, giving NOP.Count - 1 joins of " and ".
                if (j < NOP.Count - 1)
                {
                    SQLQuery.Append(" and ");
                    j += 1;
                }
            }

            return SQLQuery.ToString();
        }

        /// <summary>
        /// Writes every pair from GetMappedData into the SET list and limits the update to the row
        /// carrying the object's primary key.
        /// </summary>
        public static string BuildUpdateQuery(DataObject obj)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            NameObjectPair nop = obj.GetMappedData();

            StringBuilder SQLQuery = new StringBuilder(UPDATE_QUERY);

            SQLQuery.Replace(TABLENAME, TableName);

            StringBuilder SetValues = new StringBuilder();
            for (int i = 0; i < nop.Count; i++)
            {
                // Keys of the pair collection are already column names, so they are written
                // unchanged and then used to look up their own values.
                string columnName = nop.Keys[i].ToString();
                object value = nop[columnName];

                SetValues.Append(columnName);
                SetValues.Append('=');
                if (value != null)
                {
                    SetValues.Append(GetValueString(value));
                }
                else
                {
                    SetValues.Append("NULL");
                }
                if (i != nop.Count - 1)
                {
                    SetValues.Append(',');
                }
            }

            SQLQuery.Replace(VALUES, SetValues.ToString());


            string PrimaryKey = GetPrimaryKey(obj);

            SQLQuery.Replace(PK, PrimaryKey);
            SQLQuery.Replace(PK_VAL, GetPrimaryKeyValue(obj, PrimaryKey).ToString().Replace("'", "''"));

            return SQLQuery.ToString();
        }

        /// <summary>
        /// Turns a value into an SQL literal by its runtime type; types not matched below fall
        /// through to invariant-culture conversion, so 3.5 is written 3.5 and never 3,5.
        /// </summary>
        private static string GetValueString(object obj)
        {
            if (obj is string)
            {
                string str = obj.ToString();
                str = str.Replace("'", "''");
                return ToAppos(str);
            }
            else if (obj is DateTime)
            {
                DateTime dt = (DateTime)obj;
                // The format ends in a literal .000, so milliseconds are always dropped:
                // 14:07:09.250 is written as 14:07:09.000 inside CAST(... AS TIMESTAMP).
                return "CAST ('" + dt.ToString("dd.MM.yyyy") + " " + dt.ToString("HH:mm:ss.000") + "' AS TIMESTAMP)";
            }
            else if (obj is Enum)
            {
                // Enums are written by member name, quoted, so a member Active becomes 'Active'.
                return ToAppos(obj.ToString().Replace("'", "''"));
            }
            else if (obj is byte[])
            {
                 // A binary string literal keeps every byte as it is.
                 return "X'" + BitConverter.ToString((byte[])obj).Replace("-", string.Empty) + "'";
            }
            else if (obj is TimeZone)
            {
                // A TimeZone is serialised with BinaryFormatter using simple assembly names, then
                // passed through the byte[] branch, so it is stored as a hex literal.
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter Formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                Formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                Formatter.Serialize(ms, obj);

                Formatter = null;

                byte[] bytearray = new byte[ms.Length];
                // The stream is rewound before reading because Serialize leaves its position at
                // the end.
                ms.Position = 0;
                ms.Read(bytearray, 0, System.Convert.ToInt32(ms.Length));
                ms.Flush();
                ms.Close();

                return GetValueString(bytearray);
            }
            else if (obj.GetType().Equals(typeof(bool)))
            {
                // Booleans become 'True' or 'False', the text Boolean.ToString gives.
                return ToAppos(obj.ToString().Replace("'", "''"));
            }

            return System.Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion

        #region BuildDeleteQuery Public Functions
        /// <summary>
        /// Deletes rows where every named property equals the object's value; strings always use
        /// equality here, with Upper() on both sides when caseSensitive is false.
        /// </summary>
        public static string BuildDeleteQuery(DataObject obj, string[] parameters, bool caseSensitive)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            obj.GetData();
            StringBuilder SQLQuery = new StringBuilder(DELETE_ALL_QUERY);
            SQLQuery.Replace(TABLENAME, TableName);

            // add criteria
            int i = 0;
            object value;
            foreach (string param in parameters)
            {                
                value = obj.GetValue(param);
                if (value == null)
                    value = DBNull.Value;
                if (value is string)
                {
                    SQLQuery.Append(LevelCase(param, caseSensitive) + " = " + LevelCase(GetValueString(value), caseSensitive));
                }
                else
                {
                    SQLQuery.Append(param + (value is DBNull ? " is null" : "=" + GetValueString(value)));                    
                }
               
                // if its not the last condition, add ' and '
                if (i < parameters.Length - 1)
                {
                    SQLQuery.Append(" and ");
                    i += 1;
                }
            }

            return SQLQuery.ToString();
        }

        /// <summary>
        /// Like the previous overload, but string values may also match with like through
        /// StartsWith, EndsWith or Contains.
        /// </summary>
        public static string BuildDeleteQuery(DataObject obj, string[] parameters, QueryType queryType, bool caseSensitive)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            obj.GetData();
            StringBuilder SQLQuery = new StringBuilder(DELETE_ALL_QUERY);
            SQLQuery.Replace(TABLENAME, TableName);

            // add criteria
            int i = 0;
            object value;
            foreach (string param in parameters)
            {
                value = obj.GetValue(param);
                if (value == null)
                    value = DBNull.Value;
                if (value is string)
                {
                    if (queryType == QueryType.Equals)
                        SQLQuery.Append(LevelCase(param, caseSensitive) + " = " + LevelCase(GetValueString(value), caseSensitive));
                    if (queryType == QueryType.StartsWith)
                        SQLQuery.Append(LevelCase(param, caseSensitive) + " like " + LevelCase(GetValueString(value + @"%"), caseSensitive));
                    if (queryType == QueryType.EndsWith)
                        SQLQuery.Append(LevelCase(param, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + value), caseSensitive));
                    if (queryType == QueryType.Contains)
                        SQLQuery.Append(LevelCase(param, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + value + @"%"), caseSensitive));
                }
                else
                {
                    SQLQuery.Append(param + (value is DBNull ? " is null" : "=" + GetValueString(value)));
                }
                // if its not the last condition, add ' and '
                if (i < parameters.Length - 1)
                {
                    SQLQuery.Append(" and ");
                    i += 1;
                }
            }

            return SQLQuery.ToString();
        }

        /// <summary>
        /// Adds the choice of joining the conditions with " or " instead of " and ".
        /// </summary>
        public static string BuildDeleteQuery(DataObject obj, string[] parameters, QueryType queryType, ConditionType oConditionType, bool caseSensitive)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            obj.GetData();
            StringBuilder SQLQuery = new StringBuilder(DELETE_ALL_QUERY);
            SQLQuery.Replace(TABLENAME, TableName);

            // add criteria
            int i = 0;
            object value;
            foreach (string param in parameters)
            {
                value = obj.GetValue(param);

                if (value == null)
                    value = DBNull.Value;
                if (value is string)
                {
                    if (queryType == QueryType.Equals)
                        SQLQuery.Append(LevelCase(param, caseSensitive) + " = " + LevelCase(GetValueString(value), caseSensitive));
                    if (queryType == QueryType.StartsWith)
                        SQLQuery.Append(LevelCase(param, caseSensitive) + " like " + LevelCase(GetValueString(value + @"%"), caseSensitive));
                    if (queryType == QueryType.EndsWith)
                        SQLQuery.Append(LevelCase(param, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + value), caseSensitive));
                    if (queryType == QueryType.Contains)
                        SQLQuery.Append(LevelCase(param, caseSensitive) + " like " + LevelCase(GetValueString(@"%" + value + @"%"), caseSensitive));
                }
                else
                {
                    SQLQuery.Append(param + (value is DBNull ? " is null" : "=" + GetValueString(value)));
                }

                // if its not the last condition, add ' and '
                if (i < parameters.Length - 1)
                {
                    // A ConditionType other than And or Or writes no separator at all, though i
                    // still advances.
                    if (oConditionType == ConditionType.And)
                        SQLQuery.Append(" and ");
                    else if(oConditionType == ConditionType.Or)
                        SQLQuery.Append(" or ");
                    i += 1;
                }
            }

            return SQLQuery.ToString();
        }

        /// <summary>
        /// Deletes the single row whose primary key matches the object's, quoting and escaping the
        /// key value as BuildReadQuery does.
        /// </summary>
        public static string BuildDeleteQuery(DataObject obj)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);
            
            obj.GetData();

            StringBuilder SQLQuery = new StringBuilder(DELETE_QUERY);

            SQLQuery.Replace(TABLENAME, TableName);

            string PrimaryKey = GetPrimaryKey(obj);
            SQLQuery.Replace(PK, PrimaryKey);
            SQLQuery.Replace(PK_VAL, GetPrimaryKeyValue(obj, PrimaryKey).ToString().Replace("'", "''"));

            return SQLQuery.ToString();
        }
        #endregion

        #region BuildInsertQuery Public Functions
        /// <summary>
        /// Builds the INSERT from GetMappedData, with one column and one value per pair, in the
        /// pair collection's order.
        /// </summary>
        public static string BuildInsertQuery(DataObject obj)
        {
            ValidateObjectInput(obj);

            string TableName = GetTableName(obj);

            NameObjectPair nop = obj.GetMappedData();

            StringBuilder SQLQuery = new StringBuilder(INSERT_QUERY);

            SQLQuery.Replace(TABLENAME, TableName);

            StringBuilder ColumnNames = new StringBuilder();
            StringBuilder ColumnValues = new StringBuilder();
            for (int i = 0; i < nop.Count; i++)
            {
                string ColumnName = nop.Keys[i].ToString();
                // Column names are double-quoted, which makes them delimited identifiers matched
                // with exact case; the UPDATE SET lists leave names unquoted.
                ColumnNames.Append(Quote(ColumnName));
                object value = nop[ColumnName];
                if(value != null)
                {
                    // Booleans are first turned into True or False text and so take the string
                    // branch; the result is the same 'True' or 'False' that GetValueString gives
                    // directly.
                    if(! value.GetType().Equals(typeof(System.Boolean)))
                    {
                        ColumnValues.Append(GetValueString(value));
                    }
                    else
                    {
                        string str = System.Convert.ToString(value);
                        ColumnValues.Append(GetValueString(str));
                    }

                }
                else
                {
                    ColumnValues.Append("NULL");
                }

                if (i != nop.Count - 1)
                {
                    ColumnValues.Append(',');
                    ColumnNames.Append(',');
                }
            }
            // For example, pairs Name=ab and Qty=null give INSERT INTO T ("Name","Qty") VALUES
            // ('ab',NULL).
            SQLQuery.Replace(COLUMNS, "(" + ColumnNames.ToString() + ")");
            SQLQuery.Replace(VALUES, "(" + ColumnValues.ToString() + ")");

            return SQLQuery.ToString();
        }

        /// <summary>
        /// Wraps the name in double quotes without escaping any double quote inside it.
        /// </summary>
        private static string Quote(string str)
        {
            return '"'.ToString() + str + '"'.ToString();
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Every public builder calls this first; it throws ArgumentException for null or for an
        /// object that is not a DataObject.
        /// </summary>
        private static void ValidateObjectInput(object obj)
        {
            if (obj == null)
            {
                throw new ArgumentException("The object passed is null.");
            }

            if (!IsValidDataObject(obj))
            {
                throw new ArgumentException("The object passed is not of type DataObject. The object must be of type 'DataObject' or of type deriving from 'DataObject'");
            }
        }

        private static bool IsValidDataObject(object obj)
        {
            // is also accepts types deriving from DataObject; since the callers' parameters are
            // already typed DataObject, only null can fail at those call sites.
            if (obj is DataObject)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the name of the table based on the EntityMap Attribute
        /// </summary>
        /// <param name="obj">DataObject</param>
        /// <returns>string</returns>
        private static string GetTableName(DataObject obj)
        {
            // Inherited attributes count too; the first EntityMapAttribute found supplies the
            // name, and without one the bare class name is the table name.
            foreach (object attr in obj.GetType().GetCustomAttributes(typeof(EntityMapAttribute), true))
            {
                if (attr is EntityMapAttribute)
                {
                    return ((EntityMapAttribute)attr).MappedName;
                }
            }

            return obj.GetType().Name;
        }

        private static string GetPrimaryKey(DataObject obj)
        {
            PropertyInfo[] PropertyInfos = obj.GetType().GetProperties();
            // Returns at the first public property that carries PrimaryKeyAttribute, checking each
            // property's attributes for both the key and the mapping marker.
            foreach (PropertyInfo info in PropertyInfos)
            {
                bool found = false;
                bool mapped = false;
                object[] os = info.GetCustomAttributes(true);
                foreach (object o in os)
                {
                    if (o is PrimaryKeyAttribute)
                        found = true;

                    if (o is PropertyMapAttribute)
                        mapped = true;
                }
                if (found)
                {
                    if (mapped)
                    {
                        // With PropertyMapAttribute present the column name comes from
                        // GetMappedName; otherwise the property's own name is the column.
                        return obj.GetMappedName(info);
                    }
                    return info.Name;
                }

            }
            // With no key property the name is the table name plus "ID", so table Orders gives
            // OrdersID.
            return GetTableName(obj) + "ID";
        }

        /// <summary>
        /// Goes the other way: finds the property behind a mapped key name through
        /// obj.GetPrimaryKey and returns its property name, or the table name plus "ID" when none
        /// matches.
        /// </summary>
        private static string GetOriginalPrimaryKey(DataObject obj, string MappedPK)
        {
            PropertyInfo info = obj.GetPrimaryKey(MappedPK);
            if (info == null)
            {
                return GetTableName(obj) + "ID";
            }

            return info.Name;
        }
        #endregion
    }
}
