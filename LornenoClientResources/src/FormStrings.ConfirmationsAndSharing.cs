/*
 * Returns strings for a set of static, get-only members of FormStrings, each fetched through
 * Keys.GetString by a fixed key. Every key literal here equals the name of the member that uses
 * it, so a member's name tells which entry it reads. Nothing is stored in this part of the class,
 * so each property read or method call performs a new lookup and returns whatever Keys.GetString
 * gives back. The three methods that take an int pass it, unchecked, to a GetString overload
 * alongside the key, which decides how the number is used.
 */
namespace Lorneno.Client.Resources
{
    using System.Resources;
    
    
    public partial class FormStrings
    {
        /// <summary>
        /// A getter with no backing field, so every read performs the lookup again; two reads can
        /// differ only if Keys.GetString itself returns different text for the same key.
        /// </summary>
        public static string MainPanel_tbtnPAEOpenExplorer
        {
            get { return Keys.GetString("MainPanel_tbtnPAEOpenExplorer"); }
        }
        
        public static string MainPanel_tbtnPAEPropertiesExplorer
        {
            get { return Keys.GetString("MainPanel_tbtnPAEPropertiesExplorer"); }
        }
        
        /// <summary>
        /// The key literal repeats the member name character for character, casing included, such
        /// as the uppercase UP in the NotbackUP keys. The PCE and PAE label sets each have their
        /// own three keys, so the two sets can carry different text.
        /// </summary>
        public static string MainPanel_lblDisplayPCEFiles
        {
            get { return Keys.GetString("MainPanel_lblDisplayPCEFiles"); }
        }
        
        public static string MainPanel_lblDisplayPCEBackUp
        {
            get { return Keys.GetString("MainPanel_lblDisplayPCEBackUp"); }
        }
        
        public static string MainPanel_lblDisplayPCENotbackUP
        {
            get { return Keys.GetString("MainPanel_lblDisplayPCENotbackUP"); }
        }
        
        public static string MainPanel_lblDisplayPAEFiles
        {
            get { return Keys.GetString("MainPanel_lblDisplayPAEFiles"); }
        }
        
        public static string MainPanel_lblDisplayPAEBackUp
        {
            get { return Keys.GetString("MainPanel_lblDisplayPAEBackUp"); }
        }
        
        public static string MainPanel_lblDisplayPAENotbackUP
        {
            get { return Keys.GetString("MainPanel_lblDisplayPAENotbackUP"); }
        }
        
        /// <summary>
        /// As with every member here, the key is a string literal copied from the member name
        /// rather than produced with nameof, so renaming the property leaves the key it looks up
        /// unchanged.
        /// </summary>
        public static string LoginPanel_lnkPasswordHelp
        {
            get { return Keys.GetString("LoginPanel_lnkPasswordHelp"); }
        }
        
        public static string LoginPanel_lnkRegister
        {
            get { return Keys.GetString("LoginPanel_lnkRegister"); }
        }
        
        public static string AccountInformation_lblDisplayPCEFiles
        {
            get { return Keys.GetString("AccountInformation_lblDisplayPCEFiles"); }
        }

        /// <summary>
        /// A single header key for ConflictPanel; the read-only and folder-dialog members further
        /// down use their own keys, so changing this entry does not reach them.
        /// </summary>
        public static string ConflictPanel_lblHeader
        {
            get { return Keys.GetString("ConflictPanel_lblHeader"); }
        }

        /// <summary>
        /// On and Off texts come as matched pairs for the encryption and compression links. Nothing
        /// here takes a flag to pick between them, so the caller chooses which member to read.
        /// </summary>
        public static string ConfirmArchival_lnkEncryptionTurnOn
        {
            get { return Keys.GetString("ConfirmArchival_lnkEncryptionTurnOn"); }
        }
        
        public static string ConfirmArchival_lnkEncryptionTurnOff
        {
            get { return Keys.GetString("ConfirmArchival_lnkEncryptionTurnOff"); }
        }
        
        public static string ConfirmArchival_lnkCompressionTurnOn
        {
            get { return Keys.GetString("ConfirmArchival_lnkCompressionTurnOn"); }
        }
        
        public static string ConfirmArchival_lnkCompressionTurnOff
        {
            get { return Keys.GetString("ConfirmArchival_lnkCompressionTurnOff"); }
        }
        
