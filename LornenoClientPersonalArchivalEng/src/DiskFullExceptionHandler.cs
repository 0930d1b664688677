using System ;

using Lorneno.Client.PersonalArchivalEngine.Base ;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    /// <summary>
    /// Delegate for disk full alert generation
    /// </summary>
    /// <param name="sender">The caller</param>
    /// <param name="sMessage">The message to show</param>
    /// <param name="objArchivalFile">The file being processed</param>
    public delegate bool DiskFullExceptionHandler ( object sender , string sMessage , ArchivalFile objArchivalFile );
}
