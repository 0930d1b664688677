// Stub: stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Configuration.ConfigurationManager
// and ConfigurationContext, with only what 007 uses: GetCurrentContext() and a disposable context whose
// GetConfiguration(section) reads that section of the application's .config file.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Configuration
{
	/// <summary>
	/// Hands out the configuration context of the running application.
	/// </summary>
	public sealed class ConfigurationManager
	{
		private ConfigurationManager()
		{
		}

		/// <summary>
		/// Returns a context over the application's configuration file.
		/// </summary>
		public static ConfigurationContext GetCurrentContext()
		{
			return new ConfigurationContext();
		}
	}

	/// <summary>
	/// Reads sections of the application's configuration file.
	/// </summary>
	public sealed class ConfigurationContext : IDisposable
	{
		internal ConfigurationContext()
		{
		}

		/// <summary>
		/// Returns the named section of the application's configuration (appSettings gives a NameValueCollection),
		/// or null when the file has no such section.
		/// </summary>
		public object GetConfiguration(string strSectionName)
		{
			return System.Configuration.ConfigurationManager.GetSection(strSectionName);
		}

		/// <summary>
		/// The sections are read through System.Configuration, which keeps nothing open for the context.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
