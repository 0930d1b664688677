/*
 * Returns user-interface captions as static read-only string properties, each of which passes a
 * fixed key literal to FormStrings.Keys.GetString and returns the result unchanged. Culture is the
 * only settable member, and it reads and writes FormStrings.Keys.Culture directly. The class keeps
 * no state of its own, so every getter asks Keys again on each read. This code relies only on Keys
 * having a CultureInfo Culture property and a GetString method that takes a key string. Set
 * Culture before reading captions that should follow it, because text already read and placed on
 * controls is not refreshed.
 */
using System.Globalization;

namespace Lorneno.Client.Resources
{
	public partial class FormStrings
	{
		/// <summary>
		/// Passes straight through to Keys.Culture with no check of its own, so null or any
		/// CultureInfo is handed on as given. Reading returns whatever Keys currently holds, not a
		/// copy kept here. Because the property is static, one assignment affects every caller of
		/// every property below from then on; there is no per-form or per-call culture.
		/// </summary>
		public static CultureInfo Culture
		{
			get
			{
				return FormStrings.Keys.Culture;
			}
			set
			{
				// The setter refreshes nothing itself. Strings read before this assignment keep
				// the text they had, so switching language means reading the captions again.
				FormStrings.Keys.Culture = value;
			}
		}

		/// <summary>
		/// Every property from here on follows one pattern: a getter-only static that calls
		/// GetString with a string literal on each read. The lookup uses that literal alone, so
		/// renaming the property leaves the key untouched. Changing the literal needs an entry
		/// under the new key in whatever Keys looks strings up from.
		/// </summary>
		public static string AboutPanel_btnOK
		{
			get
			{
				// Nothing is stored between reads, so the returned string reflects the state of
				// Keys at the moment of the call, including any change made since the previous
				// read.
				return FormStrings.Keys.GetString("AboutPanel_btnOK");
			}
		}

