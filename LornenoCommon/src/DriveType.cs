using System;

namespace Lorneno.Common
{
	/// <summary>
	/// The kinds of drive that DriveManagement reports. Local and CDRom are the names some callers use
	/// for LocalDisk and CD.
	/// </summary>
	public enum DriveType
	{
		Unknown,
		FloppyDisk,
		Removable,
		LocalDisk,
		Network,
		CD,
		Local = LocalDisk,
		CDRom = CD
	}
}