        /// <summary>
        /// These two keys carry their own prefix, separate from the four link keys above, so
        /// changing the text of one pair does not change the other.
        /// </summary>
        public static string ConformArchival_TurnOn
        {
            get { return Keys.GetString("ConformArchival_TurnOn"); }
        }
        
        public static string ConformArchival_TurnOff
        {
            get { return Keys.GetString("ConformArchival_TurnOff"); }
        }
        
        /// <summary>
        /// Plain caption lookup; the two members below are the only ones in the AccountSummary
        /// group that take input.
        /// </summary>
        public static string AccountSummary_lblPowered
        {
            get { return Keys.GetString("AccountSummary_lblPowered"); }
        }

        public static string AccountSummary_Archival_TotalFiles
        {
            get { return Keys.GetString("AccountSummary_Archival_TotalFiles"); }
        }

        /// <summary>
        /// Passes pc with the key to the two-argument GetString overload. No range check happens
        /// here, so a call with pc = 150 or pc = -1 reaches Keys.GetString with that same value,
        /// and that overload alone decides how the number enters the text.
        /// </summary>
        public static string AccountSummary_GetArbussedPercentage(int pc)
        {
            return Keys.GetString("AccountSummary_GetArbussedPercentage", pc);
        }

        /// <summary>
        /// Same shape as the member above but with its own key: for pc = 75 the call becomes
        /// Keys.GetString("AccountSummary_GetArchivedPercentage", 75), and its result is returned
        /// as is.
        /// </summary>
        public static string AccountSummary_GetArchivedPercentage(int pc)
        {
            return Keys.GetString("AccountSummary_GetArchivedPercentage", pc);
        }

        /// <summary>
        /// Each tab caption reads its own key, so the PCE and PAE parked captions are looked up
        /// independently and can differ.
        /// </summary>
        public static string MainPanel_PCE_TabpageParked_Text
        {
            get { return Keys.GetString("MainPanel_PCE_TabpageParked_Text"); }
        }
        
        public static string MainPanel_PCE_TabpageModified_Text
        {
            get { return Keys.GetString("MainPanel_PCE_TabpageModified_Text"); }
        }
        
        public static string MainPanel_PAE_TabpageParked_Text
        {
            get { return Keys.GetString("MainPanel_PAE_TabpageParked_Text"); }
        }

        /// <summary>
        /// The rich-share screen has its own LornenoRichShare_lnkTermsOfUse key, so the two
        /// terms-of-use links are looked up independently.
        /// </summary>
        public static string LornenoPublish_lnkTermsOfUse
        {
            get { return Keys.GetString("LornenoPublish_lnkTermsOfUse"); }
        }

        /// <summary>
        /// These ReadOnlyConflictPanelError members supply a text key, a message key and three
        /// button keys, with further ChangeSelection and cancel keys later in the file. Each is
        /// fetched on its own, and none depends on another.
        /// </summary>
        public static string ReadOnlyConflictPanelError_Text
        {
            get { return Keys.GetString("ReadOnlyConflictPanelError_Text"); }
        }

        public static string ReadOnlyConflictPanelError_lblMessage
        {
            get { return Keys.GetString("ReadOnlyConflictPanelError_lblMessage"); }
        }

        public static string ReadOnlyConflictPanelError_btnOverWriteAll
        {
            get { return Keys.GetString("ReadOnlyConflictPanelError_btnOverWriteAll"); }
        }

        public static string ReadOnlyConflictPanelError_btnSkipAll
        {
            get { return Keys.GetString("ReadOnlyConflictPanelError_btnSkipAll"); }
        }
        
        public static string ReadOnlyConflictPanelError_btnChangeSelection
        {
            get { return Keys.GetString("ReadOnlyConflictPanelError_btnChangeSelection"); }
        }

        /// <summary>
        /// Every ConfirmLorneno key ends in _Text, unlike most other groups. The suffix is part of
        /// the literal, so the entry Keys.GetString is asked for includes it too.
        /// </summary>
        public static string ConfirmLorneno_Text
        {
            get { return Keys.GetString("ConfirmLorneno_Text"); }
        }

        public static string ConfirmLorneno_lblDescription_Text
        {
            get { return Keys.GetString("ConfirmLorneno_lblDescription_Text"); }
        }
        
        public static string ConfirmLorneno_lblHeader_Text
        {
            get { return Keys.GetString("ConfirmLorneno_lblHeader_Text"); }
        }
        