		/// <summary>
		/// The AboutPanel_ prefix keeps these keys apart from similarly named captions on other
		/// dialogs. AskNetworkPassword_btnOK further down, for example, is a separate key from
		/// AboutPanel_btnOK and changes independently.
		/// </summary>
		public static string AboutPanel_Description
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_Description");
			}
		}

		public static string AboutPanel_gbLicense
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_gbLicense");
			}
		}

		/// <summary>
		/// AboutPanel_Header and AboutPanel_lblHeader differ only by the lbl segment in the key, so
		/// they are two independent entries; editing the text of one leaves the other as it was.
		/// </summary>
		public static string AboutPanel_Header
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_Header");
			}
		}

		public static string AboutPanel_Help
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_Help");
			}
		}

		public static string AboutPanel_lblCopyrightInformation
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_lblCopyrightInformation");
			}
		}

		public static string AboutPanel_lblHeader
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_lblHeader");
			}
		}

		public static string AboutPanel_lblMachineName
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_lblMachineName");
			}
		}

		public static string AboutPanel_lblProductName
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_lblProductName");
			}
		}

		public static string AboutPanel_lblSoftwareLicense
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_lblSoftwareLicense");
			}
		}

		public static string AboutPanel_lblUserName
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_lblUserName");
			}
		}

		public static string AboutPanel_lnkEULA
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_lnkEULA");
			}
		}

		/// <summary>
		/// Several groups carry a _Text key: AboutPanel, AccountSummary, AddFiltersPanel,
		/// LornenoAdvancedOptions, LornenoFileProperties, LornenoKeywords, LornenoWizard,
		/// ArchivalReminder and ArchiveFileProperties. Each is looked up on its own, so wording
		/// meant to match has to be kept the same in each entry.
		/// </summary>
		public static string AboutPanel_Text
		{
			get
			{
				return FormStrings.Keys.GetString("AboutPanel_Text");
			}
		}

		/// <summary>
		/// The captions without a dialog prefix (Accessed, Archive, Archived, Archiving, Arbussing,
		/// ApplicationName, Lorneno) are not tied to any one form. Changing one of them changes it
		/// everywhere it is shown.
		/// </summary>
		public static string Accessed
		{
			get
			{
				// The key here is a bare word with no underscore segment at all, unlike the
				// dialog-prefixed entries around it.
				return FormStrings.Keys.GetString("Accessed");
			}
		}

		/// <summary>
		/// The account summary keeps two parallel sets, Lorneno_* and Archive_*. Several of them
		/// share a suffix (Index, IndexGroupHeader, InformationHeader, WatchedData), so check the
		/// middle segment before editing. An entry from one set placed on the other tab would still
		/// compile.
		/// </summary>
		public static string AccountSummary_Lorneno_ArbussedData
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_ArbussedData");
			}
		}

		/// <summary>
		/// Index, StorageIndex and IndexGroupHeader are three keys within the Lorneno set. The
		/// Archive set has its own Index and IndexGroupHeader but no StorageIndex, so the two sets
		/// do not line up one to one.
		/// </summary>
		public static string AccountSummary_Lorneno_Index
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_Index");
			}
		}

		public static string AccountSummary_Lorneno_IndexGroupHeader
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_IndexGroupHeader");
			}
		}

		public static string AccountSummary_Lorneno_InformationHeader
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_InformationHeader");
			}
		}

		/// <summary>
		/// The Lorneno set names its status header ServiceStatusHeader while the Archive set uses
		/// StatusHeader, so searching for one key name will not turn up its counterpart on the
		/// other tab.
		/// </summary>
		public static string AccountSummary_Lorneno_ServiceStatusHeader
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_ServiceStatusHeader");
			}
		}

		public static string AccountSummary_Lorneno_StorageIndex
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_StorageIndex");
			}
		}

		/// <summary>
		/// TotalSpace, UsedSpace and UnusedSpace are three separate lookups. Nothing here derives
		/// one caption from another, so a wording change to one of them does not carry over to the
		/// rest.
		/// </summary>
		public static string AccountSummary_Lorneno_TotalSpace
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_TotalSpace");
			}
		}

		public static string AccountSummary_Lorneno_UnArbussedData
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_UnArbussedData");
			}
		}

		public static string AccountSummary_Lorneno_UnusedSpace
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_UnusedSpace");
			}
		}

		public static string AccountSummary_Lorneno_UsedSpace
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_UsedSpace");
			}
		}

		/// <summary>
		/// The wizard has a similar caption under LornenoWizard_lblInfoValidUpto. The two keys are
		/// unrelated as far as the lookup goes, so both need editing if their wording should match.
		/// </summary>
		public static string AccountSummary_Lorneno_ValidUntil
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_ValidUntil");
			}
		}

		public static string AccountSummary_Lorneno_WatchedData
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Lorneno_WatchedData");
			}
		}

		/// <summary>
		/// The Archive set starts here. Its data captions use ArchivedData and UnArchivedData where
		/// the Lorneno set uses ArbussedData and UnArbussedData, so these pairs cannot be matched
		/// by suffix alone.
		/// </summary>
		public static string AccountSummary_Archive_ArchivedData
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_ArchivedData");
			}
		}

		public static string AccountSummary_Archive_Index
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_Index");
			}
		}

		public static string AccountSummary_Archive_IndexGroupHeader
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_IndexGroupHeader");
			}
		}

		public static string AccountSummary_Archive_InformationHeader
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_InformationHeader");
			}
		}

		/// <summary>
		/// The schedule captions come in full and incremental pairs: LastFullArchive with
		/// LastIncrementalArchive, and NextScheduledFullArchive with
		/// NextScheduledIncrementalArchive. Each member of a pair is its own entry, so parallel
		/// wording has to be kept by hand.
		/// </summary>
		public static string AccountSummary_Archive_LastFullArchive
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_LastFullArchive");
			}
		}

		public static string AccountSummary_Archive_LastIncrementalArchive
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_LastIncrementalArchive");
			}
		}

		public static string AccountSummary_Archive_NextScheduledFullArchive
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_NextScheduledFullArchive");
			}
		}

		public static string AccountSummary_Archive_NextScheduledIncrementalArchive
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_NextScheduledIncrementalArchive");
			}
		}

		/// <summary>
		/// Four No* keys follow: NoFullArchival and NoIncrementalArchival, then NoLastFullArchival
		/// and NoLastIncrementalArchival. Only the Last segment separates the second pair from the
		/// first, and each of the four has its own text.
		/// </summary>
		public static string AccountSummary_Archive_NoFullArchival
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_NoFullArchival");
			}
		}

		public static string AccountSummary_Archive_NoIncrementalArchival
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_NoIncrementalArchival");
			}
		}

		public static string AccountSummary_Archive_NoLastFullArchival
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_NoLastFullArchival");
			}
		}

		public static string AccountSummary_Archive_NoLastIncrementalArchival
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_NoLastIncrementalArchival");
			}
		}

		public static string AccountSummary_Archive_StatusHeader
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_StatusHeader");
			}
		}

		public static string AccountSummary_Archive_UnArchivedData
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_UnArchivedData");
			}
		}

		public static string AccountSummary_Archive_WatchedData
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Archive_WatchedData");
			}
		}

		/// <summary>
		/// The remaining captions of this dialog (Close, Description, Header, Help, Text and the
		/// two tpg entries) carry no Lorneno_ or Archive_ segment, so they sit outside both
		/// parallel sets.
		/// </summary>
		public static string AccountSummary_Close
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Close");
			}
		}

		public static string AccountSummary_Description
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Description");
			}
		}

		public static string AccountSummary_Header
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Header");
			}
		}

		public static string AccountSummary_Help
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Help");
			}
		}

		public static string AccountSummary_Text
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_Text");
			}
		}

		/// <summary>
		/// In the two tpg keys, Lorneno and Archive follow the tpg segment rather than standing
		/// directly after AccountSummary_ as they do in the parallel sets above. A search on the
		/// AccountSummary_Lorneno_ or AccountSummary_Archive_ stem therefore misses them.
		/// </summary>
		public static string AccountSummary_tpgLornenoInformation
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_tpgLornenoInformation");
			}
		}

		public static string AccountSummary_tpgArchiveInformation
		{
			get
			{
				return FormStrings.Keys.GetString("AccountSummary_tpgArchiveInformation");
			}
		}

		/// <summary>
		/// The AddFiltersPanel_ group names its column caption colFileTypes, while the wizard
		/// further down uses clmDesc, clmIP, clmName and columnHeader1. Each key is taken
		/// literally, so the two naming styles are not interchangeable.
		/// </summary>
		public static string AddFiltersPanel_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("AddFiltersPanel_btnCancel");
			}
		}

		public static string AddFiltersPanel_btnNext
		{
			get
			{
				return FormStrings.Keys.GetString("AddFiltersPanel_btnNext");
			}
		}

		public static string AddFiltersPanel_colFileTypes
		{
			get
			{
				return FormStrings.Keys.GetString("AddFiltersPanel_colFileTypes");
			}
		}

		public static string AddFiltersPanel_lblDescription
		{
			get
			{
				return FormStrings.Keys.GetString("AddFiltersPanel_lblDescription");
			}
		}

		public static string AddFiltersPanel_lblHeading
		{
			get
			{
				return FormStrings.Keys.GetString("AddFiltersPanel_lblHeading");
			}
		}

		public static string AddFiltersPanel_lblMessage
		{
			get
			{
				return FormStrings.Keys.GetString("AddFiltersPanel_lblMessage");
			}
		}

		public static string AddFiltersPanel_Text
		{
			get
			{
				return FormStrings.Keys.GetString("AddFiltersPanel_Text");
			}
		}

		/// <summary>
		/// ApplicationName and Lorneno are two unprefixed keys read independently. Neither getter
		/// falls back on the other, so if both should show the same text, each entry must be set to
		/// it.
		/// </summary>
		public static string ApplicationName
		{
			get
			{
				return FormStrings.Keys.GetString("ApplicationName");
			}
		}

		public static string Lorneno
		{
			get
			{
				return FormStrings.Keys.GetString("Lorneno");
			}
		}

		/// <summary>
		/// This group shares field names with the wizard: ProxyServerName, ServerPort, UserName,
		/// Password, DomainName, Authentication and ProxySettings occur under both prefixes. Every
		/// key is still separate, so a caption changed here keeps its old text in the wizard.
		/// </summary>
		public static string LornenoAdvancedOptions_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_btnCancel");
			}
		}

		/// <summary>
		/// The confirm key here ends in btnOkay, whereas AboutPanel and AskNetworkPassword use
		/// btnOK and ArchivalAdvancedOptions uses btnOk. GetString receives each literal as
		/// written, so these are distinct keys that each need their own stored entry.
		/// </summary>
		public static string LornenoAdvancedOptions_btnOkay
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_btnOkay");
			}
		}

		public static string LornenoAdvancedOptions_btnReset
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_btnReset");
			}
		}

		public static string LornenoAdvancedOptions_chkAuthentication
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_chkAuthentication");
			}
		}

		public static string LornenoAdvancedOptions_chkProxySettings
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_chkProxySettings");
			}
		}

		public static string LornenoAdvancedOptions_gbProxyDetails
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_gbProxyDetails");
			}
		}

		public static string LornenoAdvancedOptions_lblDomainName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_lblDomainName");
			}
		}

		public static string LornenoAdvancedOptions_lblPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_lblPassword");
			}
		}

		public static string LornenoAdvancedOptions_lblProxyServerName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_lblProxyServerName");
			}
		}

		public static string LornenoAdvancedOptions_lblServerPort
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_lblServerPort");
			}
		}

		public static string LornenoAdvancedOptions_lblUserName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_lblUserName");
			}
		}

		public static string LornenoAdvancedOptions_Text
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_Text");
			}
		}

		/// <summary>
		/// LornenoAdvancedOptions has txtDomainName alongside lblDomainName, but the wizard has
		/// only lblDomainName. A wizard field matching this one would need a new key and property.
		/// </summary>
		public static string LornenoAdvancedOptions_txtDomainName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_txtDomainName");
			}
		}

		public static string LornenoAdvancedOptions_txtPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_txtPassword");
			}
		}

		public static string LornenoAdvancedOptions_txtProxyServerName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_txtProxyServerName");
			}
		}

		public static string LornenoAdvancedOptions_txtServerPort
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_txtServerPort");
			}
		}

		public static string LornenoAdvancedOptions_txtUserName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAdvancedOptions_txtUserName");
			}
		}

		/// <summary>
		/// The LornenoAgent_ keys include two ni entries, niLorneno and niLornenoAgent. They differ
		/// only by the Agent suffix and are looked up separately.
		/// </summary>
		public static string LornenoAgent_lblMessage
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAgent_lblMessage");
			}
		}

		public static string LornenoAgent_mnuAboutLorneno
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAgent_mnuAboutLorneno");
			}
		}

		public static string LornenoAgent_mnuExit
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAgent_mnuExit");
			}
		}

		public static string LornenoAgent_mnuSupport
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAgent_mnuSupport");
			}
		}

		public static string LornenoAgent_mnuShowLorneno
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAgent_mnuShowLorneno");
			}
		}

		public static string LornenoAgent_niLorneno
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAgent_niLorneno");
			}
		}

		public static string LornenoAgent_niLornenoAgent
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoAgent_niLornenoAgent");
			}
		}

		/// <summary>
		/// LornenoFileProperties and ArchiveFileProperties further down share suffixes such as
		/// btnClose, gbFileProperties, lblFileName, lblLocation, lblFileSize, lnkOpenFile, Text,
		/// txtFileName and txtFileSize. Each sits under its own prefix, so the two dialogs can
		/// carry different wording for the same field.
		/// </summary>
		public static string LornenoFileProperties_btnClose
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_btnClose");
			}
		}

		/// <summary>
		/// The status captions here are chkArbussed and chkUnArbussed, while ArchiveFileProperties
		/// uses cbArchived and cbUnarchived, with a different prefix and a lower-case a in
		/// Unarchived. None of these names is derived from another.
		/// </summary>
		public static string LornenoFileProperties_chkArbussed
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_chkArbussed");
			}
		}

		public static string LornenoFileProperties_chkPrivate
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_chkPrivate");
			}
		}

		public static string LornenoFileProperties_chkPublished
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_chkPublished");
			}
		}

		public static string LornenoFileProperties_chkShared
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_chkShared");
			}
		}

		public static string LornenoFileProperties_chkUnArbussed
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_chkUnArbussed");
			}
		}

		public static string LornenoFileProperties_gbLornenoStatus
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_gbLornenoStatus");
			}
		}

		public static string LornenoFileProperties_gbFileProperties
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_gbFileProperties");
			}
		}

		/// <summary>
		/// lblDesc sits beside txtDescription and lnkEditDesc, so both the short and the long form
		/// of the word are in use. Match each key by its exact literal rather than by pattern.
		/// </summary>
		public static string LornenoFileProperties_lblDesc
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_lblDesc");
			}
		}

		public static string LornenoFileProperties_lblFileName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_lblFileName");
			}
		}

		public static string LornenoFileProperties_lblKeywords
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_lblKeywords");
			}
		}

		public static string LornenoFileProperties_lblLocation
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_lblLocation");
			}
		}

		public static string LornenoFileProperties_lnkEditDesc
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_lnkEditDesc");
			}
		}

		public static string LornenoFileProperties_lnkEditKeywords
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_lnkEditKeywords");
			}
		}

		public static string LornenoFileProperties_lnkOpenFile
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_lnkOpenFile");
			}
		}

		public static string LornenoFileProperties_Text
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_Text");
			}
		}

		public static string LornenoFileProperties_txtDescription
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_txtDescription");
			}
		}

		public static string LornenoFileProperties_txtFileName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_txtFileName");
			}
		}

		public static string LornenoFileProperties_txtFileSize
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_txtFileSize");
			}
		}

		public static string LornenoFileProperties_txtKeywords
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_txtKeywords");
			}
		}

		public static string LornenoFileProperties_txtLocation
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_txtLocation");
			}
		}

		/// <summary>
		/// lblFileSize appears after the txt entries instead of next to the other lbl keys. Where a
		/// property sits has no effect on its lookup.
		/// </summary>
		public static string LornenoFileProperties_lblFileSize
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoFileProperties_lblFileSize");
			}
		}

		/// <summary>
		/// LornenoKeywords shares lblDesc, lblFileName, lblKeywords, txtDescription and txtKeywords
		/// with LornenoFileProperties by suffix. It uses txtName where the properties dialog uses
		/// txtFileName, and each prefix resolves to its own entries.
		/// </summary>
		public static string LornenoKeywords_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoKeywords_btnCancel");
			}
		}

		public static string LornenoKeywords_btnDone
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoKeywords_btnDone");
			}
		}

		public static string LornenoKeywords_lblDesc
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoKeywords_lblDesc");
			}
		}

		public static string LornenoKeywords_lblFileName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoKeywords_lblFileName");
			}
		}

		public static string LornenoKeywords_lblKeywords
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoKeywords_lblKeywords");
			}
		}

		public static string LornenoKeywords_Text
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoKeywords_Text");
			}
		}

		public static string LornenoKeywords_txtDescription
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoKeywords_txtDescription");
			}
		}

		public static string LornenoKeywords_txtKeywords
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoKeywords_txtKeywords");
			}
		}

		public static string LornenoKeywords_txtName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoKeywords_txtName");
			}
		}

		/// <summary>
		/// Arbussing sits between the keyword and wizard groups although its key has no dialog
		/// prefix; its position says nothing about which form reads it.
		/// </summary>
		public static string Arbussing
		{
			get
			{
				return FormStrings.Keys.GetString("Arbussing");
			}
		}

		/// <summary>
		/// The wizard group is the largest block of keys. It holds the login, registration, device,
		/// server and proxy captions under the single LornenoWizard_ prefix, so no two of its
		/// captions can share a suffix.
		/// </summary>
		public static string LornenoWizard_btnBack
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_btnBack");
			}
		}

		public static string LornenoWizard_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_btnCancel");
			}
		}

		public static string LornenoWizard_btnNext
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_btnNext");
			}
		}

		public static string LornenoWizard_btnRefresh
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_btnRefresh");
			}
		}

		public static string LornenoWizard_btnReset
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_btnReset");
			}
		}

		public static string LornenoWizard_chkAuthentication
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_chkAuthentication");
			}
		}

		/// <summary>
		/// chkEnterProxy, chkProxySettings and lnkProxy, along with rdbAddProxyAutomatically and
		/// rdbAddProxyManually below, are separate keys that all mention the proxy. Each must be
		/// edited under its exact name.
		/// </summary>
		public static string LornenoWizard_chkEnterProxy
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_chkEnterProxy");
			}
		}

		public static string LornenoWizard_chkProxySettings
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_chkProxySettings");
			}
		}

		public static string LornenoWizard_chkRememberMe
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_chkRememberMe");
			}
		}

		/// <summary>
		/// Keys such as chkSecure1, columnHeader1 and groupBox2 carry a digit as part of the
		/// literal. Nothing in this class uses the digit as an index; it is only part of the key
		/// string.
		/// </summary>
		public static string LornenoWizard_chkSecure1
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_chkSecure1");
			}
		}

		public static string LornenoWizard_clmDesc
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_clmDesc");
			}
		}

		public static string LornenoWizard_clmIP
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_clmIP");
			}
		}

		public static string LornenoWizard_clmName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_clmName");
			}
		}

		public static string LornenoWizard_columnHeader1
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_columnHeader1");
			}
		}

		public static string LornenoWizard_gpbProxyDetails
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_gpbProxyDetails");
			}
		}

		public static string LornenoWizard_gpbServerDetails
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_gpbServerDetails");
			}
		}

		public static string LornenoWizard_groupBox2
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_groupBox2");
			}
		}

		public static string LornenoWizard_lblAccountInfo
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblAccountInfo");
			}
		}

		public static string LornenoWizard_lblAlreadyAddedDesc
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblAlreadyAddedDesc");
			}
		}

		/// <summary>
		/// This key ends in a lower-case device while its neighbours capitalise each word. The
		/// literal is passed exactly as written, so the stored entry must use the same spelling.
		/// </summary>
		public static string LornenoWizard_lblAlreadyAddeddevice
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblAlreadyAddeddevice");
			}
		}

		public static string LornenoWizard_lblAlreadyAddedName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblAlreadyAddedName");
			}
		}

		public static string LornenoWizard_lblCongrats
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblCongrats");
			}
		}

		public static string LornenoWizard_lblDeviceDesc
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblDeviceDesc");
			}
		}

		public static string LornenoWizard_lblDeviceName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblDeviceName");
			}
		}

		public static string LornenoWizard_lblDomainName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblDomainName");
			}
		}

		public static string LornenoWizard_lblEmailID
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblEmailID");
			}
		}

		public static string LornenoWizard_lblEx
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblEx");
			}
		}

		public static string LornenoWizard_lblInfoEmailID
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblInfoEmailID");
			}
		}

		public static string LornenoWizard_lblInfoPwd
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblInfoPwd");
			}
		}

		public static string LornenoWizard_lblInfoSpaceAvail
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblInfoSpaceAvail");
			}
		}

		public static string LornenoWizard_lblInfoValidUpto
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblInfoValidUpto");
			}
		}

		public static string LornenoWizard_lblLogin
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblLogin");
			}
		}

		public static string LornenoWizard_lblLoginDetails
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblLoginDetails");
			}
		}

		/// <summary>
		/// This key has lb rather than lbl before NewUserDetails, and the property name and the
		/// literal agree, so a search for lblNewUserDetails finds neither.
		/// </summary>
		public static string LornenoWizard_lbNewUserDetails
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lbNewUserDetails");
			}
		}

		public static string LornenoWizard_lblLoginInfo
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblLoginInfo");
			}
		}

		public static string LornenoWizard_lblNewDevice
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblNewDevice");
			}
		}

		public static string LornenoWizard_lblNewUsertext
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblNewUsertext");
			}
		}

		public static string LornenoWizard_lblPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblPassword");
			}
		}

		public static string LornenoWizard_lblProxyServerName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblProxyServerName");
			}
		}

		/// <summary>
		/// The wizard has both lblPassword and lblPwd, and later both txtPassword and txtPwd, as
		/// distinct keys. Changing the wording of one pair leaves the other as it was.
		/// </summary>
		public static string LornenoWizard_lblPwd
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblPwd");
			}
		}

		/// <summary>
		/// The registration keys use a Reg segment. lblRegConfirm goes with txtRegConfirmPassword
		/// below, whose suffix is longer, so the label key and the field key are not built from a
		/// shared stem.
		/// </summary>
		public static string LornenoWizard_lblRegConfirm
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblRegConfirm");
			}
		}

		public static string LornenoWizard_lblRegEmail
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblRegEmail");
			}
		}

		public static string LornenoWizard_lblRegFirstName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblRegFirstName");
			}
		}

		public static string LornenoWizard_lblRegister
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblRegister");
			}
		}

		public static string LornenoWizard_lblRegLastName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblRegLastName");
			}
		}

		public static string LornenoWizard_lblRegPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblRegPassword");
			}
		}

		public static string LornenoWizard_lblSelectLornenoServer
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblSelectLornenoServer");
			}
		}

		public static string LornenoWizard_lblServerName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblServerName");
			}
		}

		public static string LornenoWizard_lblServerPort
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblServerPort");
			}
		}

		public static string LornenoWizard_lblService
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblService");
			}
		}

		/// <summary>
		/// lblSteps1, lblSteps2 and lblSteps3 are three fixed keys. Nothing here builds a key from
		/// a step number, so adding a step means adding a new property with its own literal.
		/// </summary>
		public static string LornenoWizard_lblSteps1
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblSteps1");
			}
		}

		public static string LornenoWizard_lblSteps2
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblSteps2");
			}
		}

		public static string LornenoWizard_lblSteps3
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblSteps3");
			}
		}

		public static string LornenoWizard_lblUserName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lblUserName");
			}
		}

		public static string LornenoWizard_lnkCreateAccount
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lnkCreateAccount");
			}
		}

		public static string LornenoWizard_lnkLogin
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lnkLogin");
			}
		}

		public static string LornenoWizard_lnkProxy
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_lnkProxy");
			}
		}

		/// <summary>
		/// rdbAddNewDevice and rdbAlreadyAddedDevice are independent entries, as are lblNewDevice,
		/// lblAlreadyAddeddevice and txtAlreadyAddedDesc, so the two choices and their related
		/// labels each need their own translation.
		/// </summary>
		public static string LornenoWizard_rdbAddNewDevice
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_rdbAddNewDevice");
			}
		}

		public static string LornenoWizard_rdbAddProxyAutomatically
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_rdbAddProxyAutomatically");
			}
		}

		public static string LornenoWizard_rdbAddProxyManually
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_rdbAddProxyManually");
			}
		}

		public static string LornenoWizard_rdbAlreadyAddedDevice
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_rdbAlreadyAddedDevice");
			}
		}

		public static string LornenoWizard_Text
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_Text");
			}
		}

		public static string LornenoWizard_txtAlreadyAddedDesc
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtAlreadyAddedDesc");
			}
		}

		public static string LornenoWizard_txtDeviceDescription
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtDeviceDescription");
			}
		}

		public static string LornenoWizard_txtDeviceName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtDeviceName");
			}
		}

		public static string LornenoWizard_txtEmailID
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtEmailID");
			}
		}

		public static string LornenoWizard_txtPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtPassword");
			}
		}

		public static string LornenoWizard_txtProxyServerName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtProxyServerName");
			}
		}

		public static string LornenoWizard_txtPwd
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtPwd");
			}
		}

		public static string LornenoWizard_txtRegConfirmPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtRegConfirmPassword");
			}
		}

		public static string LornenoWizard_txtRegEmail
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtRegEmail");
			}
		}

		public static string LornenoWizard_txtRegFirstName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtRegFirstName");
			}
		}

		public static string LornenoWizard_txtRegLastName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtRegLastName");
			}
		}

		public static string LornenoWizard_txtRegPassword
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtRegPassword");
			}
		}

		/// <summary>
		/// txtServerName and txtProxyServerName differ in the key only by the Proxy segment. There
		/// is a txtServerPort but no proxy counterpart to it among the wizard keys.
		/// </summary>
		public static string LornenoWizard_txtServerName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtServerName");
			}
		}

		public static string LornenoWizard_txtServerPort
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtServerPort");
			}
		}

		public static string LornenoWizard_txtService
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtService");
			}
		}

		public static string LornenoWizard_txtUserName
		{
			get
			{
				return FormStrings.Keys.GetString("LornenoWizard_txtUserName");
			}
		}

		/// <summary>
		/// ArchivalAdvancedOptions has no _Text entry, while the ArchivalReminder group that
		/// follows has one. A matching entry for this group would need a new key and property.
		/// </summary>
		public static string ArchivalAdvancedOptions_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalAdvancedOptions_btnCancel");
			}
		}

		public static string ArchivalAdvancedOptions_btnOk
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalAdvancedOptions_btnOk");
			}
		}

		public static string ArchivalAdvancedOptions_chkSelectCompression
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalAdvancedOptions_chkSelectCompression");
			}
		}

		public static string ArchivalAdvancedOptions_chkSelectEncryption
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalAdvancedOptions_chkSelectEncryption");
			}
		}

		public static string ArchivalAdvancedOptions_gbAdvancedOptions
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalAdvancedOptions_gbAdvancedOptions");
			}
		}

		public static string ArchivalAdvancedOptions_lblHeading
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalAdvancedOptions_lblHeading");
			}
		}

		/// <summary>
		/// The reminder keys pair rdbFullArchive with rdbIncrementalArchive. The account summary
		/// draws the same full and incremental distinction under different names, so the two places
		/// are edited separately.
		/// </summary>
		public static string ArchivalReminder_btnDismiss
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalReminder_btnDismiss");
			}
		}

		public static string ArchivalReminder_btnSnooze
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalReminder_btnSnooze");
			}
		}

		public static string ArchivalReminder_btnStartArchive
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalReminder_btnStartArchive");
			}
		}

		public static string ArchivalReminder_gbReminder
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalReminder_gbReminder");
			}
		}

		public static string ArchivalReminder_gbSnooze
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalReminder_gbSnooze");
			}
		}

		public static string ArchivalReminder_lblFor
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalReminder_lblFor");
			}
		}

		public static string ArchivalReminder_rdbFullArchive
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalReminder_rdbFullArchive");
			}
		}

		public static string ArchivalReminder_rdbIncrementalArchive
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalReminder_rdbIncrementalArchive");
			}
		}

		public static string ArchivalReminder_Text
		{
			get
			{
				return FormStrings.Keys.GetString("ArchivalReminder_Text");
			}
		}

		/// <summary>
		/// Archive, Archived and Archiving differ only in their word ending, and each getter looks
		/// up its own entry.
		/// </summary>
		public static string Archive
		{
			get
			{
				return FormStrings.Keys.GetString("Archive");
			}
		}

		public static string Archived
		{
			get
			{
				return FormStrings.Keys.GetString("Archived");
			}
		}

		/// <summary>
		/// This group reports state through lblStatus, cbArchived and cbUnarchived and has no Desc
		/// or Keywords keys, so it is not a full copy of the LornenoFileProperties group.
		/// </summary>
		public static string ArchiveFileProperties_btnClose
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_btnClose");
			}
		}

		public static string ArchiveFileProperties_cbArchived
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_cbArchived");
			}
		}

		public static string ArchiveFileProperties_cbUnarchived
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_cbUnarchived");
			}
		}

		public static string ArchiveFileProperties_gbFileProperties
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_gbFileProperties");
			}
		}

		public static string ArchiveFileProperties_lblFileName
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_lblFileName");
			}
		}

		public static string ArchiveFileProperties_lblLocation
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_lblLocation");
			}
		}

		public static string ArchiveFileProperties_lblStatus
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_lblStatus");
			}
		}

		public static string ArchiveFileProperties_lblFileSize
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_lblFileSize");
			}
		}

		public static string ArchiveFileProperties_lnkOpenFile
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_lnkOpenFile");
			}
		}

		public static string ArchiveFileProperties_Text
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_Text");
			}
		}

		public static string ArchiveFileProperties_txtFileName
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_txtFileName");
			}
		}

		public static string ArchiveFileProperties_txtFileSize
		{
			get
			{
				return FormStrings.Keys.GetString("ArchiveFileProperties_txtFileSize");
			}
		}

		public static string Archiving
		{
			get
			{
				return FormStrings.Keys.GetString("Archiving");
			}
		}

		/// <summary>
		/// The AskNetworkPassword_ group ends the class with btnCancel, btnOK and
		/// gbNetworkCredentials. Its btnCancel is one of several Cancel keys here, alongside
		/// AddFiltersPanel, LornenoAdvancedOptions, LornenoKeywords, LornenoWizard and
		/// ArchivalAdvancedOptions, and each is resolved on its own.
		/// </summary>
		public static string AskNetworkPassword_btnCancel
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_btnCancel");
			}
		}

		public static string AskNetworkPassword_btnOK
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_btnOK");
			}
		}

		public static string AskNetworkPassword_gbNetworkCredentials
		{
			get
			{
				return FormStrings.Keys.GetString("AskNetworkPassword_gbNetworkCredentials");
			}
		}
	}
}
