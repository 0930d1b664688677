/*
 * Holds the measurements for one differential processing run of a file: the file's identity, its
 * sizes before and after, the recipe sizes, and the timings. Callers fill in the raw values.
 * DifferentialReportManager.BuildQuery then works out TotalTime, ChangePercentage and
 * SizeDifference from them and writes the record as one database row.
 */
using System;

namespace Lorneno.Client.BusinessObjects.DifferentialInstrumentation
{
	public class DifferentialDetail
	{
		private string	_filename;
		private DateTime	_startingtime;
		private string _arbusfileid;
		private long	_originalfilesize;
		private long	_modifiedfilesize;
		private TimeSpan _totaltime;
		private TimeSpan _dtRecipeGenerationTime;
		private TimeSpan _dtArbusingTime;
		private string _filetype;
		private long _recipesize;
		private long _recipesizeafterCnE;
		private float _changepercentage;
		private bool _IsErrorOccured;
		private DateTime _endtime;
		private long	_sizedifference;

		public DifferentialDetail()
		{
		}

		/// <summary>
		/// BuildQuery overwrites this with ModifiedFileSize minus OriginalFileSize, so 1000 to 1200
		/// bytes gives 200. The value is negative when the file shrank.
		/// </summary>
		public long SizeDifference
		{
			get
			{
				return _sizedifference;
			}
			set
			{
				this._sizedifference = value;
			}
		}

		public string FileName
		{
			get
			{
				return _filename;
			}
			set
			{
				_filename = value;
			}
		}

		public string FileType
		{
			get
			{
				return _filetype;
			}
			set
			{
				_filetype = value;
			}
		}

		public string LornenoFileID
		{
			get
			{
				return _arbusfileid;
			}
			set
			{
				_arbusfileid = value;
			}
		}

		public long ModifiedFileSize
		{
			get
			{
				return _modifiedfilesize;
			}
			set
			{
				_modifiedfilesize = value;
			}
		}

		public long OriginalFileSize
		{
			get
			{
				return _originalfilesize;
			}
			set
			{
				_originalfilesize = value;
			}
		}

		public long RecipeSize
		{
			get
			{
				return _recipesize;
			}
			set
			{
				_recipesize = value;
			}
		}

		public long RecipeSizeAfterCnE
		{
			get
			{
				return _recipesizeafterCnE;
			}
			set
			{
				_recipesizeafterCnE = value;
			}
		}

		public bool IsErrorOccured
		{
			get
			{
				return _IsErrorOccured;
			}
			set
			{
				_IsErrorOccured = value;
			}
		}

		/// <summary>
		/// BuildQuery works this out in float arithmetic as the size change over OriginalFileSize
		/// times 100, so 1000 to 1200 gives 20. If OriginalFileSize is zero, float division does
		/// not throw: a growth from zero gives Infinity, and zero to zero gives NaN.
		/// </summary>
		public float ChangePercentage
		{
			get
			{
				return _changepercentage;
			}
			set
			{
				_changepercentage = value;
			}
		}

		public DateTime StartingTime
		{
			get
			{
				return _startingtime;
			}
			set
			{
				_startingtime = value;
			}
		}

		public TimeSpan RecipeGenerationTime
		{
			get
			{
				return _dtRecipeGenerationTime;
			}
			set
			{
				_dtRecipeGenerationTime = value;
			}
		}

		public TimeSpan ArbussingTime
		{
			get
			{
				return _dtArbusingTime;
			}
			set
			{
				_dtArbusingTime = value;
			}
		}

		/// <summary>
		/// BuildQuery sets this to EndTime minus StartingTime, so both must be set before
		/// insertion.
		/// </summary>
		public TimeSpan TotalTime
		{
			get
			{
				return _totaltime;
			}
			set
			{
				_totaltime = value;
			}
		}

		public DateTime EndTime
		{
			get
			{
				return _endtime;
			}
			set
			{
				_endtime = value;
			}
		}
	}
}
