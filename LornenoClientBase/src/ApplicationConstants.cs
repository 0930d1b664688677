/*
 * Holds compile-time constants: identifier strings for the application and the service, type and
 * group identifiers for two alerts, and one service command number. The four alert identifiers
 * keep their braces, while the application and service identifiers have none.
 */
namespace Lorneno.Client.Base
{
    public class ApplicationConstants
    {
        public const string APP_ID = "FD078B94-EFD3-4b78-8E92-BF67ECC7D90A";
        public const string SERVICE_ID = "C490284A-59A0-4b14-BB0B-9A90E3978C68";

        public const string UPSELL_ALERTTYPEID = "{DA9BC0E3-1AC4-4acb-9357-16BAB6958214}";
        public const string UPSELL_ALERTGROUPID = "{0DCF153A-C622-4270-B4D2-D00E81DE3068}";
        public const string NO_BACKUP_ALERTTYPEID = "{9B0BCC6E-94AF-4c25-AE95-4B6A33A6ECE3}";
        public const string NO_BACKUP_ALERTGROUPID = "{EDF3A813-EEFC-445d-A4D3-F7907D068521}";

        public const int SVC_CMD_EXIT = 200; 
    }
}
