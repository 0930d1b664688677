/*
 * Holds the error keys and error codes that the business objects use. There are two groups: string
 * keys whose values equal their own names for watcher and disk errors, and dotted numeric codes
 * from "20.1" to "20.14" for reference pool errors.
 */
namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Error keys and error codes used by the business objects.
	/// </summary>
	public class STRINGS
	{
		public STRINGS()
		{
		}

		public const string ERR_WATCHERINITLIZATION="ERR_WATCHERINITLIZATION";
		public const string ERR_WATCHERADD="ERR_WATCHERADD";
		public const string ERR_WATCHER_DISPOSE = "ERR_WATCHER_DISPOSE";
		public const string ERR_WATCHER_RENAME="ERR_WATCHER_RENAME";
		public const string ERR_DISKFULL = "ERR_DISKFULL";
		/// <summary>
		/// These are const fields, so their values are compiled into every assembly that uses them.
		/// If you change a code here, recompile those assemblies too.
		/// </summary>
		public const string ERR_REF_POOL_FILE_ADD = "20.1";
		public const string ERR_REF_POOL_UPDATE = "20.2";
		public const string ERR_REF_POOL_FILE_DELETE = "20.3";
		public const string ERR_REF_POOL_FILE_NOTFOUND = "20.4";
		public const string ERR_REF_POOL_RANKDETAILS_INVALID = "20.5";
		public const string ERR_REF_POOL_SERIALIZATION = "20.6";
		public const string ERR_REF_POOL_PATH_INVALID = "20.7";
		public const string ERR_REF_POOL_SIZE_INVALID = "20.8";
		public const string ERR_REF_POOL_CREATION = "20.9";
		public const string ERR_REF_POOL_PATH_ACCESSDENIED = "20.10";
		public const string ERR_REF_POOL_ITEM_NOTFOUND = "20.11";
		public const string ERR_REF_POOL_DATABASE_ERROR = "20.12";
		public const string ERR_REF_POOL_DATABASE_INITIALIZE = "20.13";
		public const string ERR_REF_POOL_ITEM_UPDATE = "20.14";		
	}
}
