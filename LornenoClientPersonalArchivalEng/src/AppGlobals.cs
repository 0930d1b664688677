/*
 * Works out which Windows family the process runs on from the platform ID and, for NT, the major
 * version number. The private constructor leaves only the static GetOsVersion call usable.
 */
using System;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
 
    public class AppGlobals
    {
        #region Constructor

        private AppGlobals()
        {
        }

        #endregion
        
        #region Methods 

        #region Static 

        public static OsVersion GetOsVersion()
        {
            
            System.PlatformID platformID = System.Environment.OSVersion.Platform;
            System.Version version = System.Environment.OSVersion.Version;
            
            if (platformID == System.PlatformID.Win32Windows)
            {
                return OsVersion.Win9x;
            }
            else if (platformID == System.PlatformID.Win32NT)
            {
                // Any NT major version above 5 counts as Vista, so 6 gives WinVista and 5 gives
                // WinXp; NT 4, major 4, also lands in WinXp.
                if (version.Major > 5)
                {
                    return OsVersion.WinVista; 
                }
                else 
                {
                    return OsVersion.WinXp;
                }
            }
            // Any other platform, such as Unix or Win32s, ends here.
            return OsVersion.Unknown;
        }

        #endregion Static

        #endregion

    }
}
