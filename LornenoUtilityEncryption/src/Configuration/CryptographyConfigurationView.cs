using System;
using System.Collections.Specialized;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Configuration;

namespace Lorneno.Utility.Encryption.Configuration
{
	/// <summary>
	/// Reads the symmetric crypto providers from the appSettings of the application's .config file.
	/// A provider named P is three keys: "Encryption.P.Algorithm", "Encryption.P.Key" (base64) and
	/// "Encryption.P.EncryptionChunkSize" (bytes).
	/// </summary>
	public class CryptographyConfigurationView
	{
		private const string _strSectionName="appSettings";
		private const string _strKeyPrefix="Encryption.";
		private ConfigurationContext _objContext=null;

		public CryptographyConfigurationView(ConfigurationContext objContext)
		{
			_objContext=objContext;
		}

		/// <summary>
		/// Throws FileCryptographyException (CryptographerNotCreated) when no provider of that name is configured.
		/// </summary>
		public SymmetricCryptoProviderData GetSymmetricCryptoProviderData(string strProviderName)
		{
			NameValueCollection nvcSettings=(NameValueCollection)_objContext.GetConfiguration(_strSectionName);
			string strPrefix=_strKeyPrefix+strProviderName+".";
			if(nvcSettings==null || nvcSettings[strPrefix+"Algorithm"]==null)
			{
				throw new FileCryptographyException(SR.ExceptionProviderNotConfigured+" "+strProviderName,FileCryptographyExceptionCode.CryptographerNotCreated);
			}
			SymmetricCryptoProviderData objProviderData=new SymmetricCryptoProviderData();
			objProviderData.Algorithm=nvcSettings[strPrefix+"Algorithm"];
			objProviderData.Key=Convert.FromBase64String(nvcSettings[strPrefix+"Key"]);
			objProviderData.EncryptionChunkSize=int.Parse(nvcSettings[strPrefix+"EncryptionChunkSize"],CultureInfo.InvariantCulture);
			return objProviderData;
		}
	}
}
