/*
 * Maps fixed key strings to text by handing each key to FormStrings.Keys.GetString every time a
 * property is read and returning the result unchanged. Every member here is a static, get-only
 * string property whose getter holds a single string literal, and that literal, not the property
 * name, is what the lookup uses. The keys follow a prefix-plus-suffix pattern, such as a panel
 * name followed by a control or item fragment, but nothing in the code builds or parses that
 * pattern; each key is written out in full. No state is kept and no call order is needed: getters
 * are independent, nothing is cached, and how an unknown key or a culture change behaves is
 * decided by Keys.GetString, not by these getters.
 */
using System.Text;

namespace Lorneno.Client.Resources
{
    public partial class FormStrings {
        /// <summary>
        /// Each read calls GetString again rather than returning a stored value, so the caller gets
        /// whatever GetString returns at that moment. The getter adds no fallback, trimming,
        /// formatting or null check. For example, reading this property twice makes two GetString
        /// calls, both with the key "OperationSummary_FilesRetrievedSuccessfully".
        /// </summary>
        public static string OperationSummary_FilesRetrievedSuccessfully {
            get {
                // The literal is the lookup key; the property name only lets C# code reach it.
                // Renaming the property keeps lookups working as long as callers are updated.
                // Editing the literal needs a resource entry with exactly the new text, including
                // case and underscores.
                return FormStrings.Keys.GetString("OperationSummary_FilesRetrievedSuccessfully");
            }
        }
    
        /// <summary>
        /// HideDetails and ShowDetails further down are two separate keys. A caller switching
        /// between the two labels reads each property on its own, and changing one entry's text
        /// never changes the other.
        /// </summary>
        public static string OperationSummary_HideDetails {
            get {
                return FormStrings.Keys.GetString("OperationSummary_HideDetails");
            }
        }
    
        /// <summary>
        /// Fragments such as lbl, btn, tbtn, mnu, col, cmb, gb, gpb, lnk, chk, txt and pgb are part
        /// of the key text as it stands. Copy them exactly when a new getter is added beside these,
        /// because the lookup matches the whole literal and nothing here corrects a near miss.
        /// </summary>
        public static string OperationSummary_lblErrorHeader {
            get {
                return FormStrings.Keys.GetString("OperationSummary_lblErrorHeader");
            }
        }
    
        /// <summary>
        /// TotalData and TotalFiles are unrelated entries that share a prefix. The
        /// OperationSummary_ prefix exists only inside each literal, so code has no grouping object
        /// and no way to list the OperationSummary set; every key has to be named one by one.
        /// </summary>
        public static string OperationSummary_lblTotalData {
            get {
                return FormStrings.Keys.GetString("OperationSummary_lblTotalData");
            }
        }
    
        public static string OperationSummary_lblTotalFiles {
            get {
                return FormStrings.Keys.GetString("OperationSummary_lblTotalFiles");
            }
        }
    
        /// <summary>
        /// Restoration_Title and Retrieval_Title, like RestoredData and RetrievedData below, are
        /// four independent keys. The caller picks which property to read; nothing here chooses a
        /// restoration or retrieval text for it.
        /// </summary>
        public static string OperationSummary_Restoration_Title {
            get {
                return FormStrings.Keys.GetString("OperationSummary_Restoration_Title");
            }
        }
    
        public static string OperationSummary_RestoredData {
            get {
                return FormStrings.Keys.GetString("OperationSummary_RestoredData");
            }
        }
    
        public static string OperationSummary_Retrieval_Title {
            get {
                return FormStrings.Keys.GetString("OperationSummary_Retrieval_Title");
            }
        }
    
        public static string OperationSummary_RetrievedData {
            get {
                return FormStrings.Keys.GetString("OperationSummary_RetrievedData");
            }
        }
    
        public static string OperationSummary_ShowDetails {
            get {
                return FormStrings.Keys.GetString("OperationSummary_ShowDetails");
            }
        }
        
        /// <summary>
        /// PAEConflictPanel_btnCancel, PAEReadOnlyConflictPanel_btnCancel,
        /// ReadOnlyConflictPanel_btnCancel, QuickShare_btnCancel, RemovableMedia_btnCancel,
        /// SpaceExceeded_btnCancel, LornenoPublish_btnCancel, PublishedContent_btnCancel and
        /// TempDriveInput_btnCancel are nine separate entries. Changing the cancel text for one
        /// panel changes only what the getter with that key returns.
        /// </summary>
        public static string PAEConflictPanel_btnCancel {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_btnCancel");
            }
        }
        
