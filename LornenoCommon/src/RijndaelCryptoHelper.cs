using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Lorneno.Common
{
	/// <summary>
	/// Encrypts text with Rijndael (CBC, PKCS7) under the given settings and gives it back as
	/// base64, so the result can stand in appSettings or a text file; Decrypt reverses it.
	/// </summary>
	public class RijndaelCryptoHelper
	{
		public static string Encrypt(string strText, CryptoSettings objSettings)
		{
			byte[] arrData = Encoding.UTF8.GetBytes(strText);
			return System.Convert.ToBase64String(Transform(arrData, objSettings, true));
		}

		public static string Decrypt(string strText, CryptoSettings objSettings)
		{
			byte[] arrData = System.Convert.FromBase64String(strText);
			return Encoding.UTF8.GetString(Transform(arrData, objSettings, false));
		}

		private static byte[] Transform(byte[] arrData, CryptoSettings objSettings, bool bEncrypt)
		{
			using (RijndaelManaged objRijndael = new RijndaelManaged())
			{
				objRijndael.Mode = CipherMode.CBC;
				objRijndael.Padding = PaddingMode.PKCS7;
				ICryptoTransform objTransform = bEncrypt ? objRijndael.CreateEncryptor(objSettings.Key, objSettings.IV) : objRijndael.CreateDecryptor(objSettings.Key, objSettings.IV);
				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = new CryptoStream(ms, objTransform, CryptoStreamMode.Write))
					{
						cs.Write(arrData, 0, arrData.Length);
					}
					return ms.ToArray();
				}
			}
		}
	}
}
