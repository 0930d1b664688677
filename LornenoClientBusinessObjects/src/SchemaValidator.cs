using Lorneno.Common;
using FirebirdSql.Data.FirebirdClient;

namespace Lorneno.Client.BusinessObjects
{
    internal class SchemaValidator
    {
        /// <summary>
        /// The constructor only checks the connection and keeps nothing, so each method must be
        /// given one again.
        /// </summary>
        public SchemaValidator(FbConnection con)
        {
            ValidateConnection(con);

        }

        public bool IsValidSchema(DataObject obj, FbConnection con)
        {
            ValidateConnection(con);

            return true;
        }

        public bool HasTable(DataObject obj, FbConnection con)
        {
            ValidateConnection(con);

            return true;
        }

        private void ValidateConnection(FbConnection con)
        {
            // Null or any state other than exactly Open throws ArgumentException.
            if (con == null || (!(con.State == System.Data.ConnectionState.Open)))
            {
                throw new System.ArgumentException("Invalid connection");
            }
        }
    }
    
}
