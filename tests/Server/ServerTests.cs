using System;
using System.Web.Services.Protocols;
using System.Xml;
using Lorneno.Common;
using Lorneno.Server;
using Xunit;

namespace Lorneno.Tests.Server
{
	/// <summary>
	/// Fault mapping of the service agents and the crypto of the encrypted settings.
	/// </summary>
	public class ServerTests
	{
		[Fact]
		public void FaultDetailErrorCodeBecomesLornenoServerException()
		{
			XmlDocument doc = new XmlDocument();
			// The element is named as a SOAP fault's detail is, and ErrorCode and ErrorMessage are
			// read from inside it.
			XmlNode detail = doc.CreateElement(SoapException.DetailElementName.Name);
			detail.AppendChild(doc.CreateElement("ErrorCode")).InnerText = "CNTNTSVC1";
			detail.AppendChild(doc.CreateElement("ErrorMessage")).InnerText = "quota";
			SoapException fault = new SoapException("refused", SoapException.ServerFaultCode, "", detail);

			LornenoServerException ex = Assert.IsType<LornenoServerException>(ExceptionHelper.GetRelevantException(fault));

			// ErrorCode maps to ErrorCode, and ErrorMessage maps to Details.
			Assert.Equal("CNTNTSVC1", ex.ErrorCode);
			Assert.Equal("quota", ex.Details);
		}

		[Fact]
		public void FaultWithoutDetailIsReportedAsError()
		{
			SoapException fault = new SoapException("no detail", SoapException.ServerFaultCode);

			AsyncResult ar = ExceptionHelper.GetRelevantAsyncResult(fault);

			Assert.Equal(AsyncOpState.Error, ar.OperationState);
			// Even without a detail, the fault becomes a LornenoServerException with the state
			// Error.
			Assert.IsType<LornenoServerException>(ar.Exception);
		}

		[Fact]
		public void DecryptGivesBackWhatEncryptWasGiven()
		{
			CryptoSettingsGenerator objGenerator = new CryptoSettingsGenerator();
			// Each settings set must round-trip on its own.
			foreach (CryptoSettings objSettings in new CryptoSettings[] { objGenerator.GetGeneralCryptoSettings(), objGenerator.GetConfigurationCryptoSettings() })
			{
				// The text holds markup characters and a URL, and both must survive encryption.
				string strText = "http://127.0.0.1:8080/CntntMgmtSvc.asmx <Configuration/>";
				string strEncrypted = RijndaelCryptoHelper.Encrypt(strText, objSettings);

				Assert.NotEqual(strText, strEncrypted);
				Assert.Equal(strText, RijndaelCryptoHelper.Decrypt(strEncrypted, objSettings));
			}
		}
	}
}
