// Stub: the PrimoSoftware.HpCde enumerations the CD and DVD writers and validators name. The CD writer uses the
// older PK_ names and the DVD writer the newer ones, so a status or error has one value under both names;
// Interrupted stays under one name, since the writers look for that word in its printed name.
namespace PrimoSoftware.HpCde
{
	public enum ImageType
	{
		PK_FILE_DATA,
		PK_ISO,
		PK_ISO_JOLIET,
		PK_UDF,
		ISO9660,
		ISO9660Joliet,
		UDF100,
		UDF150
	}

	public enum BootEmulation
	{
		NoEmulation
	}

	public enum WriteMethod
	{
		PK_CREATE_IMAGE_ON_HIGH_LEVEL,
		PK_RAW_ON_THE_FLY,
		PK_SIMULATE_PLAY,
		PK_CREATE_ON_THE_FLY,
		DiscAtOnce,
		PacketWrite
	}

	public enum DataDiscError
	{
		Success,
		Interrupted,
		NoFilesFound,
		SystemError,
		DeviceError,
		PK_SYSTEM_ERROR = SystemError,
		PK_DEVICE_ERROR = DeviceError
	}

	public enum DataDiscStatus
	{
		DeviceReady,
		Writing,
		ClosingMedia,
		STATUS_PK_BURN_INITIALISING = DeviceReady,
		STATUS_PK_BURN_WRITING = Writing,
		STATUS_PK_BURN_CLOSING_DISC = ClosingMedia
	}

	public enum DiskStatus
	{
		Empty,
		Open,
		IsFinished,
		IsOpen = Open
	}

	public enum MediaProfile
	{
		CdR,
		CdRW,
		DvdPlusR,
		MediaDvdPlusRW,
		MediaDvdPlusRWDl
	}

	public enum BgFormatStatus
	{
		NotRunning,
		StatusBgOp
	}

	public enum FormatType
	{
		QuickFormat,
		CompleteFormat,
		BackgroundStart,
		BackgroundWait
	}
}