        public static string ConfirmLorneno_lblNote_Text
        {
            get { return Keys.GetString("ConfirmLorneno_lblNote_Text"); }
        }
        
        /// <summary>
        /// Four caption keys with no parameters. Nothing in this group accepts a value to insert,
        /// so any figures shown beside these captions are not produced here.
        /// </summary>
        public static string ConfirmLorneno_lblSpaceAllocatedCaption_Text
        {
            get { return Keys.GetString("ConfirmLorneno_lblSpaceAllocatedCaption_Text"); }
        }
        
        public static string ConfirmLorneno_lblSpaceLeftCaption_Text
        {
            get { return Keys.GetString("ConfirmLorneno_lblSpaceLeftCaption_Text"); }
        }
        
        public static string ConfirmLorneno_lblTotalFilesCaption_Text
        {
            get { return Keys.GetString("ConfirmLorneno_lblTotalFilesCaption_Text"); }
        }
        
        public static string ConfirmLorneno_lblTotalSizeCaption_Text
        {
            get { return Keys.GetString("ConfirmLorneno_lblTotalSizeCaption_Text"); }
        }
        
        public static string ConfirmLorneno_lblWarning_Text
        {
            get { return Keys.GetString("ConfirmLorneno_lblWarning_Text"); }
        }
        
        public static string ConfirmLorneno_btnCancel_Text
        {
            get { return Keys.GetString("ConfirmLorneno_btnCancel_Text"); }
        }
        
        public static string ConfirmLorneno_btnContinue_Text
        {
            get { return Keys.GetString("ConfirmLorneno_btnContinue_Text"); }
        }

        /// <summary>
        /// Read-only variants for PAEConflictPanel, paired with ConflictPanel_Text_ReadOnly and
        /// ConflictPanel_lblDescription_ReadOnly further down. Each of the four is its own key.
        /// </summary>
        public static string PAEConflictPanel_lblDescription_ReadOnly
        {
            get { return Keys.GetString("PAEConflictPanel_lblDescription_ReadOnly"); }
        }
        
        public static string PAEConflictPanel_Text_ReadOnly
        {
            get { return Keys.GetString("PAEConflictPanel_Text_ReadOnly"); }
        }
        
        /// <summary>
        /// Three button keys and a message key. The matching ConfirmOverwrite_Text member comes
        /// later in the file but is looked up the same way.
        /// </summary>
        public static string ConfirmOverwrite_btnOverwrite
        {
            get { return Keys.GetString("ConfirmOverwrite_btnOverwrite"); }
        }
        
        public static string ConfirmOverwrite_btnDonotOverwrite
        {
            get { return Keys.GetString("ConfirmOverwrite_btnDonotOverwrite"); }
        }
        
        /// <summary>
        /// The literal keeps the brn spelling of the member name, and that exact string is the key
        /// Keys.GetString receives.
        /// </summary>
        public static string ConfirmOverwrite_brnCancel
        {
            get { return Keys.GetString("ConfirmOverwrite_brnCancel"); }
        }
        
        public static string ConfirmOverwrite_lblMessage
        {
            get { return Keys.GetString("ConfirmOverwrite_lblMessage"); }
        }
        
        public static string AccountInformation_btnBuymoreSpace
        {
            get { return Keys.GetString("AccountInformation_btnBuymoreSpace"); }
        }
        
        /// <summary>
        /// Each AddMembers key joins the form prefix with a control name, which keeps every key in
        /// the group distinct, including the column keys next to the label keys of the same field.
        /// </summary>
        public static string AddMembers_gpbMembers
        {
            get { return Keys.GetString("AddMembers_gpbMembers"); }
        }
        
        public static string AddMembers_lblEmail
        {
            get { return Keys.GetString("AddMembers_lblEmail"); }
        }
        
        public static string AddMembers_lblName
        {
            get { return Keys.GetString("AddMembers_lblName"); }
        }
        
        public static string AddMembers_colCheck
        {
            get { return Keys.GetString("AddMembers_colCheck"); }
        }
        
        public static string AddMembers_colName
        {
            get { return Keys.GetString("AddMembers_colName"); }
        }
        
        public static string AddMembers_colEmail
        {
            get { return Keys.GetString("AddMembers_colEmail"); }
        }
        
        /// <summary>
        /// These keys return the strings for txtName and txtEmail. Whether the caller uses them as
        /// initial text or as hints is decided outside this code.
        /// </summary>
        public static string AddMembers_txtName
        {
            get { return Keys.GetString("AddMembers_txtName"); }
        }
        
