/*
 * Supplies the text for the client's forms and panels as read-only static string properties. Each
 * property passes one literal key to FormStrings.Keys.GetString and returns whatever that call
 * yields. Nothing is stored in these properties, so every read makes a fresh lookup, and the
 * result depends only on what Keys holds at that moment. Keys follow the pattern Form_control, and
 * each key literal is spelled the same as its property. The properties share no state with one
 * another and can be read in any order.
 */
namespace Lorneno.Client.Resources
{
	public partial class FormStrings
	{
		/// <summary>
		/// The key is a plain string literal rather than something derived from the property name.
		/// Renaming the property leaves the lookup unchanged, while editing the literal changes
		/// which stored text is returned, so the two must be edited together.
		/// </summary>
		public static string AskNetworkPassword_lblDomain
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_lblDomain");
			}
		}

		/// <summary>
		/// Like every getter here, this one passes its result through unchanged: any formatting,
		/// placeholder filling or trimming of the example text is left to the caller.
		/// </summary>
		public static string AskNetworkPassword_lblExample
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_lblExample");
			}
		}

		/// <summary>
		/// The AskNetworkPassword group covers three labels (domain, password, username), their
		/// three text boxes, the example and note labels, and the form-level Text key.
		/// </summary>
		public static string AskNetworkPassword_lblNote
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_lblNote");
			}
		}

		public static string AskNetworkPassword_lblPassword
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_lblPassword");
			}
		}

		/// <summary>
		/// This key spells Username with a lower-case n, while the text box key below spells
		/// UserName. They are distinct strings, so whether GetString matches them regardless of
		/// case is decided there, not here.
		/// </summary>
		public static string AskNetworkPassword_lblUsername
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_lblUsername");
			}
		}

		/// <summary>
		/// A Text key carries no control prefix after the underscore. Most form groups in this file
		/// have one; ErrorHeader and MainPanel do not.
		/// </summary>
		public static string AskNetworkPassword_Text
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_Text");
			}
		}

		/// <summary>
		/// The txt keys give a starting text for each text box. Whatever the user types later is
		/// not written back through these getters, which have no setter.
		/// </summary>
		public static string AskNetworkPassword_txtDomain
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_txtDomain");
			}
		}

		public static string AskNetworkPassword_txtPassword
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_txtPassword");
			}
		}

		/// <summary>
		/// The key is spelled txtUserName exactly. Copying it from the lblUsername key above would
		/// change its case and could make the lookup miss.
		/// </summary>
		public static string AskNetworkPassword_txtUserName
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_txtUserName");
			}
		}

		/// <summary>
		/// Each form has its own Cancel key (ConfirmArchival, ConflictPanel, CustomizeSettings,
		/// DestinationMedia, FindFiles, LoginPanel), even where the wording may be the same.
		/// Editing one stored text leaves the others untouched.
		/// </summary>
		public static string ConfirmArchival_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_btnCancel");
			}
		}

		public static string ConfirmArchival_btnContinue
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_btnContinue");
			}
		}

		/// <summary>
		/// ConfirmArchival has six keys ending in Display: ArchivalLocation, Compression,
		/// DestinationSize, Encryption, MediaRequired and TotalSize. Each is returned as stored,
		/// and any values shown beside them come from the caller.
		/// </summary>
		public static string ConfirmArchival_lblArchivalLocationDisplay
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblArchivalLocationDisplay");
			}
		}

		public static string ConfirmArchival_lblCompressionDisplay
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblCompressionDisplay");
			}
		}

		public static string ConfirmArchival_lblDescription
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblDescription");
			}
		}

		/// <summary>
		/// DestinationSize and TotalSize are separate keys, so their labels can differ even though
		/// both name a size.
		/// </summary>
		public static string ConfirmArchival_lblDestinationSizeDisplay
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblDestinationSizeDisplay");
			}
		}

		public static string ConfirmArchival_lblEncryptionDisplay
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblEncryptionDisplay");
			}
		}

		public static string ConfirmArchival_lblHeader
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblHeader");
			}
		}

		/// <summary>
		/// MediaRequiredDisplay is looked up on its own; nothing here links it to the
		/// DestinationMedia keys further down.
		/// </summary>
		public static string ConfirmArchival_lblMediaRequiredDisplay
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblMediaRequiredDisplay");
			}
		}

		public static string ConfirmArchival_lblNote
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblNote");
			}
		}

		public static string ConfirmArchival_lblTotalSizeDisplay
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblTotalSizeDisplay");
			}
		}

		/// <summary>
		/// The warning, note, description and header labels of ConfirmArchival are four independent
		/// lookups, so an empty result for one does not affect the others.
		/// </summary>
		public static string ConfirmArchival_lblWarning
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_lblWarning");
			}
		}

		public static string ConfirmArchival_Text
		{
			get
			{
				return FormStrings.Keys.GetString("ConfirmArchival_Text");
			}
		}

		/// <summary>
		/// ConflictPanel has parallel key families for the same actions. Overwrite, SaveAs and Skip
		/// each appear as both an mnu key and a tbtn key, and Cancel appears as both a btn key and
		/// an mnu key. Each family is looked up separately.
		/// </summary>
		public static string ConflictPanel_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_btnCancel");
			}
		}

		public static string ConflictPanel_btnDone
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_btnDone");
			}
		}

		public static string ConflictPanel_colAction
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_colAction");
			}
		}

		/// <summary>
		/// The same column label exists under three keys: ConflictPanel_colLornenoFileID,
		/// FindFiles_colLornenoFileID and MainPanel_colLornenoFileID. Changing the text for one
		/// grid does not change the other two.
		/// </summary>
		public static string ConflictPanel_colLornenoFileID
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_colLornenoFileID");
			}
		}

		public static string ConflictPanel_colFileName
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_colFileName");
			}
		}

		public static string ConflictPanel_colRetrievalLocation
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_colRetrievalLocation");
			}
		}

		public static string ConflictPanel_colType
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_colType");
			}
		}

		/// <summary>
		/// There are four numbered header keys, 1 to 4, next to the five named col keys. Both sets
		/// are read independently, and a fifth numbered header would need its own property and
		/// stored text.
		/// </summary>
		public static string ConflictPanel_columnHeader1
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_columnHeader1");
			}
		}

		public static string ConflictPanel_columnHeader2
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_columnHeader2");
			}
		}

		public static string ConflictPanel_columnHeader3
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_columnHeader3");
			}
		}

		public static string ConflictPanel_columnHeader4
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_columnHeader4");
			}
		}

		public static string ConflictPanel_lblDescription
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_lblDescription");
			}
		}

		/// <summary>
		/// This key keeps its numbered name, menuItem4, as it stands. The lookup depends only on
		/// the exact literal.
		/// </summary>
		public static string ConflictPanel_menuItem4
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_menuItem4");
			}
		}

		public static string ConflictPanel_mnuCancel
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_mnuCancel");
			}
		}

		/// <summary>
		/// Overwrite, SaveAs and Skip make up the menu choice set, with mnuCancel above it. The
		/// matching tbtn keys follow further down.
		/// </summary>
		public static string ConflictPanel_mnuOverwrite
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_mnuOverwrite");
			}
		}

		public static string ConflictPanel_mnuSaveAs
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_mnuSaveAs");
			}
		}

		public static string ConflictPanel_mnuSkip
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_mnuSkip");
			}
		}

		/// <summary>
		/// tbtnClearAll and tbtnSelectAll form a pair of keys; both must have stored text for the
		/// toolbar to show both labels.
		/// </summary>
		public static string ConflictPanel_tbtnClearAll
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_tbtnClearAll");
			}
		}

		public static string ConflictPanel_tbtnOverwrite
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_tbtnOverwrite");
			}
		}

		public static string ConflictPanel_tbtnSaveAs
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_tbtnSaveAs");
			}
		}

		public static string ConflictPanel_tbtnSelectAll
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_tbtnSelectAll");
			}
		}

		public static string ConflictPanel_tbtnSkip
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_tbtnSkip");
			}
		}

		public static string ConflictPanel_Text
		{
			get
			{
				return FormStrings.Keys.GetString("ConflictPanel_Text");
			}
		}

		/// <summary>
		/// This key has no form prefix, so any caller can read it under the bare name Created. A
		/// new form-specific key must not reuse this exact string, or both would share one stored
		/// text.
		/// </summary>
		public static string Created
		{
			get
			{
				return FormStrings.Keys.GetString("Created");
			}
		}

		/// <summary>
		/// The Lorneno and Archive keys come in matching pairs, one for each settings tab. Adding a
		/// control to one tab does not add text for its counterpart.
		/// </summary>
		public static string CustomizeSettings_btnLornenoAddCustomFileType
		{
			// This literal names the Lorneno variant. The Archive getter below differs only in
			// that word, so a copied getter that keeps Lorneno in an Archive literal would read
			// the Lorneno text.
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_btnLornenoAddCustomFileType");
			}
		}

		public static string CustomizeSettings_btnArchiveAddCustomFileType
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_btnArchiveAddCustomFileType");
			}
		}

		/// <summary>
		/// The space calculator uses four keys: btnCalculateSpace, lblCalculator,
		/// lblCurrentSpaceOccupied and lblSpaceOccupiedAfterSelection. The numbers they sit beside
		/// are not produced here.
		/// </summary>
		public static string CustomizeSettings_btnCalculateSpace
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_btnCalculateSpace");
			}
		}

		public static string CustomizeSettings_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_btnCancel");
			}
		}

		public static string CustomizeSettings_btnSave
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_btnSave");
			}
		}

		/// <summary>
		/// There are seven cbArchiveOn keys, one per weekday from Monday to Sunday. They are
		/// declared in alphabetical rather than weekday order, so the order of declaration says
		/// nothing about display order.
		/// </summary>
		public static string CustomizeSettings_cbArchiveOnFriday
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_cbArchiveOnFriday");
			}
		}

		public static string CustomizeSettings_cbArchiveOnMonday
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_cbArchiveOnMonday");
			}
		}

		public static string CustomizeSettings_cbArchiveOnSaturday
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_cbArchiveOnSaturday");
			}
		}

		public static string CustomizeSettings_cbArchiveOnSunday
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_cbArchiveOnSunday");
			}
		}

		/// <summary>
		/// The key is spelled Thrusday, and the stored entry must carry the same spelling for this
		/// lookup to match. Changing only one side breaks the pair.
		/// </summary>
		public static string CustomizeSettings_cbArchiveOnThrusday
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_cbArchiveOnThrusday");
			}
		}

		public static string CustomizeSettings_cbArchiveOnTuesday
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_cbArchiveOnTuesday");
			}
		}

		public static string CustomizeSettings_cbArchiveOnWednesday
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_cbArchiveOnWednesday");
			}
		}

		/// <summary>
		/// A single key serves the online archive access check box; it has no Lorneno counterpart
		/// on the other tab.
		/// </summary>
		public static string CustomizeSettings_cbOnlineArchiveAccess
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_cbOnlineArchiveAccess");
			}
		}

		/// <summary>
		/// chkAutoSignIn and chkRequirePassword are separate check box labels that are read
		/// independently; nothing here ties one to the other.
		/// </summary>
		public static string CustomizeSettings_chkAutoSignIn
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_chkAutoSignIn");
			}
		}

		public static string CustomizeSettings_chkRequirePassword
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_chkRequirePassword");
			}
		}

		/// <summary>
		/// The file type list has four column keys, an available column and a selected column for
		/// each of the two tabs. The Archive pair follows directly after the Lorneno pair.
		/// </summary>
		public static string CustomizeSettings_colLornenoFileTypes
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_colLornenoFileTypes");
			}
		}

		public static string CustomizeSettings_colLornenoSelectedFileTypes
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_colLornenoSelectedFileTypes");
			}
		}

		public static string CustomizeSettings_colArchiveFileTypes
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_colArchiveFileTypes");
			}
		}

		public static string CustomizeSettings_colArchiveSelectedFileTypes
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_colArchiveSelectedFileTypes");
			}
		}

		public static string CustomizeSettings_Description
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_Description");
			}
		}

		/// <summary>
		/// The Lorneno tab has four gb keys (DeepWatchLocations, ExcludedWatchLocations, FileTypes,
		/// Schedule). The Archive tab has five, adding ShallowWatchLocations.
		/// </summary>
		public static string CustomizeSettings_gbLornenoDeepWatchLocations
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gbLornenoDeepWatchLocations");
			}
		}

		public static string CustomizeSettings_gbLornenoExcludedWatchLocations
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gbLornenoExcludedWatchLocations");
			}
		}

		public static string CustomizeSettings_gbLornenoFileTypes
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gbLornenoFileTypes");
			}
		}

		public static string CustomizeSettings_gbLornenoSchedule
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gbLornenoSchedule");
			}
		}

		public static string CustomizeSettings_gbArchiveDeepWatchLocations
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gbArchiveDeepWatchLocations");
			}
		}

		public static string CustomizeSettings_gbArchiveExcludedWatchLocations
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gbArchiveExcludedWatchLocations");
			}
		}

		public static string CustomizeSettings_gbArchiveFileTypes
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gbArchiveFileTypes");
			}
		}

		public static string CustomizeSettings_gbArchiveSchedule
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gbArchiveSchedule");
			}
		}

		public static string CustomizeSettings_gbArchiveShallowWatchLocations
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gbArchiveShallowWatchLocations");
			}
		}

		/// <summary>
		/// Full and quick archive headings are two separate keys. The lblFullArchiveDescription key
		/// further down pairs with the full one.
		/// </summary>
		public static string CustomizeSettings_lblFullArchiveHeading
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblFullArchiveHeading");
			}
		}

		public static string CustomizeSettings_lblQuickArchiveHeading
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblQuickArchiveHeading");
			}
		}

        /// <summary>
        /// The full and incremental schedule keys are separate from the older gbArchiveSchedule and
        /// gbLornenoSchedule entries above. Each is looked up under its own name.
        /// </summary>
        public static string CustomizeSettings_gbFullArchiveSchedule
        {
            get
            {
                return FormStrings.Keys.GetString("CustomizeSettings_gbFullArchiveSchedule");
            }
        }

        /// <summary>
        /// The incremental schedule key goes with rbIncrementalArchiveDaily,
        /// rbIncrementalArchiveHourly and lblIncrementalArchiveDescription further down.
        /// </summary>
        public static string CustomizeSettings_gbIncrementalArchiveSchedule
        {
            get
            {
                return FormStrings.Keys.GetString("CustomizeSettings_gbIncrementalArchiveSchedule");
            }
        }

		/// <summary>
		/// This key uses the prefix gp, not gb like the other group keys. The literal must keep gp
		/// exactly.
		/// </summary>
		public static string CustomizeSettings_gpArchiveDestinationLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_gpArchiveDestinationLocation");
			}
		}

		public static string CustomizeSettings_Header
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_Header");
			}
		}

		public static string CustomizeSettings_Help
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_Help");
			}
		}

		public static string CustomizeSettings_lblLornenoCustomFileType
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblLornenoCustomFileType");
			}
		}

		public static string CustomizeSettings_lblLornenoScheduler
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblLornenoScheduler");
			}
		}

		/// <summary>
		/// The day-of-month label goes with lblArchiveMonthlyAt and rbArchiveMonthly. All three are
		/// separate lookups.
		/// </summary>
		public static string CustomizeSettings_lblArchivalDateOfMonth
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblArchivalDateOfMonth");
			}
		}

		public static string CustomizeSettings_lblArchiveCustomFileType
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblArchiveCustomFileType");
			}
		}

		/// <summary>
		/// Three At labels, Daily, Weekly and Monthly, match the three rbArchive options. Adding a
		/// fourth period would need both a new rb key and a new At key.
		/// </summary>
		public static string CustomizeSettings_lblArchiveDailyAt
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblArchiveDailyAt");
			}
		}

		public static string CustomizeSettings_lblArchiveMonthlyAt
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblArchiveMonthlyAt");
			}
		}

		public static string CustomizeSettings_lblArchiveWeeklyAt
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblArchiveWeeklyAt");
			}
		}

		public static string CustomizeSettings_lblCalculator
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblCalculator");
			}
		}

		public static string CustomizeSettings_lblCurrentSpaceOccupied
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblCurrentSpaceOccupied");
			}
		}

		public static string CustomizeSettings_lblFullArchiveDescription
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblFullArchiveDescription");
			}
		}

        public static string CustomizeSettings_lblIncrementalArchiveDescription
        {
            get
            {
                return FormStrings.Keys.GetString("CustomizeSettings_lblIncrementalArchiveDescription");
            }
        }

		/// <summary>
		/// lblParkingScheduler and lblLornenoScheduler are distinct keys, so each scheduler heading
		/// has its own stored text.
		/// </summary>
		public static string CustomizeSettings_lblParkingScheduler
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblParkingScheduler");
			}
		}

		public static string CustomizeSettings_lblSpaceOccupiedAfterSelection
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lblSpaceOccupiedAfterSelection");
			}
		}

		/// <summary>
		/// Each tab has eight lnk keys: AddDeepFolder, AddExcludedFolder, AddShallowFile,
		/// AddShallowFolder, AdvancedOptions, RemoveDeep, RemoveExcluded and RemoveShallow. Shallow
		/// locations have two add keys (file and folder) but only one remove key.
		/// </summary>
		public static string CustomizeSettings_lnkLornenoAddDeepFolderLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkLornenoAddDeepFolderLocation");
			}
		}

		public static string CustomizeSettings_lnkLornenoAddExcludedFolderLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkLornenoAddExcludedFolderLocation");
			}
		}

		public static string CustomizeSettings_lnkLornenoAddShallowFileLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkLornenoAddShallowFileLocation");
			}
		}

		public static string CustomizeSettings_lnkLornenoAddShallowFolderLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkLornenoAddShallowFolderLocation");
			}
		}

		public static string CustomizeSettings_lnkLornenoAdvancedOptions
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkLornenoAdvancedOptions");
			}
		}

		public static string CustomizeSettings_lnkLornenoRemoveDeepLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkLornenoRemoveDeepLocation");
			}
		}

		public static string CustomizeSettings_lnkLornenoRemoveExcludedLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkLornenoRemoveExcludedLocation");
			}
		}

		public static string CustomizeSettings_lnkLornenoRemoveShallowLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkLornenoRemoveShallowLocation");
			}
		}

		/// <summary>
		/// The Archive link keys repeat the Lorneno set name for name, eight in all. As with the
		/// other paired keys, only the word Lorneno or Archive in the literal tells them apart.
		/// </summary>
		public static string CustomizeSettings_lnkArchiveAddDeepFolderLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkArchiveAddDeepFolderLocation");
			}
		}

		public static string CustomizeSettings_lnkArchiveAddExcludedFolderLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkArchiveAddExcludedFolderLocation");
			}
		}

		public static string CustomizeSettings_lnkArchiveAddShallowFileLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkArchiveAddShallowFileLocation");
			}
		}

		public static string CustomizeSettings_lnkArchiveAddShallowFolderLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkArchiveAddShallowFolderLocation");
			}
		}

		public static string CustomizeSettings_lnkArchiveAdvancedOptions
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkArchiveAdvancedOptions");
			}
		}

		public static string CustomizeSettings_lnkArchiveRemoveDeepLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkArchiveRemoveDeepLocation");
			}
		}

		public static string CustomizeSettings_lnkArchiveRemoveExcludedLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkArchiveRemoveExcludedLocation");
			}
		}

		public static string CustomizeSettings_lnkArchiveRemoveShallowLocation
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkArchiveRemoveShallowLocation");
			}
		}

		/// <summary>
		/// This link key has no Lorneno counterpart; it is the only media-related key under
		/// CustomizeSettings.
		/// </summary>
		public static string CustomizeSettings_lnkChangeArchiveMedia
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_lnkChangeArchiveMedia");
			}
		}

		/// <summary>
		/// The three rbArchive keys label the full-archive period choices, while the incremental
		/// choices use their own keys below.
		/// </summary>
		public static string CustomizeSettings_rbArchiveDaily
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_rbArchiveDaily");
			}
		}

		public static string CustomizeSettings_rbArchiveMonthly
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_rbArchiveMonthly");
			}
		}

		public static string CustomizeSettings_rbArchiveWeekly
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_rbArchiveWeekly");
			}
		}

        /// <summary>
        /// Incremental archiving offers two keyed options, Daily and Hourly, against three for the
        /// full archive. The Daily text is stored separately from rbArchiveDaily.
        /// </summary>
        public static string CustomizeSettings_rbIncrementalArchiveDaily
        {
            get
            {
                return FormStrings.Keys.GetString("CustomizeSettings_rbIncrementalArchiveDaily");
            }
        }

        public static string CustomizeSettings_rbIncrementalArchiveHourly
        {
            get
            {
                return FormStrings.Keys.GetString("CustomizeSettings_rbIncrementalArchiveHourly");
            }
        }

		public static string CustomizeSettings_Text
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_Text");
			}
		}

		/// <summary>
		/// The two tab page keys follow the same Lorneno and Archive pairing as the controls on
		/// each tab.
		/// </summary>
		public static string CustomizeSettings_tpgCustomizeLorneno
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_tpgCustomizeLorneno");
			}
		}

		public static string CustomizeSettings_tpgCustomizeArchive
		{
			get
			{
				return FormStrings.Keys.GetString("CustomizeSettings_tpgCustomizeArchive");
			}
		}

        /// <summary>
        /// lblEncryptionDesc and lblCompressionDesc are separate from
        /// ConfirmArchival_lblEncryptionDisplay and ConfirmArchival_lblCompressionDisplay. Changing
        /// the settings text does not change the confirmation text.
        /// </summary>
        public static string CustomizeSettings_lblEncryptionDesc
        {
            get
            {
                return FormStrings.Keys.GetString("CustomizeSettings_lblEncryptionDesc");
            }
        }

        public static string CustomizeSettings_lblCompressionDesc
        {
            get
            {
                return FormStrings.Keys.GetString("CustomizeSettings_lblCompressionDesc");
            }
        }

		/// <summary>
		/// DestinationMedia has its own OK and Cancel keys. Its media kinds (removable, connected,
		/// network) each have a gb key, an lbl key and a Header key.
		/// </summary>
		public static string DestinationMedia_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_btnCancel");
			}
		}

		public static string DestinationMedia_btnOK
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_btnOK");
			}
		}

		public static string DestinationMedia_gbConnectedMedia
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_gbConnectedMedia");
			}
		}

		public static string DestinationMedia_gbNetworkLocation
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_gbNetworkLocation");
			}
		}

		public static string DestinationMedia_gbRemovableMedia
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_gbRemovableMedia");
			}
		}

		/// <summary>
		/// The connected-media label and link are two keys, so the link text can differ from the
		/// label beside it.
		/// </summary>
		public static string DestinationMedia_lblConnectedMedia
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_lblConnectedMedia");
			}
		}

		public static string DestinationMedia_lblHeading
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_lblHeading");
			}
		}

		public static string DestinationMedia_lblNetworkLocation
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_lblNetworkLocation");
			}
		}

		public static string DestinationMedia_lblRemovableMedia
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_lblRemovableMedia");
			}
		}

        /// <summary>
        /// The three Header keys spell the network one NetworkMedia, while gbNetworkLocation and
        /// lblNetworkLocation say NetworkLocation. Each literal must be kept exactly as written.
        /// </summary>
        public static string DestinationMedia_lblRemovableMediaHeader
        {
            get
            {
                return FormStrings.Keys.GetString("DestinationMedia_lblRemovableMediaHeader");
            }
        }

        public static string DestinationMedia_lblConnectedMediaHeader
        {
            get
            {
                return FormStrings.Keys.GetString("DestinationMedia_lblConnectedMediaHeader");
            }
        }

        public static string DestinationMedia_lblNetworkMediaHeader
        {
            get
            {
                return FormStrings.Keys.GetString("DestinationMedia_lblNetworkMediaHeader");
            }
        }

		public static string DestinationMedia_lblSelectedLocation
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_lblSelectedLocation");
			}
		}

		/// <summary>
		/// Only connected media and network location have lnk keys among the media kinds; removable
		/// media has none.
		/// </summary>
		public static string DestinationMedia_lnkConnectedMedia
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_lnkConnectedMedia");
			}
		}

		public static string DestinationMedia_lnkNetworkLocation
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_lnkNetworkLocation");
			}
		}

        /// <summary>
        /// The quick archive link sits under DestinationMedia, not CustomizeSettings, despite the
        /// matching heading key there.
        /// </summary>
        public static string DestinationMedia_lnkQuickArchive
        {
            get
            {
                return FormStrings.Keys.GetString("DestinationMedia_lnkQuickArchive");
            }
        }

		public static string DestinationMedia_Text
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_Text");
			}
		}

		/// <summary>
		/// The selected location text box has its own key, separate from the label key above it.
		/// </summary>
		public static string DestinationMedia_txtSelectedLocation
		{
			get
			{
				return FormStrings.Keys.GetString("DestinationMedia_txtSelectedLocation");
			}
		}

		/// <summary>
		/// ErrorHeader has a single key and no Text key.
		/// </summary>
		public static string ErrorHeader_lblHeader
		{
			get
			{
				return FormStrings.Keys.GetString("ErrorHeader_lblHeader");
			}
		}

		/// <summary>
		/// ErrorInformation covers an OK button, a show-details link, message and details text
		/// boxes, and the form Text key. These are five lookups, one per control plus the form.
		/// </summary>
		public static string ErrorInformation_btnOK
		{
			get
			{
				return FormStrings.Keys.GetString("ErrorInformation_btnOK");
			}
		}

		public static string ErrorInformation_lnkShowDetails
		{
			get
			{
				return FormStrings.Keys.GetString("ErrorInformation_lnkShowDetails");
			}
		}

		public static string ErrorInformation_Text
		{
			get
			{
				return FormStrings.Keys.GetString("ErrorInformation_Text");
			}
		}

		/// <summary>
		/// The details text box key is separate from the lnkShowDetails key, so the link label and
		/// the box contents never share stored text.
		/// </summary>
		public static string ErrorInformation_txtDetails
		{
			get
			{
				return FormStrings.Keys.GetString("ErrorInformation_txtDetails");
			}
		}

		public static string ErrorInformation_txtMessage
		{
			get
			{
				return FormStrings.Keys.GetString("ErrorInformation_txtMessage");
			}
		}

		/// <summary>
		/// Errors has three column keys (Desc, Message, Title) beside its OK button, header label
		/// and Text key.
		/// </summary>
		public static string Errors_btnOK
		{
			get
			{
				return FormStrings.Keys.GetString("Errors_btnOK");
			}
		}

		public static string Errors_colDesc
		{
			get
			{
				return FormStrings.Keys.GetString("Errors_colDesc");
			}
		}

		public static string Errors_colMessage
		{
			get
			{
				return FormStrings.Keys.GetString("Errors_colMessage");
			}
		}

		public static string Errors_colTitle
		{
			get
			{
				return FormStrings.Keys.GetString("Errors_colTitle");
			}
		}

		public static string Errors_lblErrorHeader
		{
			get
			{
				return FormStrings.Keys.GetString("Errors_lblErrorHeader");
			}
		}

		public static string Errors_Text
		{
			get
			{
				return FormStrings.Keys.GetString("Errors_Text");
			}
		}

		public static string EULA_btnOK
		{
			get
			{
				return FormStrings.Keys.GetString("EULA_btnOK");
			}
		}

		public static string EULA_btnPrint
		{
			get
			{
				return FormStrings.Keys.GetString("EULA_btnPrint");
			}
		}

		public static string EULA_Text
		{
			get
			{
				return FormStrings.Keys.GetString("EULA_Text");
			}
		}

		/// <summary>
		/// The EULA body is read through one key like any short label. Its length is not limited
		/// here; whatever GetString returns is passed through.
		/// </summary>
		public static string EULA_txtEULA
		{
			get
			{
				return FormStrings.Keys.GetString("EULA_txtEULA");
			}
		}

		/// <summary>
		/// FindFiles has the largest group in this file: buttons, nine column keys, search labels,
		/// two numbered radio sets, two tab pages and three text boxes.
		/// </summary>
		public static string FindFiles_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_btnCancel");
			}
		}

		public static string FindFiles_btnSearch
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_btnSearch");
			}
		}

		/// <summary>
		/// Two ID columns, Lorneno and Archival, are separate keys. The Archival one uses the word
		/// Archival where most keys say Archive.
		/// </summary>
		public static string FindFiles_colLornenoFileID
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colLornenoFileID");
			}
		}

		public static string FindFiles_colArchivalFileID
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colArchivalFileID");
			}
		}

		public static string FindFiles_colFileState
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colFileState");
			}
		}

		/// <summary>
		/// The column key colLastArbussed is used as it stands; it sits beside colLastArchived and
		/// colModified as a third date-like column.
		/// </summary>
		public static string FindFiles_colLastArbussed
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colLastArbussed");
			}
		}

		public static string FindFiles_colLastArchived
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colLastArchived");
			}
		}

		public static string FindFiles_colModified
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colModified");
			}
		}

		public static string FindFiles_colName
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colName");
			}
		}

		public static string FindFiles_colPath
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colPath");
			}
		}

		public static string FindFiles_colSize
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colSize");
			}
		}

		public static string FindFiles_colType
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_colType");
			}
		}

		/// <summary>
		/// lblFrom and lblTo are single keys. If the same From and To wording is needed for both
		/// the time and size ranges, it comes from these two entries alone.
		/// </summary>
		public static string FindFiles_lblFrom
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_lblFrom");
			}
		}

		public static string FindFiles_lblHeader
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_lblHeader");
			}
		}

		public static string FindFiles_lblName
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_lblName");
			}
		}

		public static string FindFiles_lblNamePath
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_lblNamePath");
			}
		}

		public static string FindFiles_lblPath
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_lblPath");
			}
		}

		public static string FindFiles_lblSize
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_lblSize");
			}
		}

		public static string FindFiles_lblTime
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_lblTime");
			}
		}

		public static string FindFiles_lblTo
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_lblTo");
			}
		}

		/// <summary>
		/// The time options are five numbered keys, 0 to 4. A sixth option would need a
		/// FindFiles_rdbLornenoTime5 property and matching stored text.
		/// </summary>
		public static string FindFiles_rdbLornenoTime0
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbLornenoTime0");
			}
		}

		public static string FindFiles_rdbLornenoTime1
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbLornenoTime1");
			}
		}

		public static string FindFiles_rdbLornenoTime2
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbLornenoTime2");
			}
		}

		public static string FindFiles_rdbLornenoTime3
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbLornenoTime3");
			}
		}

		public static string FindFiles_rdbLornenoTime4
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbLornenoTime4");
			}
		}

		/// <summary>
		/// The size options mirror the time options with five keys, 0 to 4. The two sets share no
		/// entries, so rdbSize2 and rdbLornenoTime2 are unrelated.
		/// </summary>
		public static string FindFiles_rdbSize0
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbSize0");
			}
		}

		public static string FindFiles_rdbSize1
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbSize1");
			}
		}

		public static string FindFiles_rdbSize2
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbSize2");
			}
		}

		public static string FindFiles_rdbSize3
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbSize3");
			}
		}

		public static string FindFiles_rdbSize4
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_rdbSize4");
			}
		}

		/// <summary>
		/// Only tab pages 2 and 3 have keys here, and each is looked up by its numbered name.
		/// </summary>
		public static string FindFiles_simpleTabPage2
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_simpleTabPage2");
			}
		}

		public static string FindFiles_simpleTabPage3
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_simpleTabPage3");
			}
		}

		public static string FindFiles_Text
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_Text");
			}
		}

		/// <summary>
		/// The three FindFiles text box keys give starting text only. The search terms the user
		/// enters are not returned through them.
		/// </summary>
		public static string FindFiles_txtFileName
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_txtFileName");
			}
		}

		public static string FindFiles_txtFilePath
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_txtFilePath");
			}
		}

		public static string FindFiles_txtSize
		{
			get
			{
				return FormStrings.Keys.GetString("FindFiles_txtSize");
			}
		}

		/// <summary>
		/// LoginPanel and LoginPanelError are distinct prefixes, each with its own Text key. Text
		/// on the error form is not shared with the login form.
		/// </summary>
		public static string LoginPanel_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_btnCancel");
			}
		}

		public static string LoginPanel_btnOK
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_btnOK");
			}
		}

		public static string LoginPanel_chkRememberMe
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_chkRememberMe");
			}
		}

		public static string LoginPanel_lblCreate
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_lblCreate");
			}
		}

		/// <summary>
		/// The label key spells Emailid, while the text box key below spells EmailID. They are
		/// different strings and must each match their stored entry.
		/// </summary>
		public static string LoginPanel_lblEmailid
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_lblEmailid");
			}
		}

		public static string LoginPanel_lblHeading
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_lblHeading");
			}
		}

		public static string LoginPanel_lblNewUser
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_lblNewUser");
			}
		}

		public static string LoginPanel_lblPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_lblPassword");
			}
		}

		public static string LoginPanel_Text
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_Text");
			}
		}

		public static string LoginPanel_txtEmailID
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_txtEmailID");
			}
		}

		public static string LoginPanel_txtPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanel_txtPassword");
			}
		}

		/// <summary>
		/// The error form offers three buttons through three keys: ForgotPassword, NewUser and
		/// Retry.
		/// </summary>
		public static string LoginPanelError_btnForgotPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanelError_btnForgotPassword");
			}
		}

		public static string LoginPanelError_btnNewUser
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanelError_btnNewUser");
			}
		}

		public static string LoginPanelError_btnRetry
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanelError_btnRetry");
			}
		}

		public static string LoginPanelError_Text
		{
			get
			{
				return FormStrings.Keys.GetString("LoginPanelError_Text");
			}
		}

		/// <summary>
		/// MainPanel has six tbtn keys, arranged as CheckAll and ClearAll pairs. PCE has a Modified
		/// pair and a Missing pair, and PAE has only a Missing pair.
		/// </summary>
		public static string MainPanel_tbtnPCEModifiedCheckAll
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_tbtnPCEModifiedCheckAll");
			}
		}

		public static string MainPanel_tbtnPCEModifiedClearAll
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_tbtnPCEModifiedClearAll");
			}
		}

		public static string MainPanel_tbtnPCEMissingCheckAll
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_tbtnPCEMissingCheckAll");
			}
		}

		public static string MainPanel_tbtnPCEMissingClearAll
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_tbtnPCEMissingClearAll");
			}
		}

		public static string MainPanel_tbtnPAEMissingCheckAll
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_tbtnPAEMissingCheckAll");
			}
		}

		public static string MainPanel_tbtnPAEMissingClearAll
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_tbtnPAEMissingClearAll");
			}
		}

		/// <summary>
		/// The two index labels follow the Lorneno and Archive pairing used elsewhere, each read
		/// under its own key.
		/// </summary>
		public static string MainPanel_lblLornenoIndex
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_lblLornenoIndex");
			}
		}

		public static string MainPanel_lblArchiveIndex
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_lblArchiveIndex");
			}
		}

		/// <summary>
		/// MainPanel's grid has four Lorneno column keys here: FileID, FileName, FilePath and
		/// FileSize.
		/// </summary>
		public static string MainPanel_colLornenoFileID
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_colLornenoFileID");
			}
		}

		public static string MainPanel_colLornenoFileName
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_colLornenoFileName");
			}
		}

		public static string MainPanel_colLornenoFilePath
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_colLornenoFilePath");
			}
		}

		/// <summary>
		/// FileSize is the last key in this file. A new column label needs a property here and
		/// stored text under the same literal, or the lookup will not find it.
		/// </summary>
		public static string MainPanel_colLornenoFileSize
		{
			get
			{
				return FormStrings.Keys.GetString("MainPanel_colLornenoFileSize");
			}
		}
	}
}
