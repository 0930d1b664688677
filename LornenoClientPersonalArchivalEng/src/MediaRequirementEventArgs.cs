/*
 * Bundles the media estimate for an archival run into one read-only payload. It holds CD and DVD
 * counts, total data, estimated size, destination space, the target ArchivalMedia, and whether
 * compression and encryption are on. It also records whether the archive type changed. Nothing is
 * derived or checked here, so the raiser must compute every count and size before construction.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// MediaRequirementEventArgs.
	/// </summary>
	public class MediaRequirementEventArgs : EventArgs
	{
		#region Private Members
		private int icdMediaRequired;
		private int idvdMediaRequired;
		private long lnTotalData;
		private long lnEstimateSize;
		private long lnDestinationSpace;
		private ArchivalMedia objArchivalMedia = null;
		private bool isCompressionSelected;
		private bool isEncryptionSelected;
		/// <summary>
		/// Set from the constructor parameter hasChangedFromIncToNormal, whatever the field's own
		/// name suggests. It is exposed through HasArchivalTypeChanged.
		/// </summary>
		private bool hasChangedFromIncToFull;
		#endregion Private Members

		
		/// <summary>
		/// Argument order matters: two ints, then three longs (total data, estimated size,
		/// destination space). Swapping the long arguments compiles without error but mislabels the
		/// values.
		/// </summary>
		public MediaRequirementEventArgs(int cdMediaRequired, int dvdMediaRequired,
			long totalData, long estimateSize, long destinationSpace, ArchivalMedia archivalMedia,
			bool compressionEnabled, bool encryptionEnabled, bool hasChangedFromIncToNormal)
		{
			icdMediaRequired = cdMediaRequired;
			idvdMediaRequired = dvdMediaRequired;
			lnTotalData = totalData;
			lnEstimateSize = estimateSize;
			objArchivalMedia = archivalMedia;
			lnDestinationSpace = destinationSpace;
			isCompressionSelected = compressionEnabled;
			isEncryptionSelected = encryptionEnabled;
			hasChangedFromIncToFull = hasChangedFromIncToNormal;
		}

		#region Public Properties
		public int CDMediaRequired
		{
			get
			{
				return icdMediaRequired;
			}
		}

		public int DVDMediaRequired
		{
			get
			{
				return idvdMediaRequired;
			}
		}

		public long TotalData
		{
			get
			{
				return lnTotalData;
			}
		}

		public long EstimatedSize
		{
			get
			{
				return lnEstimateSize;
			}
		}

		public long DestinationSpace
		{
			get
			{
				return lnDestinationSpace;
			}
		}

		public ArchivalMedia ArchivalMedia
		{
			get
			{
				return objArchivalMedia;
			}
		}

		public bool CompressionEnabled
		{
			get
			{
				return isCompressionSelected;
			}
		}


		public bool EncryptionEnabled
		{
			get
			{
				return isEncryptionSelected;
			}
		}
		
		#endregion Public Properties

		/// <summary>
		/// Returns whether the archive type has been changes to FULL from INCREMENTAL AOTU.
		/// </summary>
		public bool HasArchivalTypeChanged
		{
			get
			{
				return hasChangedFromIncToFull;
			}
		}
	}
}