        public static string AddMembers_txtEmail
        {
            get { return Keys.GetString("AddMembers_txtEmail"); }
        }
        
        public static string AddMembers_btnAdd
        {
            get { return Keys.GetString("AddMembers_btnAdd"); }
        }
        
        public static string AddMembers_btnSave
        {
            get { return Keys.GetString("AddMembers_btnSave"); }
        }
        
        public static string AddMembers_btnCancel
        {
            get { return Keys.GetString("AddMembers_btnCancel"); }
        }
        
        public static string AddMembers_Title
        {
            get { return Keys.GetString("AddMembers_Title"); }
        }
        
        /// <summary>
        /// Each ManageShares key is a standalone property, so their order in the file has no effect
        /// on any lookup.
        /// </summary>
        public static string ManageShares_lnkDeleteShare
        {
            get { return Keys.GetString("ManageShares_lnkDeleteShare"); }
        }
        
        public static string ManageShares_lblDesc
        {
            get { return Keys.GetString("ManageShares_lblDesc"); }
        }
        
        public static string ManageShares_lnkEditShare
        {
            get { return Keys.GetString("ManageShares_lnkEditShare"); }
        }
        
        public static string ManageShares_colCreationDate
        {
            get { return Keys.GetString("ManageShares_colCreationDate"); }
        }
        
        public static string ManageShares_lblShares
        {
            get { return Keys.GetString("ManageShares_lblShares"); }
        }
        
        public static string ManageShares_btnDone
        {
            get { return Keys.GetString("ManageShares_btnDone"); }
        }
        
        public static string ManageShares_colIsActive
        {
            get { return Keys.GetString("ManageShares_colIsActive"); }
        }
        
        public static string ManageShares_colDescription
        {
            get { return Keys.GetString("ManageShares_colDescription"); }
        }
        
        /// <summary>
        /// platter, customGroup1 and customGroup2 are read like any other key; nothing here relates
        /// them to each other or to the column keys.
        /// </summary>
        public static string ManageShares_platter
        {
            get { return Keys.GetString("ManageShares_platter"); }
        }
        
        public static string ManageShares_lnkCreateShare
        {
            get { return Keys.GetString("ManageShares_lnkCreateShare"); }
        }
        
        /// <summary>
        /// Distinct from LornenoRichShare_colLornenoShareMemberID further down, although both keys
        /// name an ID column.
        /// </summary>
        public static string ManageShares_colLornenoShareID
        {
            get { return Keys.GetString("ManageShares_colLornenoShareID"); }
        }
        
        public static string ManageShares_customGroup2
        {
            get { return Keys.GetString("ManageShares_customGroup2"); }
        }
        
        public static string ManageShares_customGroup1
        {
            get { return Keys.GetString("ManageShares_customGroup1"); }
        }
        
        public static string ManageShares_colName
        {
            get { return Keys.GetString("ManageShares_colName"); }
        }
        
        public static string ManageShares_lblHeading
        {
            get { return Keys.GetString("ManageShares_lblHeading"); }
        }
        
        public static string ManageShares_Title
        {
            get { return Keys.GetString("ManageShares_Title"); }
        }
        
        /// <summary>
        /// LornenoRichShare holds the largest set of keys in this file: labels, columns, buttons,
        /// links, a title and eight validity items, each fetched independently.
        /// </summary>
        public static string LornenoRichShare_lblExplorer
        {
            get { return Keys.GetString("LornenoRichShare_lblExplorer"); }
        }
        
        public static string LornenoRichShare_lblFiles
        {
            get { return Keys.GetString("LornenoRichShare_lblFiles"); }
        }
        
        public static string LornenoRichShare_lblSize
        {
            get { return Keys.GetString("LornenoRichShare_lblSize"); }
        }
        
        /// <summary>
        /// The cb, exp, lbl, txt and col parts of these keys stay in the literal unchanged, so
        /// Keys.GetString receives the full compound name and not a prefix alone.
        /// </summary>
        public static string LornenoRichShare_cbInvalidContent
        {
            get { return Keys.GetString("LornenoRichShare_cbInvalidContent"); }
        }
        
        public static string LornenoRichShare_lblMandatoryField
        {
            get { return Keys.GetString("LornenoRichShare_lblMandatoryField"); }
        }
        