        public static string PAEConflictPanel_btnDone {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_btnDone");
            }
        }
        
        /// <summary>
        /// The column headers are numbered 1 to 9, nine keys in all, while the cmb..._Item lists
        /// elsewhere start at 0. The number lives only inside the literal. A tenth header would
        /// need both a new columnHeader10 getter and a resource entry with that exact name.
        /// </summary>
        public static string PAEConflictPanel_columnHeader1 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_columnHeader1");
            }
        }
        
        public static string PAEConflictPanel_columnHeader2 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_columnHeader2");
            }
        }
        
        public static string PAEConflictPanel_columnHeader3 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_columnHeader3");
            }
        }
        
        public static string PAEConflictPanel_columnHeader4 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_columnHeader4");
            }
        }
        
        public static string PAEConflictPanel_columnHeader5 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_columnHeader5");
            }
        }
        
        public static string PAEConflictPanel_columnHeader6 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_columnHeader6");
            }
        }
        
        public static string PAEConflictPanel_columnHeader7 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_columnHeader7");
            }
        }
        
        public static string PAEConflictPanel_columnHeader8 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_columnHeader8");
            }
        }
        
        /// <summary>
        /// columnHeader9 closes the numbered run. Because the digits are inside string literals, a
        /// caller cannot loop over these headers by index; each is reached through its own property
        /// name.
        /// </summary>
        public static string PAEConflictPanel_columnHeader9 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_columnHeader9");
            }
        }
        
        public static string PAEConflictPanel_lblDescription {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_lblDescription");
            }
        }
        
        /// <summary>
        /// menuItem4 is the only numbered menu key in this group, while the other menu keys join
        /// mnu to a word. The 4 is just part of the key text and indexes nothing shown.
        /// </summary>
        public static string PAEConflictPanel_menuItem4 {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_menuItem4");
            }
        }
        
        /// <summary>
        /// The four mnu keys and the tbtnOverwrite, tbtnSaveAs and tbtnSkip keys below use matching
        /// words but are separate entries. A menu text and its toolbar counterpart can therefore
        /// differ, and a wording change meant for both needs two resource edits.
        /// </summary>
        public static string PAEConflictPanel_mnuCancel {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_mnuCancel");
            }
        }
        
        public static string PAEConflictPanel_mnuOverwrite {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_mnuOverwrite");
            }
        }
        
        public static string PAEConflictPanel_mnuSaveAs {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_mnuSaveAs");
            }
        }
        
        public static string PAEConflictPanel_mnuSkip {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_mnuSkip");
            }
        }
        
        /// <summary>
        /// ClearAll and SelectAll appear under five prefixes in these getters. PAEConflictPanel,
        /// PAEReadOnlyConflictPanel and ReadOnlyConflictPanel use tbtn keys, and LornenoPublish and
        /// PublishedContent use lnk keys. That makes ten keys in all, each resolved on its own.
        /// </summary>
        public static string PAEConflictPanel_tbtnClearAll {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_tbtnClearAll");
            }
        }
        
        public static string PAEConflictPanel_tbtnOverwrite {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_tbtnOverwrite");
            }
        }
        
        public static string PAEConflictPanel_tbtnSaveAs {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_tbtnSaveAs");
            }
        }
        
        public static string PAEConflictPanel_tbtnSelectAll {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_tbtnSelectAll");
            }
        }
        
        public static string PAEConflictPanel_tbtnSkip {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_tbtnSkip");
            }
        }
        
        /// <summary>
        /// Ten keys end in _Text: PAEConflictPanel, PasswordPanel, QuickShare, RemovableMedia,
        /// SpaceExceeded, ArchivalAdvancedOptions, PublishedContent, LornenoPublish,
        /// CustomizeLorneno and CustomizeArchive. The shared suffix is a convention inside the
        /// literals only, and no code here builds a key from a prefix plus "_Text".
        /// </summary>
        public static string PAEConflictPanel_Text {
            get {
                return FormStrings.Keys.GetString("PAEConflictPanel_Text");
            }
        }
        
        /// <summary>
        /// The PAEReadOnlyConflictPanel and ReadOnlyConflictPanel groups list the same nine
        /// suffixes in the same order: btnCancel, btnDone, colLornenoFileID, colFileName,
        /// colRetrievalLocation, colType, lblDescription, tbtnClearAll and tbtnSelectAll. That
        /// gives eighteen keys whose texts can drift apart, so keep both groups in step if the two
        /// panels should read alike.
        /// </summary>
        public static string PAEReadOnlyConflictPanel_btnCancel {
            get {
                return FormStrings.Keys.GetString("PAEReadOnlyConflictPanel_btnCancel");
            }
        }
        
        public static string PAEReadOnlyConflictPanel_btnDone {
            get {
                return FormStrings.Keys.GetString("PAEReadOnlyConflictPanel_btnDone");
            }
        }
        
        /// <summary>
        /// The "LornenoFileID" part belongs to the key. The ReadOnlyConflictPanel column has the
        /// same spelling, but the two are still distinct keys.
        /// </summary>
        public static string PAEReadOnlyConflictPanel_colLornenoFileID {
            // This literal begins with PAE. Dropping those three letters would turn it into the
            // ReadOnlyConflictPanel_colLornenoFileID key that another getter already reads, so
            // both properties would return the same entry.
            get {
                return FormStrings.Keys.GetString("PAEReadOnlyConflictPanel_colLornenoFileID");
            }
        }
        
        public static string PAEReadOnlyConflictPanel_colFileName {
            get {
                return FormStrings.Keys.GetString("PAEReadOnlyConflictPanel_colFileName");
            }
        }
        
        /// <summary>
        /// The col keys in this group name columns by word, such as FileName, RetrievalLocation and
        /// Type, unlike the numbered columnHeader keys of PAEConflictPanel. A caller needs no
        /// numbering to pick the right text.
        /// </summary>
        public static string PAEReadOnlyConflictPanel_colRetrievalLocation {
            get {
                return FormStrings.Keys.GetString("PAEReadOnlyConflictPanel_colRetrievalLocation");
            }
        }
        
        public static string PAEReadOnlyConflictPanel_colType {
            get {
                return FormStrings.Keys.GetString("PAEReadOnlyConflictPanel_colType");
            }
        }
        
        public static string PAEReadOnlyConflictPanel_lblDescription {
            get {
                return FormStrings.Keys.GetString("PAEReadOnlyConflictPanel_lblDescription");
            }
        }
        
        public static string PAEReadOnlyConflictPanel_tbtnClearAll {
            get {
                return FormStrings.Keys.GetString("PAEReadOnlyConflictPanel_tbtnClearAll");
            }
        }
        
        public static string PAEReadOnlyConflictPanel_tbtnSelectAll {
            get {
                return FormStrings.Keys.GetString("PAEReadOnlyConflictPanel_tbtnSelectAll");
            }
        }
        
        /// <summary>
        /// PasswordPanel_btnOK ends in upper-case OK, as does RemovableMedia_btnOK, while
        /// TempDriveInput_btnOk ends in Ok. Copy each key with the case it has, because the literal
        /// is passed to GetString exactly as written.
        /// </summary>
        public static string PasswordPanel_btnCancel {
            get {
                return FormStrings.Keys.GetString("PasswordPanel_btnCancel");
            }
        }
        
        public static string PasswordPanel_btnOK {
            get {
                return FormStrings.Keys.GetString("PasswordPanel_btnOK");
            }
        }
        
        public static string PasswordPanel_lblHeading {
            get {
                return FormStrings.Keys.GetString("PasswordPanel_lblHeading");
            }
        }
        
        public static string PasswordPanel_lblPwd {
            get {
                return FormStrings.Keys.GetString("PasswordPanel_lblPwd");
            }
        }
        
        public static string PasswordPanel_Text {
            get {
                return FormStrings.Keys.GetString("PasswordPanel_Text");
            }
        }
        
        /// <summary>
        /// txtPassword is a text key like any other: its value comes from GetString, and this
        /// getter does not read, store or check any password.
        /// </summary>
        public static string PasswordPanel_txtPassword {
            get {
                return FormStrings.Keys.GetString("PasswordPanel_txtPassword");
            }
        }
        
        /// <summary>
        /// There are 34 QuickShare keys here: 24 from Bcc to UsedContacts, seven cmbValidity items,
        /// and chkNotify, lblFilesList and lblConfirmation, which sit near the end. Where a getter
        /// is placed in the class has no effect on lookup.
        /// </summary>
        public static string QuickShare_Bcc {
            get {
                return FormStrings.Keys.GetString("QuickShare_Bcc");
            }
        }
        
        public static string QuickShare_Cc {
            get {
                return FormStrings.Keys.GetString("QuickShare_Cc");
            }
        }
        
        public static string QuickShare_Certify {
            get {
                return FormStrings.Keys.GetString("QuickShare_Certify");
            }
        }
        
        public static string QuickShare_Description {
            get {
                return FormStrings.Keys.GetString("QuickShare_Description");
            }
        }
        
        public static string QuickShare_Header {
            get {
                return FormStrings.Keys.GetString("QuickShare_Header");
            }
        }
        
        public static string QuickShare_Help {
            get {
                return FormStrings.Keys.GetString("QuickShare_Help");
            }
        }
        
        public static string QuickShare_SelectedFileView {
            get {
                return FormStrings.Keys.GetString("QuickShare_SelectedFileView");
            }
        }
        
        public static string QuickShare_SelectionExplorer {
            get {
                return FormStrings.Keys.GetString("QuickShare_SelectionExplorer");
            }
        }
        
        /// <summary>
        /// QuickShare_Share and QuickShare_btnShare end in the same word but are two keys. A caller
        /// that wants the btnShare text has to read that property, since neither getter falls back
        /// to the other.
        /// </summary>
        public static string QuickShare_Share {
            get {
                return FormStrings.Keys.GetString("QuickShare_Share");
            }
        }
        
        public static string QuickShare_SharedFiles {
            get {
                return FormStrings.Keys.GetString("QuickShare_SharedFiles");
            }
        }
        
        /// <summary>
        /// ShareValidity and the seven cmbValidity items below are not linked in code. The heading
        /// text and each choice text are fetched one key at a time.
        /// </summary>
        public static string QuickShare_ShareValidity {
            get {
                return FormStrings.Keys.GetString("QuickShare_ShareValidity");
            }
        }
        
        public static string QuickShare_ShortMessage {
            get {
                return FormStrings.Keys.GetString("QuickShare_ShortMessage");
            }
        }
        
        public static string QuickShare_Subject {
            get {
                return FormStrings.Keys.GetString("QuickShare_Subject");
            }
        }
        
        public static string QuickShare_Text {
            get {
                return FormStrings.Keys.GetString("QuickShare_Text");
            }
        }
        
        public static string QuickShare_Name {
            get {
                return FormStrings.Keys.GetString("QuickShare_Name");
            }
        }
        
        public static string QuickShare_Size {
            get {
                return FormStrings.Keys.GetString("QuickShare_Size");
            }
        }
        
        public static string QuickShare_NoItems {
            get {
                return FormStrings.Keys.GetString("QuickShare_NoItems");
            }
        }
        
        public static string QuickShare_Keywords {
            get {
                return FormStrings.Keys.GetString("QuickShare_Keywords");
            }
        }
        
        public static string QuickShare_btnShare {
            get {
                return FormStrings.Keys.GetString("QuickShare_btnShare");
            }
        }
        
        public static string QuickShare_btnCancel {
            get {
                return FormStrings.Keys.GetString("QuickShare_btnCancel");
            }
        }
        
         public static string QuickShare_lblPasswordProtection {
            get {
                return FormStrings.Keys.GetString("QuickShare_lblPasswordProtection");
            }
        }
        
        public static string QuickShare_To {
            get {
                return FormStrings.Keys.GetString("QuickShare_To");
            }
        }

        public static string QuickShare_TotalSize {
            get {
                return FormStrings.Keys.GetString("QuickShare_TotalSize");
            }
        }

        public static string QuickShare_UsedContacts {
            get {
                return FormStrings.Keys.GetString("QuickShare_UsedContacts");
            }
        }
        
        /// <summary>
        /// Item0 to Item6 give seven choice texts. The digit is inside the literal, so code that
        /// wants choice n cannot index into these properties and must read each by name. For
        /// example, the fourth choice, counting from Item0, is QuickShare_cmbValidity_Item3.
        /// </summary>
        public static string QuickShare_cmbValidity_Item0 {
            get {
                return FormStrings.Keys.GetString("QuickShare_cmbValidity_Item0");
            }
        }
        
        public static string QuickShare_cmbValidity_Item1 {
            get {
                return FormStrings.Keys.GetString("QuickShare_cmbValidity_Item1");
            }
        }
        
        public static string QuickShare_cmbValidity_Item2 {
            get {
                return FormStrings.Keys.GetString("QuickShare_cmbValidity_Item2");
            }
        }
        
        public static string QuickShare_cmbValidity_Item3 {
            get {
                return FormStrings.Keys.GetString("QuickShare_cmbValidity_Item3");
            }
        }
        
        public static string QuickShare_cmbValidity_Item4 {
            get {
                return FormStrings.Keys.GetString("QuickShare_cmbValidity_Item4");
            }
        }
        
        public static string QuickShare_cmbValidity_Item5 {
            get {
                return FormStrings.Keys.GetString("QuickShare_cmbValidity_Item5");
            }
        }
        
        /// <summary>
        /// Item6 is the last validity key. An eighth choice would need an Item7 getter and an Item7
        /// resource entry added together, following the same zero-based count.
        /// </summary>
        public static string QuickShare_cmbValidity_Item6 {
            get {
                return FormStrings.Keys.GetString("QuickShare_cmbValidity_Item6");
            }
        }
        
        /// <summary>
        /// These ReadOnlyConflictPanel keys have no PAE prefix and resolve to their own entries,
        /// apart from the PAEReadOnlyConflictPanel set above, even though the suffixes match one
        /// for one.
        /// </summary>
        public static string ReadOnlyConflictPanel_btnCancel {
            get {
                return FormStrings.Keys.GetString("ReadOnlyConflictPanel_btnCancel");
            }
        }
        
        public static string ReadOnlyConflictPanel_btnDone {
            get {
                return FormStrings.Keys.GetString("ReadOnlyConflictPanel_btnDone");
            }
        }
        
        public static string ReadOnlyConflictPanel_colLornenoFileID {
            get {
                return FormStrings.Keys.GetString("ReadOnlyConflictPanel_colLornenoFileID");
            }
        }
        
        public static string ReadOnlyConflictPanel_colFileName {
            get {
                return FormStrings.Keys.GetString("ReadOnlyConflictPanel_colFileName");
            }
        }
        
        public static string ReadOnlyConflictPanel_colRetrievalLocation {
            get {
                return FormStrings.Keys.GetString("ReadOnlyConflictPanel_colRetrievalLocation");
            }
        }
        
        public static string ReadOnlyConflictPanel_colType {
            get {
                return FormStrings.Keys.GetString("ReadOnlyConflictPanel_colType");
            }
        }
        
        public static string ReadOnlyConflictPanel_lblDescription {
            get {
                return FormStrings.Keys.GetString("ReadOnlyConflictPanel_lblDescription");
            }
        }
        
        public static string ReadOnlyConflictPanel_tbtnClearAll {
            get {
                return FormStrings.Keys.GetString("ReadOnlyConflictPanel_tbtnClearAll");
            }
        }
        
        public static string ReadOnlyConflictPanel_tbtnSelectAll {
            get {
                return FormStrings.Keys.GetString("ReadOnlyConflictPanel_tbtnSelectAll");
            }
        }
        
        /// <summary>
        /// RemovableMedia has nine keys here. cbEjectMedia and cbVerifyData only supply caption
        /// text; these getters do not decide whether ejecting or verifying happens.
        /// </summary>
        public static string RemovableMedia_btnCancel {
            get {
                return FormStrings.Keys.GetString("RemovableMedia_btnCancel");
            }
        }
        
        public static string RemovableMedia_btnOK {
            get {
                return FormStrings.Keys.GetString("RemovableMedia_btnOK");
            }
        }
        
        public static string RemovableMedia_cbEjectMedia {
            get {
                return FormStrings.Keys.GetString("RemovableMedia_cbEjectMedia");
            }
        }
        
        public static string RemovableMedia_cbVerifyData {
            get {
                return FormStrings.Keys.GetString("RemovableMedia_cbVerifyData");
            }
        }
        
        /// <summary>
        /// This key uses gpb, while the group keys under CustomizeArchive and CustomizeLorneno use
        /// gb. Each literal must be copied as it stands, because neither form is translated into
        /// the other.
        /// </summary>
        public static string RemovableMedia_gpbWriterDetails {
            get {
                return FormStrings.Keys.GetString("RemovableMedia_gpbWriterDetails");
            }
        }
        
        public static string RemovableMedia_lblHeading {
            get {
                return FormStrings.Keys.GetString("RemovableMedia_lblHeading");
            }
        }
        
        public static string RemovableMedia_lblSelectWriter {
            get {
                return FormStrings.Keys.GetString("RemovableMedia_lblSelectWriter");
            }
        }
        
        public static string RemovableMedia_lblWritingSpeed {
            get {
                return FormStrings.Keys.GetString("RemovableMedia_lblWritingSpeed");
            }
        }
        
        public static string RemovableMedia_Text {
            get {
                return FormStrings.Keys.GetString("RemovableMedia_Text");
            }
        }
        
        /// <summary>
        /// SpaceExceeded has four keys: btnCancel, btnExtendedSpace, Text and lblDescription. Their
        /// order here carries no meaning, and a long description entry leaves the _Text value
        /// untouched.
        /// </summary>
        public static string SpaceExceeded_btnCancel {
            get {
                return FormStrings.Keys.GetString("SpaceExceeded_btnCancel");
            }
        }
        
        public static string SpaceExceeded_btnExtendedSpace {
            get {
                return FormStrings.Keys.GetString("SpaceExceeded_btnExtendedSpace");
            }
        }
        
        public static string SpaceExceeded_Text {
            get {
                return FormStrings.Keys.GetString("SpaceExceeded_Text");
            }
        }
        
        public static string SpaceExceeded_lblDescription {
            get {
                return FormStrings.Keys.GetString("SpaceExceeded_lblDescription");
            }
        }
        
        /// <summary>
        /// The bare UnArbussed key and Globals_LornenoFileState_UnArbussed further down are
        /// different keys. Changing one text leaves the other unchanged. "Arbussed" is used as it
        /// stands and is spelled the same way in every key that contains it.
        /// </summary>
        public static string UnArbussed {
            // The next getter reads UnArchived. The two bare keys differ in spelling and in entry,
            // and neither is derived from the other.
            get {
                return FormStrings.Keys.GetString("UnArbussed");
            }
        }
        
        /// <summary>
        /// The bare UnArchived key is also separate from Globals_ArchiveFileState_UnArchived
        /// further down, so the two can return different text.
        /// </summary>
        public static string UnArchived {
            get {
                return FormStrings.Keys.GetString("UnArchived");
            }
        }
        
        /// <summary>
        /// WarningHeader_lblHeader shares no entry with OperationSummary_lblErrorHeader or
        /// AboutPanel_lblWarning, even though their names look alike. Each getter reads only its
        /// own key.
        /// </summary>
        public static string WarningHeader_lblHeader {
            get {
                return FormStrings.Keys.GetString("WarningHeader_lblHeader");
            }
        }
        
        /// <summary>
        /// There are six LornenoFileState keys: UnArbussed, Arbussed, Arbussing, Modified, Deleted
        /// and IsDirty. The six ArchiveFileState keys below use the same suffixes, but each key is
        /// looked up on its own, so a state text has to be edited in both groups if both are to
        /// change.
        /// </summary>
        public static string Globals_LornenoFileState_UnArbussed {
            // Only three suffixes, Modified, Deleted and IsDirty, are spelled the same in the
            // LornenoFileState and ArchiveFileState sets. The other three pairs are UnArbussed
            // with UnArchived, Arbussed with Archived, and Arbussing with Archiving.
            get {
                return FormStrings.Keys.GetString("Globals_LornenoFileState_UnArbussed");
            }
        }
        
        public static string Globals_LornenoFileState_Arbussed {
            get {
                return FormStrings.Keys.GetString("Globals_LornenoFileState_Arbussed");
            }
        }
        
        public static string Globals_LornenoFileState_Arbussing {
            get {
                return FormStrings.Keys.GetString("Globals_LornenoFileState_Arbussing");
            }
        }
        
        public static string Globals_LornenoFileState_Modified {
            get {
                return FormStrings.Keys.GetString("Globals_LornenoFileState_Modified");
            }
        }
        
        public static string Globals_LornenoFileState_Deleted {
            get {
                return FormStrings.Keys.GetString("Globals_LornenoFileState_Deleted");
            }
        }
        
        /// <summary>
        /// IsDirty ends the LornenoFileState run. Mapping a state value to one of these six getters
        /// is left to callers, since nothing here turns a state into a key.
        /// </summary>
        public static string Globals_LornenoFileState_IsDirty {
            get {
                return FormStrings.Keys.GetString("Globals_LornenoFileState_IsDirty");
            }
        }
        
        /// <summary>
        /// The ArchiveFileState keys start here. They match the LornenoFileState set one for one
        /// by suffix, and none of them shares a resource entry with it.
        /// </summary>
        public static string Globals_ArchiveFileState_UnArchived {
            // As an example of their independence, editing the Globals_ArchiveFileState_Deleted
            // entry changes only what that getter returns, and Globals_LornenoFileState_Deleted
            // keeps its own text.
            get {
                return FormStrings.Keys.GetString("Globals_ArchiveFileState_UnArchived");
            }
        }
        
        public static string Globals_ArchiveFileState_Archived {
            get {
                return FormStrings.Keys.GetString("Globals_ArchiveFileState_Archived");
            }
        }
        
        public static string Globals_ArchiveFileState_Archiving {
            get {
                return FormStrings.Keys.GetString("Globals_ArchiveFileState_Archiving");
            }
        }
        
        public static string Globals_ArchiveFileState_Modified {
            get {
                return FormStrings.Keys.GetString("Globals_ArchiveFileState_Modified");
            }
        }
        
        public static string Globals_ArchiveFileState_Deleted {
            get {
                return FormStrings.Keys.GetString("Globals_ArchiveFileState_Deleted");
            }
        }
        
        public static string Globals_ArchiveFileState_IsDirty {
            get {
                return FormStrings.Keys.GetString("Globals_ArchiveFileState_IsDirty");
            }
        }
        
        /// <summary>
        /// From here on, CustomizeArchive, FindFiles, CustomizeLorneno, MainPanel and other
        /// prefixes are interleaved rather than grouped. Declaration order has no effect on lookup,
        /// so a new getter can go anywhere, but searching by key prefix is the reliable way to find
        /// related entries.
        /// </summary>
        public static string CustomizeArchive_btnWatchLocations {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_btnWatchLocations");
            }
        }
        
        /// <summary>
        /// There are three size choices, Item0 to Item2, and the five date choices further down are
        /// cmbDateOptions Item0 to Item4. Both lists count from 0, so the n-th choice is Item(n-1);
        /// for example, the third size option is Item2.
        /// </summary>
        public static string FindFiles_cmbSizeOptions_Item0 {
            get {
                return FormStrings.Keys.GetString("FindFiles_cmbSizeOptions_Item0");
            }
        }
        
        public static string FindFiles_cmbSizeOptions_Item1 {
            get {
                return FormStrings.Keys.GetString("FindFiles_cmbSizeOptions_Item1");
            }
        }
        
        public static string FindFiles_cmbSizeOptions_Item2 {
            get {
                return FormStrings.Keys.GetString("FindFiles_cmbSizeOptions_Item2");
            }
        }
        
        /// <summary>
        /// The btn and gb keys come in pairs. In CustomizeLorneno they are ProxyDetails, FileTypes,
        /// LornenoSchedule and WatchLocations, and in CustomizeArchive they are WatchLocations,
        /// FileTypes, AdvancedOptions and ArchiveSchedule. In each pair the btn key and the gb key
        /// are separate entries.
        /// </summary>
        public static string CustomizeLorneno_btnProxyDetails {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_btnProxyDetails");
            }
        }
        
        public static string CustomizeArchive_gbFileTypes {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_gbFileTypes");
            }
        }
        
        /// <summary>
        /// ArchivalAdvancedOptions_Text, CustomizeArchive_gbAdvancedOptions and
        /// CustomizeArchive_btnAdvancedOptions are three keys that share the words AdvancedOptions.
        /// Each is resolved on its own.
        /// </summary>
        public static string ArchivalAdvancedOptions_Text {
            get {
                return FormStrings.Keys.GetString("ArchivalAdvancedOptions_Text");
            }
        }
        
        /// <summary>
        /// This is the only CustomizeSettings key here. It is separate from the gbWatchLocations
        /// keys of CustomizeLorneno and CustomizeArchive despite the shared words.
        /// </summary>
        public static string CustomizeSettings_gbLornenoShallowWatchLocations {
            get {
                return FormStrings.Keys.GetString("CustomizeSettings_gbLornenoShallowWatchLocations");
            }
        }
        
        /// <summary>
        /// Four MainPanel_lvwLorneno keys are spread through this part of the class. Three begin
        /// with lvwLornenoModified and one with lvwLornenoMissing, and each is looked up by its
        /// full literal.
        /// </summary>
        public static string MainPanel_lvwLornenoModifiedKeywords {
            get {
                return FormStrings.Keys.GetString("MainPanel_lvwLornenoModifiedKeywords");
            }
        }
        
        public static string CustomizeArchive_btnFileTypes {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_btnFileTypes");
            }
        }
        
        public static string CustomizeLorneno_btnFileTypes {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_btnFileTypes");
            }
        }
        
        public static string AboutPanel_lblWarning {
            get {
                return FormStrings.Keys.GetString("AboutPanel_lblWarning");
            }
        }

        public static string MainPanel_lnkSendCourier {
            get {
                return FormStrings.Keys.GetString("MainPanel_lnkSendCourier");
            }
        }

        public static string CustomizeLorneno_btnLornenoSchedule {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_btnLornenoSchedule");
            }
        }

        /// <summary>
        /// LornenoWizard_txtDomainName and ConnectionError_DomainName both end in DomainName but
        /// are two entries. A wording change for one screen does not reach the other.
        /// </summary>
        public static string LornenoWizard_txtDomainName {
            get {
                return FormStrings.Keys.GetString("LornenoWizard_txtDomainName");
            }
        }

        public static string MainPanel_lvwLornenoMissingKeywords {
            get {
                return FormStrings.Keys.GetString("MainPanel_lvwLornenoMissingKeywords");
            }
        }

        public static string CustomizeArchive_gbWatchLocations {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_gbWatchLocations");
            }
        }

        public static string CustomizeArchive_gbAdvancedOptions {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_gbAdvancedOptions");
            }
        }

        public static string CustomizeLorneno_gbProxyDetails {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_gbProxyDetails");
            }
        }


        /// <summary>
        /// This key and MainPanel_pgbLornenoIndex_TextEnd are two distinct entries for two
        /// progress bars. Each one ends in "TextEnd" and has its own text.
        /// </summary>
        public static string MainPanel_pgbArchivalIndex_TextEnd {
            // The other TextEnd key comes later, after the FindFiles date options. The two sit
            // apart but are read in the same way, each by its own literal.
            get {
                return FormStrings.Keys.GetString("MainPanel_pgbArchivalIndex_TextEnd");
            }
        }
  
        /// <summary>
        /// The bare Arbussed key is separate from Globals_LornenoFileState_Arbussed. There is no
        /// bare Arbussing key, so the "Arbussing" text only exists in the prefixed form.
        /// </summary>
        public static string Arbussed {
            // Like UnArbussed, this bare key returns its own entry. A caller showing this state
            // must choose between this getter and Globals_LornenoFileState_Arbussed, because
            // nothing here maps one to the other.
            get {
                return FormStrings.Keys.GetString("Arbussed");
            }
        }
        
        /// <summary>
        /// FileOpenError has no panel prefix, like the bare state keys. The getter only returns
        /// text; it does not open files or raise errors.
        /// </summary>
        public static string FileOpenError {
            get {
                return FormStrings.Keys.GetString("FileOpenError");
            }
        }
        
        public static string CustomizeArchive_btnAdvancedOptions {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_btnAdvancedOptions");
            }
        }
        
        /// <summary>
        /// CustomizeArchive_lblMain and CustomizeLorneno_lblMain are two entries. Changing the main
        /// label of one customize screen leaves the other unchanged.
        /// </summary>
        public static string CustomizeArchive_lblMain {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_lblMain");
            }
        }
        
        public static string CustomizeArchive_btnArchiveSchedule {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_btnArchiveSchedule");
            }
        }
        
        public static string CustomizeLorneno_gbLornenoSchedule {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_gbLornenoSchedule");
            }
        }
        
        public static string CustomizeLorneno_gbWatchLocations {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_gbWatchLocations");
            }
        }
        
        public static string MainPanel_lvwLornenoModifiedCompressedSize {
            get {
                return FormStrings.Keys.GetString("MainPanel_lvwLornenoModifiedCompressedSize");
            }
        }
        
        /// <summary>
        /// There are five date choices, Item0 to Item4, so the last one is Item4, not Item5. The
        /// count starts at 0, as it does in the size options above.
        /// </summary>
        public static string FindFiles_cmbDateOptions_Item0 {
            get {
                return FormStrings.Keys.GetString("FindFiles_cmbDateOptions_Item0");
            }
        }
        
        public static string FindFiles_cmbDateOptions_Item1 {
            get {
                return FormStrings.Keys.GetString("FindFiles_cmbDateOptions_Item1");
            }
        }
        
        public static string FindFiles_cmbDateOptions_Item2 {
            get {
                return FormStrings.Keys.GetString("FindFiles_cmbDateOptions_Item2");
            }
        }
        
        public static string FindFiles_cmbDateOptions_Item3 {
            get {
                return FormStrings.Keys.GetString("FindFiles_cmbDateOptions_Item3");
            }
        }
        
        public static string FindFiles_cmbDateOptions_Item4 {
            get {
                return FormStrings.Keys.GetString("FindFiles_cmbDateOptions_Item4");
            }
        }
        
        public static string MainPanel_pgbLornenoIndex_TextEnd {
            get {
                return FormStrings.Keys.GetString("MainPanel_pgbLornenoIndex_TextEnd");
            }
        }
        
        public static string CustomizeLorneno_lblMain {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_lblMain");
            }
        }
        
        public static string CustomizeLorneno_gbFileTypes {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_gbFileTypes");
            }
        }
        
        public static string CustomizeArchive_gbArchiveSchedule {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_gbArchiveSchedule");
            }
        }
        
        /// <summary>
        /// This txt key, like PasswordPanel_txtPassword and LornenoWizard_txtDomainName, returns a
        /// stored string. The getter has no link to any value a user enters.
        /// </summary>
        public static string ArchiveFileProperties_txtLocation {
            get {
                return FormStrings.Keys.GetString("ArchiveFileProperties_txtLocation");
            }
        }
        
        public static string CustomizeLorneno_btnWatchLocations {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_btnWatchLocations");
            }
        }
        
        /// <summary>
        /// LornenoPublish has nineteen keys. colDescription, colFileName and colKeywords exist
        /// under both LornenoPublish and PublishedContent, while colSize and colPublishedName exist
        /// only under LornenoPublish, and every one is its own entry.
        /// </summary>
        public static string LornenoPublish_lnkSecure {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_lnkSecure");
            }
        }
        
        public static string LornenoPublish_lnkClearAll {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_lnkClearAll");
            }
        }
        
        public static string LornenoPublish_colDescription {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_colDescription");
            }
        }
        
        public static string LornenoPublish_btnCancel {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_btnCancel");
            }
        }
        
        public static string LornenoPublish_btnView {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_btnView");
            }
        }
        
        public static string LornenoPublish_btnHelp {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_btnHelp");
            }
        }
        
        public static string LornenoPublish_chkInvalidContent {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_chkInvalidContent");
            }
        }
        
        public static string LornenoPublish_lnkSelectAll {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_lnkSelectAll");
            }
        }
        
        public static string LornenoPublish_colSize {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_colSize");
            }
        }
        
        public static string LornenoPublish_lnkLornenoLibrary {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_lnkLornenoLibrary");
            }
        }
        
        public static string LornenoPublish_btnPublish {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_btnPublish");
            }
        }
        
        public static string LornenoPublish_colFileName {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_colFileName");
            }
        }
        
        public static string LornenoPublish_lnkWhyPublish {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_lnkWhyPublish");
            }
        }
        
        public static string LornenoPublish_colKeywords {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_colKeywords");
            }
        }
        
        public static string LornenoPublish_lblHeading {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_lblHeading");
            }
        }
        
        public static string LornenoPublish_colPublishedName {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_colPublishedName");
            }
        }
        
        /// <summary>
        /// lblFiles matches the start of lblFilesToPublish only as text. The lookup uses the full
        /// literal, so these are two unrelated entries.
        /// </summary>
        public static string LornenoPublish_lblFiles {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_lblFiles");
            }
        }
        
        public static string LornenoPublish_lblFilesToPublish {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_lblFilesToPublish");
            }
        }
        
        /// <summary>
        /// PublishedContent_btnUnpublish and PublishedContent_lnkQUnPublish differ in fragment and
        /// also in capitalising Unpublish against UnPublish. Copy each key exactly as written when
        /// referencing it.
        /// </summary>
        public static string PublishedContent_Text {
            get {
                return FormStrings.Keys.GetString("PublishedContent_Text");
            }
        }
        
        public static string PublishedContent_btnUnpublish {
            get {
                return FormStrings.Keys.GetString("PublishedContent_btnUnpublish");
            }
        }
        
        public static string PublishedContent_lnkClearAll {
            get {
                return FormStrings.Keys.GetString("PublishedContent_lnkClearAll");
            }
        }
        
        public static string PublishedContent_colDescription {
            get {
                return FormStrings.Keys.GetString("PublishedContent_colDescription");
            }
        }
        
        public static string PublishedContent_btnCancel {
            get {
                return FormStrings.Keys.GetString("PublishedContent_btnCancel");
            }
        }
        
        public static string PublishedContent_lnkQUnPublish {
            get {
                return FormStrings.Keys.GetString("PublishedContent_lnkQUnPublish");
            }
        }
        
        public static string PublishedContent_btnHelp {
            get {
                return FormStrings.Keys.GetString("PublishedContent_btnHelp");
            }
        }
        
        public static string PublishedContent_lnkSelectAll {
            get {
                return FormStrings.Keys.GetString("PublishedContent_lnkSelectAll");
            }
        }
        
        public static string PublishedContent_lblDescription {
            get {
                return FormStrings.Keys.GetString("PublishedContent_lblDescription");
            }
        }
        
        public static string PublishedContent_colFileName {
            get {
                return FormStrings.Keys.GetString("PublishedContent_colFileName");
            }
        }
        
        public static string PublishedContent_colKeywords {
            get {
                return FormStrings.Keys.GetString("PublishedContent_colKeywords");
            }
        }
        
        public static string PublishedContent_lblHeading {
            get {
                return FormStrings.Keys.GetString("PublishedContent_lblHeading");
            }
        }
        
        public static string MainPanel_lvwLornenoModifiedCheck {
            get {
                return FormStrings.Keys.GetString("MainPanel_lvwLornenoModifiedCheck");
            }
        }
        
        /// <summary>
        /// The seven scheduler choices, Item0 to Item6, are keyed under "cmbLornenoScheduler". The
        /// parking list below uses the different stem "cmParkingScheduler". Each stem must be
        /// copied exactly, or the lookup will not match.
        /// </summary>
        public static string CustomizeLorneno_cmbLornenoScheduler_Item0 {
            // The two scheduler lists hold seven entries each, fourteen keys in all, numbered
            // Item0 to Item6. For example, the fourth parking choice is read through
            // CustomizeLorneno_cmParkingScheduler_Item3.
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmbLornenoScheduler_Item0");
            }
        }
        
        public static string CustomizeLorneno_cmbLornenoScheduler_Item1 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmbLornenoScheduler_Item1");
            }
        }
        
        public static string CustomizeLorneno_cmbLornenoScheduler_Item2 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmbLornenoScheduler_Item2");
            }
        }
        
        public static string CustomizeLorneno_cmbLornenoScheduler_Item3 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmbLornenoScheduler_Item3");
            }
        }
        
        public static string CustomizeLorneno_cmbLornenoScheduler_Item4 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmbLornenoScheduler_Item4");
            }
        }
        
        public static string CustomizeLorneno_cmbLornenoScheduler_Item5 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmbLornenoScheduler_Item5");
            }
        }
        
        /// <summary>
        /// Item6 is the last Lorneno scheduler choice. The parking list that follows restarts at
        /// Item0 under its own stem.
        /// </summary>
        public static string CustomizeLorneno_cmbLornenoScheduler_Item6 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmbLornenoScheduler_Item6");
            }
        }
        
        public static string CustomizeLorneno_cmParkingScheduler_Item0 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmParkingScheduler_Item0");
            }
        }
        
        public static string CustomizeLorneno_cmParkingScheduler_Item1 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmParkingScheduler_Item1");
            }
        }
        
        public static string CustomizeLorneno_cmParkingScheduler_Item2 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmParkingScheduler_Item2");
            }
        }
        
        public static string CustomizeLorneno_cmParkingScheduler_Item3 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmParkingScheduler_Item3");
            }
        }
        
        public static string CustomizeLorneno_cmParkingScheduler_Item4 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmParkingScheduler_Item4");
            }
        }
        
        public static string CustomizeLorneno_cmParkingScheduler_Item5 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmParkingScheduler_Item5");
            }
        }
        
        public static string CustomizeLorneno_cmParkingScheduler_Item6 {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_cmParkingScheduler_Item6");
            }
        }
        
        public static string CustomizeLorneno_pgbCalculator {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_pgbCalculator");
            }
        }
        
        public static string LornenoPublish_Text {
            get {
                return FormStrings.Keys.GetString("LornenoPublish_Text");
            }
        }
        
        public static string CustomizeLorneno_Text {
            get {
                return FormStrings.Keys.GetString("CustomizeLorneno_Text");
            }
        }
        
        public static string CustomizeArchive_Text {
            get {
                return FormStrings.Keys.GetString("CustomizeArchive_Text");
            }
        }
        
        /// <summary>
        /// TempDriveInput has three keys, and its OK button key is spelled btnOk with a lower-case
        /// k. Copy it that way rather than matching the btnOK keys used elsewhere.
        /// </summary>
        public static string TempDriveInput_lblDrives {
            get {
                return FormStrings.Keys.GetString("TempDriveInput_lblDrives");
            }
        }
        
        public static string TempDriveInput_btnOk {
            get {
                return FormStrings.Keys.GetString("TempDriveInput_btnOk");
            }
        }
        
        public static string TempDriveInput_btnCancel {
            get {
                return FormStrings.Keys.GetString("TempDriveInput_btnCancel");
            }
        }

        /// <summary>
        /// These three QuickShare keys sit apart from the rest of that group. Lookup depends only
        /// on the literal, so their position changes nothing.
        /// </summary>
        public static string QuickShare_chkNotify {
            get {
                return FormStrings.Keys.GetString("QuickShare_chkNotify");
            }
        }

        public static string QuickShare_lblFilesList {
            get {
                return FormStrings.Keys.GetString("QuickShare_lblFilesList");
            }
        }

        public static string QuickShare_lblConfirmation {
            get {
                return FormStrings.Keys.GetString("QuickShare_lblConfirmation");
            }
        }
        
        /// <summary>
        /// Fourteen ConnectionError keys follow. ConnectionError_Message, ConnectionMessage,
        /// FirewallMessage and ProxyMessage are four separate texts, and Host, Port, UserName,
        /// Password and DomainName are separate captions. A caller building a combined message
        /// joins the returned strings itself.
        /// </summary>
        public static string ConnectionError_Message {
            get {
                return FormStrings.Keys.GetString("ConnectionError_Message");
            }
        }
        
        public static string ConnectionError_Host {
            get {
                return FormStrings.Keys.GetString("ConnectionError_Host");
            }
        }
        
        public static string ConnectionError_ConnectionMessage {
            get {
                return FormStrings.Keys.GetString("ConnectionError_ConnectionMessage");
            }
        }
        
        public static string ConnectionError_FirewallMessage {
            get {
                return FormStrings.Keys.GetString("ConnectionError_FirewallMessage");
            }
        }
        
        public static string ConnectionError_ProxyMessage {
            get {
                return FormStrings.Keys.GetString("ConnectionError_ProxyMessage");
            }
        }
        
        /// <summary>
        /// Like every getter here, this returns text from GetString and holds no credential or user
        /// input.
        /// </summary>
        public static string ConnectionError_Password {
            get {
                return FormStrings.Keys.GetString("ConnectionError_Password");
            }
        }
        
        public static string ConnectionError_Port {
            get {
                return FormStrings.Keys.GetString("ConnectionError_Port");
            }
        }
        
        public static string ConnectionError_UserName {
            get {
                return FormStrings.Keys.GetString("ConnectionError_UserName");
            }
        }
        
        public static string ConnectionError_DomainName {
            get {
                return FormStrings.Keys.GetString("ConnectionError_DomainName");
            }
        }

        /// <summary>
        /// Cancel and Retry here have no btn fragment, unlike the btnCancel keys elsewhere. The
        /// literal must be copied without it, or the lookup uses a different key.
        /// </summary>
        public static string ConnectionError_Cancel {
            get {
                return FormStrings.Keys.GetString("ConnectionError_Cancel");
            }
        }
        
        public static string ConnectionError_Retry {
            get {
                return FormStrings.Keys.GetString("ConnectionError_Retry");
            }
        }
        
        public static string ConnectionError_Authentication {
            get {
                return FormStrings.Keys.GetString("ConnectionError_Authentication");
            }
        }
        
        /// <summary>
        /// lnkProxyShow and lnkProxyHide put Show and Hide at the end of the key, while the
        /// OperationSummary pair puts them first, as ShowDetails and HideDetails. Each of the four
        /// is a separate entry.
        /// </summary>
        public static string ConnectionError_lnkProxyShow {
            get {
                return FormStrings.Keys.GetString("ConnectionError_lnkProxyShow");
            }
        }

        public static string ConnectionError_lnkProxyHide {
            get {
                return FormStrings.Keys.GetString("ConnectionError_lnkProxyHide");
            }
        }
        
        /// <summary>
        /// The class ends with two MainPanel_tbtn keys. A new getter can follow the same pattern: a
        /// static get-only string property whose getter passes one exact key literal to
        /// FormStrings.Keys.GetString and returns the result.
        /// </summary>
        public static string MainPanel_tbtnOpenExplorer {
            get {
                return FormStrings.Keys.GetString("MainPanel_tbtnOpenExplorer");
            }
        }

        public static string MainPanel_tbtnPropertiesExplorer {
            get {
                return FormStrings.Keys.GetString("MainPanel_tbtnPropertiesExplorer");
            }
        }
        
    }
}
