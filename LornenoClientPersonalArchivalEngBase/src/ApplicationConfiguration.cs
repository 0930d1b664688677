using System;
using Lorneno.Common;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// The archival defaults, one row (table ApplicationConfiguration). The filters and the
	/// excluded locations are comma lists.
	/// </summary>
	[EntityMap("ApplicationConfiguration")]
	public class ApplicationConfiguration : DataObject
	{
		/// <summary>
		/// Unset values stay null; nothing here supplies a default.
		/// </summary>
		private string _ApplicationConfigurationID, _DefaultAllowedFilters, _DefaultExclusionFilters, _DefaultExclusionLocations, _DefaultRecurrencePatternID;

		public ApplicationConfiguration()
		{
		}

		/// <summary>
		/// Primary key of the configuration row.
		/// </summary>
		[PropertyMap("APPLICATIONCONFIGURATIONID")]
		[PrimaryKey]
		public string ApplicationConfigurationID
		{
			get {return _ApplicationConfigurationID;}
			set {_ApplicationConfigurationID = value;}
		}

		[PropertyMap("DEFAULTALLOWEDFILTERS")]
		public string DefaultAllowedFilters
		{
			get {return _DefaultAllowedFilters;}
			set {_DefaultAllowedFilters = value;}
		}

		[PropertyMap("DEFAULTEXCLUSIONFILTERS")]
		public string DefaultExclusionFilters
		{
			get {return _DefaultExclusionFilters;}
			set {_DefaultExclusionFilters = value;}
		}

		[PropertyMap("DEFAULTEXCLUSIONLOCATIONS")]
		public string DefaultExclusionLocations
		{
			get {return _DefaultExclusionLocations;}
			set {_DefaultExclusionLocations = value;}
		}

		/// <summary>
		/// Holds the pattern's ID only, not the pattern itself.
		/// </summary>
		[PropertyMap("DEFAULTRECURRENCEPATTERNID")]
		public string DefaultRecurrencePatternID
		{
			get {return _DefaultRecurrencePatternID;}
			set {_DefaultRecurrencePatternID = value;}
		}
	}
}