        public static string LornenoRichShare_lblDescription
        {
            get { return Keys.GetString("LornenoRichShare_lblDescription"); }
        }
        
        public static string LornenoRichShare_txtName
        {
            get { return Keys.GetString("LornenoRichShare_txtName"); }
        }
        
        public static string LornenoRichShare_colSize
        {
            get { return Keys.GetString("LornenoRichShare_colSize"); }
        }
        
        public static string LornenoRichShare_expContacts
        {
            get { return Keys.GetString("LornenoRichShare_expContacts"); }
        }
        
        public static string LornenoRichShare_btnShare
        {
            get { return Keys.GetString("LornenoRichShare_btnShare"); }
        }
        
        public static string LornenoRichShare_lblMembers
        {
            get { return Keys.GetString("LornenoRichShare_lblMembers"); }
        }
        
        public static string LornenoRichShare_colName
        {
            get { return Keys.GetString("LornenoRichShare_colName"); }
        }
        
        public static string LornenoRichShare_colDescription
        {
            get { return Keys.GetString("LornenoRichShare_colDescription"); }
        }
        
        public static string LornenoRichShare_txtShareDescription
        {
            get { return Keys.GetString("LornenoRichShare_txtShareDescription"); }
        }
        
        public static string LornenoRichShare_colSelectedFileName
        {
            get { return Keys.GetString("LornenoRichShare_colSelectedFileName"); }
        }
        
        public static string LornenoRichShare_lblName
        {
            get { return Keys.GetString("LornenoRichShare_lblName"); }
        }
        
        public static string LornenoRichShare_colEmail
        {
            get { return Keys.GetString("LornenoRichShare_colEmail"); }
        }
        
        public static string LornenoRichShare_lnkEdit
        {
            get { return Keys.GetString("LornenoRichShare_lnkEdit"); }
        }
        
        public static string LornenoRichShare_btnCancel
        {
            get { return Keys.GetString("LornenoRichShare_btnCancel"); }
        }
        
        public static string LornenoRichShare_colKeywords
        {
            get { return Keys.GetString("LornenoRichShare_colKeywords"); }
        }
        
        /// <summary>
        /// Column key for member IDs, separate from ManageShares_colLornenoShareID above, so the
        /// two screens' ID columns are captioned independently.
        /// </summary>
        public static string LornenoRichShare_colLornenoShareMemberID
        {
            get { return Keys.GetString("LornenoRichShare_colLornenoShareMemberID"); }
        }
        
        public static string LornenoRichShare_lblSelectedFiles
        {
            get { return Keys.GetString("LornenoRichShare_lblSelectedFiles"); }
        }
        
        public static string LornenoRichShare_colFileName
        {
            get { return Keys.GetString("LornenoRichShare_colFileName"); }
        }

        public static string LornenoRichShare_lblValidity
        {
            get { return Keys.GetString("LornenoRichShare_lblValidity"); }
        }
        
        public static string LornenoRichShare_lnkTermsOfUse
        {
            get { return Keys.GetString("LornenoRichShare_lnkTermsOfUse"); }
        }
        
        public static string LornenoRichShare_Title
        {
            get { return Keys.GetString("LornenoRichShare_Title"); }
        }
        
        /// <summary>
        /// Eight validity items, Item0 through Item7, each with its own key. Nothing here gathers
        /// them into a list or array, so code filling a choice list reads them one by one and keeps
        /// their order itself. Adding an Item8 means adding another property.
        /// </summary>
        public static string LornenoRichShare_cmbValidity_Item0
        {
            get { return Keys.GetString("LornenoRichShare_cmbValidity_Item0"); }
        }
        
        public static string LornenoRichShare_cmbValidity_Item1
        {
            get { return Keys.GetString("LornenoRichShare_cmbValidity_Item1"); }
        }
        
        public static string LornenoRichShare_cmbValidity_Item2
        {
            get { return Keys.GetString("LornenoRichShare_cmbValidity_Item2"); }
        }
        
        public static string LornenoRichShare_cmbValidity_Item3
        {
            get { return Keys.GetString("LornenoRichShare_cmbValidity_Item3"); }
        }
        
        public static string LornenoRichShare_cmbValidity_Item4
        {
            get { return Keys.GetString("LornenoRichShare_cmbValidity_Item4"); }
        }
        
        public static string LornenoRichShare_cmbValidity_Item5
        {
            get { return Keys.GetString("LornenoRichShare_cmbValidity_Item5"); }
        }
        
