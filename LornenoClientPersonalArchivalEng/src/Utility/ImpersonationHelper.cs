using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Principal;
using System.Diagnostics;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Utility
{
	/// <summary>
	/// Used to logon a Remote Computer.
	/// </summary>
	public abstract class ImpersonationHelper
	{
		private static int LOGON32_PROVIDER_DEFAULT = 0;
		private static int LOGON32_PROVIDER_WINNT35 = 1;
		private static int LOGON32_PROVIDER_WINNT40 = 2;
		private static int LOGON32_PROVIDER_WINNT50 = 3;

		private const int LOGON32_LOGON_INTERACTIVE = 2;
		//This logon type is intended for users who will be interactively using the computer, such as a user being logged on  
		//by a terminal server, remote shell, or similar process.
		//This logon type has the additional expense of caching logon information for disconnected operations; 
		//therefore, it is inappropriate for some client/server applications,
		//such as a mail server.
		private const int LOGON32_LOGON_NETWORK = 3;
		//This logon type is intended for high performance servers to authenticate plaintext passwords.
		//The LogonUser function does not cache credentials for this logon type.
		private const int LOGON32_LOGON_BATCH = 4;
		//This logon type is intended for batch servers, where processes may be executing on behalf of a user without 
		//their direct intervention. This type is also for higher performance servers that process many plaintext
		//authentication attempts at a time, such as mail or Web servers. 
		//The LogonUser function does not cache credentials for this logon type.
		private const int LOGON32_LOGON_SERVICE = 5;
		//Indicates a service-type logon. The account provided must have the service privilege enabled. 
		private const int LOGON32_LOGON_UNLOCK = 7;
		//This logon type is for GINA DLLs that log on users who will be interactively using the computer. 
		//This logon type can generate a unique audit record that shows when the workstation was unlocked. 
		private const int LOGON32_LOGON_NETWORK_CLEARTEXT = 8;
		//This logon type preserves the name and password in the authentication package, which allows the server to make 
		//connections to other network servers while impersonating the client. A server can accept plaintext credentials 
		//from a client, call LogonUser, verify that the user can access the system across the network, and still 
		//communicate with other servers.
		private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
		//Indicates a new network logon, this logon type creates a new logon session.
		//The new logon session has the same local identifier but uses different credentials for network connections.
		//This logon type does not involve any communication with GINA, or authentication authorities; 
		//it can serve as a substitute for the LOGON32_LOGON_INTERACTIVE logon type in limited situations.
		//The LOGON32_PROVIDER_WINNT50 provider must also be specified.
		private static WindowsImpersonationContext impersonationContext = null;

		[DllImport("advapi32.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		private static extern int LogonUser(string lpszUserName,
			string lpszDomain,
			string lpszPassword,
			int dwLogonType,
			int dwLogonProvider,
			ref IntPtr phToken);

		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private extern static int DuplicateToken(IntPtr hToken,
			int impersonationLevel,
			ref IntPtr hNewToken);

		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern bool RevertToSelf();

		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		private extern static bool CloseHandle(IntPtr handle);


		/// <summary>
		/// Logs on a Remote User
		/// REQUIRES: Admin privilges
		/// </summary>
		public static void LogOnUser(
			string machineName, 
			string userName,
			string password)
		{
			// Runs NET USE to open a connection to the remote share root; the call blocks until
			// the command exits and throws if its exit code reports a failed logon.
			Process process = new Process();
			process.StartInfo.FileName = "NET";
			// Quotes are stripped from each value before it is wrapped in quotes, so a value
			// containing a quote cannot end its argument early. User name and password are trimmed
			// but the machine name is not, and a null user name or password throws before the
			// process starts.
			process.StartInfo.Arguments = "USE \"\\\\"+ StripQuotes(machineName) + "\" /user:\"" + StripQuotes(userName.Trim()) + "\" \"" + StripQuotes(password.Trim()) + "\"";
			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			process.Start();
			process.WaitForExit();
			if (process.ExitCode != 0)
			{
				throw new InvalidOperationException("NET USE failed with exit code " + process.ExitCode + ".");
			}
		}

		/// <summary>
		/// Returns null unchanged and otherwise removes every double quote, for example a"b becomes
		/// ab.
		/// </summary>
		private static string StripQuotes(string value)
		{
			if (value == null)
			{
				return value;
			}
			return value.Replace("\"", string.Empty);
		}

		public static void LogOffUser()
		{

		}

		/// <summary>
		/// Impersonates a Remote User
		/// REQUIRES: Admin privilges
		/// </summary>
		public static void ImpersonateUser(
			string domain,
			string userName,
			string password)
		{
			// advapi32 is Windows only; elsewhere the share's mount carries its credentials.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				throw new Win32Exception(50, "Impersonation is not supported on this system; mount the share with its credentials.");
			}
			// The token handles are closed in the finally block on every path, including the
			// success path; the WindowsIdentity keeps its own copy of the token, so impersonation
			// stays active after they are closed.
			WindowsIdentity impersonatedIdentity = null;

			//Logon value token
			IntPtr userToken = IntPtr.Zero;
			//Fetched Impersonation token
			IntPtr impersonatedIdentityToken = IntPtr.Zero;

			try
			{
				// Reverts any impersonation already active on this thread first, so the new logon
				// starts from the process identity rather than stacking on an earlier one.
				if (RevertToSelf())
				{
					// NEW_CREDENTIALS keeps the local identity and uses the given credentials only
					// for outbound network connections, and it needs the WINNT50 provider passed
					// next to it. A nonzero return means success.
					if (LogonUser(
						userName, 
						domain,
						password, 
						LOGON32_LOGON_NEW_CREDENTIALS, 
						LOGON32_PROVIDER_WINNT50,
						ref userToken) != 0)
					{
						//Create a new token in the new identity, 
						//this token can then be used with WindowsIdentity to retrieve the new identity.
						if (DuplicateToken(userToken, 2, ref impersonatedIdentityToken) != 0)
						{
							//Set the new identity used to impersonate the user
							impersonatedIdentity = new WindowsIdentity(impersonatedIdentityToken);
						
							//Replace the current users identity with the identity assigned when 
							//the domain user domainUser is logged on. 
							impersonationContext =  impersonatedIdentity.Impersonate();
						}
						else 
						{
							// Each failure branch throws the Win32 error captured through
							// SetLastError on the P/Invoke declarations; the check must come right
							// after the failing call, before another API call overwrites it.
							throw new Win32Exception(Marshal.GetLastWin32Error());
						}
					}
					else
					{
						throw new Win32Exception(Marshal.GetLastWin32Error());
					}
				}
				else 
				{
					throw new Win32Exception(Marshal.GetLastWin32Error());
				}
			}
			finally 
			{
				//Close any handles to the token identities
				if(userToken != IntPtr.Zero) 
				{
					CloseHandle(userToken);
				}
				if(impersonatedIdentityToken != IntPtr.Zero) 
				{
					CloseHandle(impersonatedIdentityToken);
				}
			}
		}

		/// <summary>
		/// Undo the impersonation done via ImpersonateUser
		/// </summary>
		public static void UndoImpersonation()
		{
			// The context is static, so only the last ImpersonateUser call is tracked; calling
			// this twice, or with no impersonation active, does nothing.
			if (impersonationContext != null)
			{
				RevertToSelf();
				impersonationContext.Undo();
				impersonationContext = null;
			}
		}
	}
}
