// Stub: stand-in for PrimoSoftware.HpCde's factory (HpCde), Engine and DeviceCollection, with only the members
// 003's CD and DVD writers and validators call. The engine's drives are the application's appSettings
// "HpCde.Drive.<letter>" = "<CD|DVD>;<R|RW>;<capacity in MB>;<folder>": a CD or DVD writer with a write-once or
// rewritable disc of that size, whose contents are the folder (a relative folder lies under the application's folder).
using System;
using System.Collections;
using System.Configuration;

namespace PrimoSoftware.HpCde
{
	/// <summary>
	/// Creates the engine and the objects of a data disc.
	/// </summary>
	public class HpCde
	{
		private HpCde()
		{
		}

		/// <summary>
		/// Nothing to load for a folder burner.
		/// </summary>
		public static void Initialize()
		{
		}

		public static void Shutdown()
		{
		}

		public static Engine CreateEngine()
		{
			return new Engine();
		}

		public static DataDisc CreateDataDisc()
		{
			return new DataDisc();
		}

		public static DataFile CreateDataFile()
		{
			return new DataFile();
		}
	}

	/// <summary>
	/// Lists the configured drives.
	/// </summary>
	public class Engine : IDisposable
	{
		/// <summary>
		/// A folder burner needs no licence.
		/// </summary>
		public void SetLicenseInfo(string strLicensee, string strCompany, string strKey)
		{
		}

		public bool Initialize(bool bUseAlternate)
		{
			return true;
		}

		/// <summary>
		/// One device per "HpCde.Drive.&lt;letter&gt;" setting.
		/// </summary>
		public DeviceCollection GetDevices()
		{
			ArrayList alDevices = new ArrayList();
			foreach (string strKey in ConfigurationManager.AppSettings.AllKeys)
			{
				if (strKey.StartsWith("HpCde.Drive.") && strKey.Length == "HpCde.Drive.".Length + 1)
				{
					alDevices.Add(new Device(char.ToUpper(strKey[strKey.Length - 1]), ConfigurationManager.AppSettings[strKey]));
				}
			}
			return new DeviceCollection(alDevices);
		}

		public void Shutdown()
		{
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// The drives of an engine.
	/// </summary>
	public class DeviceCollection : IDisposable
	{
		private ArrayList _Devices;

		internal DeviceCollection(ArrayList alDevices)
		{
			_Devices = alDevices;
		}

		public int Count
		{
			get {return _Devices.Count;}
		}

		/// <summary>
		/// Callers dispose each device they take and take it again later, so a device stays usable.
		/// </summary>
		public Device this[int iIndex]
		{
			get {return (Device)_Devices[iIndex];}
		}

		public void Dispose()
		{
		}
	}
}