        public static string LornenoRichShare_cmbValidity_Item6
        {
            get { return Keys.GetString("LornenoRichShare_cmbValidity_Item6"); }
        }
        
        public static string LornenoRichShare_cmbValidity_Item7
        {
            get { return Keys.GetString("LornenoRichShare_cmbValidity_Item7"); }
        }
        
        /// <summary>
        /// The Lorneno and Archive restore-default buttons use two separate keys with the
        /// ConfiguraLorneno and ConfiguraArchive prefixes exactly as written.
        /// </summary>
        public static string ConfiguraLorneno_btnRestoreDefaultFileType
        {
            get { return Keys.GetString("ConfiguraLorneno_btnRestoreDefaultFileType"); }
        }
        
        public static string ConfiguraArchive_btnRestoreDefaultFileType
        {
            get { return Keys.GetString("ConfiguraArchive_btnRestoreDefaultFileType"); }
        }

        public static string ConflictPanel_Text_ReadOnly
        {
            get { return Keys.GetString("ConflictPanel_Text_ReadOnly"); }
        }

        public static string ConflictPanel_lblDescription_ReadOnly
        {
            get { return Keys.GetString("ConflictPanel_lblDescription_ReadOnly"); }
        }

        /// <summary>
        /// These ChangeSelection keys differ from ReadOnlyConflictPanelError_lblMessage and
        /// ReadOnlyConflictPanelError_btnChangeSelection above, so they return text independent of
        /// those two.
        /// </summary>
        public static string ReadOnlyConflictPanelError_lblMessage_ChangeSelection
        {
            get { return Keys.GetString("ReadOnlyConflictPanelError_lblMessage_ChangeSelection"); }
        }

        public static string ReadOnlyConflictPanelError_ChangeSelection
        {
            get { return Keys.GetString("ReadOnlyConflictPanelError_ChangeSelection"); }
        }

        /// <summary>
        /// The lowercase btncancel is kept in the key. It is separate from
        /// ConfirmLorneno_btnCancel_Text and LornenoRichShare_btnCancel, so each cancel caption is
        /// looked up on its own.
        /// </summary>
        public static string ReadOnlyConflictPanelError_btncancel
        {
            get { return Keys.GetString("ReadOnlyConflictPanelError_btncancel"); }
        }

        public static string PAEConflictPanel_lblDescription_ChangeSelection
        {
            get { return Keys.GetString("PAEConflictPanel_lblDescription_ChangeSelection"); }
        }

        public static string PAEConflictPanel_Text_ChangeSelection
        {
            get { return Keys.GetString("PAEConflictPanel_Text_ChangeSelection"); }
        }

        /// <summary>
        /// The only key in this file with the NetworkSelect prefix.
        /// </summary>
        public static string NetworkSelect_RootNode_Text
        {
            get { return Keys.GetString("NetworkSelect_RootNode_Text"); }
        }
        
        public static string ConfirmOverwrite_Text
        {
            get { return Keys.GetString("ConfirmOverwrite_Text"); }
        }
        
        /// <summary>
        /// From here on the members use a different brace layout. This changes nothing in how they
        /// look up their text.
        /// </summary>
        public static string ConflictPanel_dlgFolderDescription {
            get { return Keys.GetString("ConflictPanel_dlgFolderDescription"); }
        }

        /// <summary>
        /// All three AddFiltersPanel keys end in PAE, and they are the only members with that
        /// prefix in this file.
        /// </summary>
        public static string AddFiltersPanel_lblDescriptionPAE {
            get {
                return Keys.GetString("AddFiltersPanel_lblDescriptionPAE");
            }
        }

        public static string AddFiltersPanel_lblHeadingPAE {
            get {
                return Keys.GetString("AddFiltersPanel_lblHeadingPAE");
            }
        }

        public static string AddFiltersPanel_lblMessagePAE {
            get {
                return Keys.GetString("AddFiltersPanel_lblMessagePAE");
            }
        }

        /// <summary>
        /// Passes iterationCount through with the key, with no bounds or sign check. For
        /// iterationCount = 3 the result is whatever Keys.GetString("ProgressMessage", 3) returns,
        /// and zero or negative values are passed along unchanged.
        /// </summary>
        public static string ProgressMessage(int iterationCount)
        {
            return Keys.GetString("ProgressMessage", iterationCount);
        }

    }
}
