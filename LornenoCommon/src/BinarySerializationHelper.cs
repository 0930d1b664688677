using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lorneno.Common
{
	/// <summary>
	/// Writes an object graph to a file and reads it back with the BinaryFormatter.
	/// </summary>
	public sealed class BinarySerializationHelper
	{
		private BinarySerializationHelper()
		{
		}

		public static void Serialize(object obj, string strFilePath)
		{
			using (FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write))
			{
				new BinaryFormatter().Serialize(fs, obj);
			}
		}

		public static object Deserialize(string strFilePath)
		{
			using (FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read))
			{
				return new BinaryFormatter().Deserialize(fs);
			}
		}
	}
}
