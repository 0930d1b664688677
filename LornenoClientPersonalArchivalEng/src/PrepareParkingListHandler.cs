/*
 * Callback shapes for preparing a parking list: one receives the files and a Hashtable of job
 * history, and the other reports errors.
 */
using Lorneno.Client.PersonalArchivalEngine.Base; 

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public delegate void PrepareParkingListHandler ( ArchivalFiles objArchivaFiles , System.Collections.Hashtable htArchivalJobHistory );
    
    public delegate void PrepareParkingListErrorHandler(object sender,ErrorEventArg args);
}
