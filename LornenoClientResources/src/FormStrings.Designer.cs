#pragma warning disable 162
namespace Lorneno.Client.Resources {
	 /// <summary>
	 ///   Defines access to a string table instance in the resource file.
	 /// </summary>
	 public partial class FormStrings {

        public static string MainPanel_colLornenoFileState
        {
            get { return Keys.GetString("MainPanel_colLornenoFileState"); }
        }
        
        public static string MainPanel_colLornenoFileType
        {
            get { return Keys.GetString("MainPanel_colLornenoFileType"); }
        }
        
        public static string MainPanel_colLornenoLastArbussed
        {
            get { return Keys.GetString("MainPanel_colLornenoLastArbussed"); }
        }
        
        public static string MainPanel_colArchivalFileID
        {
            get { return Keys.GetString("MainPanel_colArchivalFileID"); }
        }
        
        public static string MainPanel_colArchivalFileName
        {
            get { return Keys.GetString("MainPanel_colArchivalFileName"); }
        }
        
        public static string MainPanel_colArchivalFilePath
        {
            get { return Keys.GetString("MainPanel_colArchivalFilePath"); }
        }
        
        public static string MainPanel_colArchivalFileSize
        {
            get { return Keys.GetString("MainPanel_colArchivalFileSize"); }
        }
        
        public static string MainPanel_colArchivalFileState
        {
            get { return Keys.GetString("MainPanel_colArchivalFileState"); }
        }
        
        public static string MainPanel_colArchivalFileType
        {
            get { return Keys.GetString("MainPanel_colArchivalFileType"); }
        }
        
        public static string MainPanel_colArchivalLastArchived
        {
            get { return Keys.GetString("MainPanel_colArchivalLastArchived"); }
        }
        
        public static string MainPanel_colArchivedMissingLornenoFileID
        {
            get { return Keys.GetString("MainPanel_colArchivedMissingLornenoFileID"); }
        }
        
        public static string MainPanel_colArchivedMissingFileName
        {
            get { return Keys.GetString("MainPanel_colArchivedMissingFileName"); }
        }
        
        public static string MainPanel_colArchivedMissingFilePath
        {
            get { return Keys.GetString("MainPanel_colArchivedMissingFilePath"); }
        }
        
        public static string MainPanel_colArchivedMissingFileSize
        {
            get { return Keys.GetString("MainPanel_colArchivedMissingFileSize"); }
        }
        
        public static string MainPanel_colArchivedMissingFileState
        {
            get { return Keys.GetString("MainPanel_colArchivedMissingFileState"); }
        }
        
        public static string MainPanel_colArchivedMissingFileType
        {
            get { return Keys.GetString("MainPanel_colArchivedMissingFileType"); }
        }
        
        public static string MainPanel_colArchivedMissingLastArchived
        {
            get { return Keys.GetString("MainPanel_colArchivedMissingLastArchived"); }
        }
        
        public static string MainPanel_colCheckBox4
        {
            get { return Keys.GetString("MainPanel_colCheckBox4"); }
        }
        
        public static string MainPanel_columnHeader1
        {
            get { return Keys.GetString("MainPanel_columnHeader1"); }
        }
        
        public static string MainPanel_columnHeader10
        {
            get { return Keys.GetString("MainPanel_columnHeader10"); }
        }
        
        public static string MainPanel_columnHeader11
        {
            get { return Keys.GetString("MainPanel_columnHeader11"); }
        }
        
        public static string MainPanel_columnHeader12
        {
            get { return Keys.GetString("MainPanel_columnHeader12"); }
        }
        
        public static string MainPanel_columnHeader13
        {
            get { return Keys.GetString("MainPanel_columnHeader13"); }
        }
        
        public static string MainPanel_columnHeader14
        {
            get { return Keys.GetString("MainPanel_columnHeader14"); }
        }
        
        public static string MainPanel_columnHeader15
        {
            get { return Keys.GetString("MainPanel_columnHeader15"); }
        }
        
        public static string MainPanel_columnHeader16
        {
            get { return Keys.GetString("MainPanel_columnHeader16"); }
        }
        
        public static string MainPanel_columnHeader17
        {
            get { return Keys.GetString("MainPanel_columnHeader17"); }
        }
        
        public static string MainPanel_columnHeader18
        {
            get { return Keys.GetString("MainPanel_columnHeader18"); }
        }
        
        public static string MainPanel_columnHeader19
        {
            get { return Keys.GetString("MainPanel_columnHeader19"); }
        }
        
        public static string MainPanel_columnHeader2
        {
            get { return Keys.GetString("MainPanel_columnHeader2"); }
        }
        
        public static string MainPanel_columnHeader3
        {
            get { return Keys.GetString("MainPanel_columnHeader3"); }
        }
        
        public static string MainPanel_columnHeader4
        {
            get { return Keys.GetString("MainPanel_columnHeader4"); }
        }
        
        public static string MainPanel_columnHeader5
        {
            get { return Keys.GetString("MainPanel_columnHeader5"); }
        }
        
        public static string MainPanel_columnHeader6
        {
            get { return Keys.GetString("MainPanel_columnHeader6"); }
        }
        
        public static string MainPanel_columnHeader7
        {
            get { return Keys.GetString("MainPanel_columnHeader7"); }
        }
        
        public static string MainPanel_columnHeader8
        {
            get { return Keys.GetString("MainPanel_columnHeader8"); }
        }
        
        public static string MainPanel_columnHeader9
        {
            get { return Keys.GetString("MainPanel_columnHeader9"); }
        }
        
        public static string MainPanel_EmptyFolderMessage
        {
            get { return Keys.GetString("MainPanel_EmptyFolderMessage"); }
        }
        
        public static string MainPanel_label1
        {
            get { return Keys.GetString("MainPanel_label1"); }
        }
        
        public static string MainPanel_label5
        {
            get { return Keys.GetString("MainPanel_label5"); }
        }
        
        public static string MainPanel_lblAction
        {
            get { return Keys.GetString("MainPanel_lblAction"); }
        }
        
        public static string MainPanel_lblLornenoFilesList
        {
            get { return Keys.GetString("MainPanel_lblLornenoFilesList"); }
        }
        
        public static string MainPanel_lblArchivalFilesList
        {
            get { return Keys.GetString("MainPanel_lblArchivalFilesList"); }
        }
        
        public static string MainPanel_lblArchivingTo
        {
            get { return Keys.GetString("MainPanel_lblArchivingTo"); }
        }
        
        public static string MainPanel_lblFileSizeHeading
        {
            get { return Keys.GetString("MainPanel_lblFileSizeHeading"); }
        }
        
        public static string MainPanel_lblHeading
        {
            get { return Keys.GetString("MainPanel_lblHeading"); }
        }
        
        public static string MainPanel_lblMissing
        {
            get { return Keys.GetString("MainPanel_lblMissing"); }
        }
        
        public static string MainPanel_lblModified
        {
            get { return Keys.GetString("MainPanel_lblModified"); }
        }
        
        public static string MainPanel_lblNextLornenoHeading
        {
            get { return Keys.GetString("MainPanel_lblNextLornenoHeading"); }
        }
        
        public static string MainPanel_lblPAEAction
        {
            get { return Keys.GetString("MainPanel_lblPAEAction"); }
        }
        
        public static string MainPanel_lblPAEMissing
        {
            get { return Keys.GetString("MainPanel_lblPAEMissing"); }
        }
        
        public static string MainPanel_lblPAENext
        {
            get { return Keys.GetString("MainPanel_lblPAENext"); }
        }
        
        public static string MainPanel_lblSearch
        {
            get { return Keys.GetString("MainPanel_lblSearch"); }
        }
        
        public static string MainPanel_lblSeparator
        {
            get { return Keys.GetString("MainPanel_lblSeparator"); }
        }
        
        public static string MainPanel_lblStorageUsedHeading
        {
            get { return Keys.GetString("MainPanel_lblStorageUsedHeading"); }
        }
        
        public static string MainPanel_lblYouAre
        {
            get { return Keys.GetString("MainPanel_lblYouAre"); }
        }
        
        public static string MainPanel_lnkAccountInfo
        {
            get { return Keys.GetString("MainPanel_lnkAccountInfo"); }
        }
        
        public static string MainPanel_lnkLornenoNow
        {
            get { return Keys.GetString("MainPanel_lnkLornenoNow"); }
        }
        
        public static string MainPanel_lnkArchiveOffline
        {
            get { return Keys.GetString("MainPanel_lnkArchiveOffline"); }
        }
        
        public static string MainPanel_lnkCustomize
        {
            get { return Keys.GetString("MainPanel_lnkCustomize"); }
        }

        public static string MainPanel_lnkExit
        {
            get { return Keys.GetString("MainPanel_lnkExit"); }
        }
        
        public static string MainPanel_lnkGoToLibrary
        {
            get { return Keys.GetString("MainPanel_lnkGoToLibrary"); }
        }
        
        public static string MainPanel_lnkHelp
        {
            get { return Keys.GetString("MainPanel_lnkHelp"); }
        }
        
        public static string MainPanel_lnkLogout
        {
            get { return Keys.GetString("MainPanel_lnkLogout"); }
        }
        
        public static string MainPanel_lnkManageShares
        {
            get { return Keys.GetString("MainPanel_lnkManageShares"); }
        }
        
        public static string MainPanel_lnkMyDevices
        {
            get { return Keys.GetString("MainPanel_lnkMyDevices"); }
        }
        
        public static string MainPanel_lnkPAECustomize
        {
            get { return Keys.GetString("MainPanel_lnkPAECustomize"); }
        }
        
        public static string MainPanel_lnkPAERescan
        {
            get { return Keys.GetString("MainPanel_lnkPAERescan"); }
        }
        
        public static string MainPanel_lnkPublish
        {
            get { return Keys.GetString("MainPanel_lnkPublish"); }
        }
        
        public static string MainPanel_lnkQuickArchive
        {
            get { return Keys.GetString("MainPanel_lnkQuickArchive"); }
        }
        
        public static string MainPanel_lnkRescan
        {
            get { return Keys.GetString("MainPanel_lnkRescan"); }
        }
        
        public static string MainPanel_lnkShare
        {
            get { return Keys.GetString("MainPanel_lnkShare"); }
        }
        
        public static string MainPanel_lvwLornenoMissingCheck
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingCheck"); }
        }
        
        public static string MainPanel_lvwLornenoMissingCompressedSize
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingCompressedSize"); }
        }
        
        public static string MainPanel_lvwLornenoMissingCompressionVersion
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingCompressionVersion"); }
        }
        
        public static string MainPanel_lvwLornenoMissingFileID
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingFileID"); }
        }
        
        public static string MainPanel_lvwLornenoMissingFileName
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingFileName"); }
        }
        
        public static string MainPanel_lvwLornenoMissingFilePath
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingFilePath"); }
        }
        
        public static string MainPanel_lvwLornenoMissingFileSize
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingFileSize"); }
        }
        
        public static string MainPanel_lvwLornenoMissingFileState
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingFileState"); }
        }
        
        public static string MainPanel_lvwLornenoMissingFileType
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingFileType"); }
        }
        
        public static string MainPanel_lvwLornenoMissingLastArbussed
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingLastArbussed"); }
        }
        
        public static string MainPanel_lvwLornenoMissingOriginalChecksum
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingOriginalChecksum"); }
        }
        
        public static string MainPanel_lvwLornenoMissingRenderedChecksum
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingRenderedChecksum"); }
        }
        
        public static string MainPanel_lvwLornenoMissingReserved0
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingReserved0"); }
        }
        
        public static string MainPanel_lvwLornenoMissingReserved1
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingReserved1"); }
        }
        
        public static string MainPanel_lvwLornenoMissingReserved2
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingReserved2"); }
        }
        
        public static string MainPanel_lvwLornenoMissingReserved3
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingReserved3"); }
        }
        
        public static string MainPanel_lvwLornenoMissingReserved4
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingReserved4"); }
        }
        
        public static string MainPanel_lvwLornenoMissingServerLocation
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingServerLocation"); }
        }
        
        public static string MainPanel_lvwLornenoMissingTag
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingTag"); }
        }
        
        public static string MainPanel_lvwLornenoMissingType
        {
            get { return Keys.GetString("MainPanel_lvwLornenoMissingType"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedCompressionVersion
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedCompressionVersion"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedFileID
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedFileID"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedFileName
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedFileName"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedFilePath
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedFilePath"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedFileSize
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedFileSize"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedFileState
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedFileState"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedFileType
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedFileType"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedLastArbussed
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedLastArbussed"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedOriginalChecksum
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedOriginalChecksum"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedRenderedChecksum
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedRenderedChecksum"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedReserved0
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedReserved0"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedReserved1
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedReserved1"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedReserved2
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedReserved2"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedReserved3
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedReserved3"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedReserved4
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedReserved4"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedServerLocation
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedServerLocation"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedTag
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedTag"); }
        }
        
        public static string MainPanel_lvwLornenoModifiedType
        {
            get { return Keys.GetString("MainPanel_lvwLornenoModifiedType"); }
        }
        
        public static string MainPanel_lvwChecked
        {
            get { return Keys.GetString("MainPanel_lvwChecked"); }
        }
        
        public static string MainPanel_lvwPAEArchivalFileID
        {
            get { return Keys.GetString("MainPanel_lvwPAEArchivalFileID"); }
        }
        
        public static string MainPanel_lvwPAEArchivalJobID
        {
            get { return Keys.GetString("MainPanel_lvwPAEArchivalJobID"); }
        }
        
        public static string MainPanel_lvwPAEArchivalSetWriteTime
        {
            get { return Keys.GetString("MainPanel_lvwPAEArchivalSetWriteTime"); }
        }
        
        public static string MainPanel_lvwPAEClientLocation
        {
            get { return Keys.GetString("MainPanel_lvwPAEClientLocation"); }
        }
        
        public static string MainPanel_lvwPAEExtension
        {
            get { return Keys.GetString("MainPanel_lvwPAEExtension"); }
        }
        
        public static string MainPanel_lvwPAEFileState
        {
            get { return Keys.GetString("MainPanel_lvwPAEFileState"); }
        }
        
        public static string MainPanel_lvwPAEFullArchivalSetWriteTime
        {
            get { return Keys.GetString("MainPanel_lvwPAEFullArchivalSetWriteTime"); }
        }
        
        public static string MainPanel_lvwPAELastArchived
        {
            get { return Keys.GetString("MainPanel_lvwPAELastArchived"); }
        }
        
        public static string MainPanel_lvwPAELastArchivedLocation
        {
            get { return Keys.GetString("MainPanel_lvwPAELastArchivedLocation"); }
        }
        
        public static string MainPanel_lvwPAEName
        {
            get { return Keys.GetString("MainPanel_lvwPAEName"); }
        }
        
        public static string MainPanel_lvwPAEReserved0
        {
            get { return Keys.GetString("MainPanel_lvwPAEReserved0"); }
        }
        
        public static string MainPanel_lvwPAEReserved1
        {
            get { return Keys.GetString("MainPanel_lvwPAEReserved1"); }
        }
        
        public static string MainPanel_lvwPAEReserved2
        {
            get { return Keys.GetString("MainPanel_lvwPAEReserved2"); }
        }
        
        public static string MainPanel_lvwPAEReserved4
        {
            get { return Keys.GetString("MainPanel_lvwPAEReserved4"); }
        }
        
        public static string MainPanel_lvwPAEReserved5
        {
            get { return Keys.GetString("MainPanel_lvwPAEReserved5"); }
        }
        
        public static string MainPanel_lvwPAEServerLocation
        {
            get { return Keys.GetString("MainPanel_lvwPAEServerLocation"); }
        }
        
        public static string MainPanel_lvwPAESize
        {
            get { return Keys.GetString("MainPanel_lvwPAESize"); }
        }
        
        public static string MainPanel_lvwPAETag
        {
            get { return Keys.GetString("MainPanel_lvwPAETag"); }
        }
        
        public static string MainPanel_mnuAddKeywords
        {
            get { return Keys.GetString("MainPanel_mnuAddKeywords"); }
        }
        
        public static string MainPanel_mnuLorneno
        {
            get { return Keys.GetString("MainPanel_mnuLorneno"); }
        }
        
        public static string MainPanel_mnuOpenFile
        {
            get { return Keys.GetString("MainPanel_mnuOpenFile"); }
        }
        
        public static string MainPanel_mnuPAEArchiveNow
        {
            get { return Keys.GetString("MainPanel_mnuPAEArchiveNow"); }
        }
        
        public static string MainPanel_mnuPAEOpen
        {
            get { return Keys.GetString("MainPanel_mnuPAEOpen"); }
        }
        
        public static string MainPanel_mnuPAEProperties
        {
            get { return Keys.GetString("MainPanel_mnuPAEProperties"); }
        }
        
        public static string MainPanel_mnuProperties
        {
            get { return Keys.GetString("MainPanel_mnuProperties"); }
        }
        
        public static string MainPanel_mnuPublish
        {
            get { return Keys.GetString("MainPanel_mnuPublish"); }
        }
        
        public static string MainPanel_mnuShare
        {
            get { return Keys.GetString("MainPanel_mnuShare"); }
        }
        
        public static string MainPanel_NoItemMessage
        {
            get { return Keys.GetString("MainPanel_NoItemMessage"); }
        }
        
        public static string MainPanel_pgbPAEOperation
        {
            get { return Keys.GetString("MainPanel_pgbPAEOperation"); }
        }
        
        public static string MainPanel_pgbPCEOperation
        {
            get { return Keys.GetString("MainPanel_pgbPCEOperation"); }
        }
        
        public static string MainPanel_simpleTabPage1
        {
            get { return Keys.GetString("MainPanel_simpleTabPage1"); }
        }
        
        public static string MainPanel_simpleTabPage3
        {
            get { return Keys.GetString("MainPanel_simpleTabPage3"); }
        }
        
        public static string MainPanel_simpleTabPage5
        {
            get { return Keys.GetString("MainPanel_simpleTabPage5"); }
        }
        
        public static string MainPanel_tabLornenoLot
        {
            get { return Keys.GetString("MainPanel_tabLornenoLot"); }
        }
        
        public static string MainPanel_tabArchivalLot
        {
            get { return Keys.GetString("MainPanel_tabArchivalLot"); }
        }
        
        public static string MainPanel_tabpageModified
        {
            get { return Keys.GetString("MainPanel_tabpageModified"); }
        }
        
        public static string MainPanel_tabpagePAEParked
        {
            get { return Keys.GetString("MainPanel_tabpagePAEParked"); }
        }
        
        public static string MainPanel_tabpageParked
        {
            get { return Keys.GetString("MainPanel_tabpageParked"); }
        }
        
        public static string MainPanel_tbtnAll
        {
            get { return Keys.GetString("MainPanel_tbtnAll"); }
        }
        
        public static string MainPanel_tbtnBrowse
        {
            get { return Keys.GetString("MainPanel_tbtnBrowse"); }
        }
        
        public static string MainPanel_tbtnClearAllExplorer
        {
            get { return Keys.GetString("MainPanel_tbtnClearAllExplorer"); }
        }
        
        public static string MainPanel_tbtnDeleteAllModified
        {
            get { return Keys.GetString("MainPanel_tbtnDeleteAllModified"); }
        }
        
        public static string MainPanel_tbtnDeleteAllParking
        {
            get { return Keys.GetString("MainPanel_tbtnDeleteAllParking"); }
        }
        
        public static string MainPanel_tbtnDeleteModified
        {
            get { return Keys.GetString("MainPanel_tbtnDeleteModified"); }
        }
        
        public static string MainPanel_tbtnDeleteParking
        {
            get { return Keys.GetString("MainPanel_tbtnDeleteParking"); }
        }
        
        public static string MainPanel_tbtnPAEAll
        {
            get { return Keys.GetString("MainPanel_tbtnPAEAll"); }
        }
        
        public static string MainPanel_tbtnPAEClear
        {
            get { return Keys.GetString("MainPanel_tbtnPAEClear"); }
        }
        
        public static string MainPanel_tbtnPAEClearAll
        {
            get { return Keys.GetString("MainPanel_tbtnPAEClearAll"); }
        }
        
        public static string MainPanel_tbtnPAEClearAllExplorer
        {
            get { return Keys.GetString("MainPanel_tbtnPAEClearAllExplorer"); }
        }
        
        public static string MainPanel_tbtnPAERefresh
        {
            get { return Keys.GetString("MainPanel_tbtnPAERefresh"); }
        }
        
        public static string MainPanel_tbtnPAERestore
        {
            get { return Keys.GetString("MainPanel_tbtnPAERestore"); }
        }
        
        public static string MainPanel_tbtnPAERestoreAll
        {
            get { return Keys.GetString("MainPanel_tbtnPAERestoreAll"); }
        }
        
        public static string MainPanel_tbtnPAESelectAllExplorer
        {
            get { return Keys.GetString("MainPanel_tbtnPAESelectAllExplorer"); }
        }
        
        public static string MainPanel_tbtnRefreshMissing
        {
            get { return Keys.GetString("MainPanel_tbtnRefreshMissing"); }
        }
        
        public static string MainPanel_tbtnRefreshModified
        {
            get { return Keys.GetString("MainPanel_tbtnRefreshModified"); }
        }
        
        public static string MainPanel_tbtnRefreshParking
        {
            get { return Keys.GetString("MainPanel_tbtnRefreshParking"); }
        }
        
        public static string MainPanel_tbtnRetrieve
        {
            get { return Keys.GetString("MainPanel_tbtnRetrieve"); }
        }
        
        public static string MainPanel_tbtnRetrieveAll
        {
            get { return Keys.GetString("MainPanel_tbtnRetrieveAll"); }
        }
        
        public static string MainPanel_tbtnSelectAllExplorer
        {
            get { return Keys.GetString("MainPanel_tbtnSelectAllExplorer"); }
        }
        
        public static string MainPanel_tbtnSync
        {
            get { return Keys.GetString("MainPanel_tbtnSync"); }
        }
        
        public static string MainPanel_tbtnSyncAll
        {
            get { return Keys.GetString("MainPanel_tbtnSyncAll"); }
        }
        
        public static string MainPanel_Text
        {
            get { return Keys.GetString("MainPanel_Text"); }
        }
        
        public static string MainPanel_toolBarButton1
        {
            get { return Keys.GetString("MainPanel_toolBarButton1"); }
        }
        
        public static string MainPanel_toolBarButton10
        {
            get { return Keys.GetString("MainPanel_toolBarButton10"); }
        }
        
        public static string MainPanel_toolBarButton11
        {
            get { return Keys.GetString("MainPanel_toolBarButton11"); }
        }
        
        public static string MainPanel_toolBarButton13
        {
            get { return Keys.GetString("MainPanel_toolBarButton13"); }
        }
        
        public static string MainPanel_toolBarButton14
        {
            get { return Keys.GetString("MainPanel_toolBarButton14"); }
        }
        
        public static string MainPanel_toolBarButton16
        {
            get { return Keys.GetString("MainPanel_toolBarButton16"); }
        }
        
        public static string MainPanel_toolBarButton17
        {
            get { return Keys.GetString("MainPanel_toolBarButton17"); }
        }
        
        public static string MainPanel_toolBarButton19
        {
            get { return Keys.GetString("MainPanel_toolBarButton19"); }
        }
        
        public static string MainPanel_toolBarButton2
        {
            get { return Keys.GetString("MainPanel_toolBarButton2"); }
        }
        
        public static string MainPanel_toolBarButton22
        {
            get { return Keys.GetString("MainPanel_toolBarButton22"); }
        }
        
        public static string MainPanel_toolBarButton23
        {
            get { return Keys.GetString("MainPanel_toolBarButton23"); }
        }
        
        public static string MainPanel_toolBarButton25
        {
            get { return Keys.GetString("MainPanel_toolBarButton25"); }
        }
        
        public static string MainPanel_toolBarButton26
        {
            get { return Keys.GetString("MainPanel_toolBarButton26"); }
        }
        
        public static string MainPanel_toolBarButton27
        {
            get { return Keys.GetString("MainPanel_toolBarButton27"); }
        }
        
        public static string MainPanel_toolBarButton28
        {
            get { return Keys.GetString("MainPanel_toolBarButton28"); }
        }
        
        public static string MainPanel_toolBarButton31
        {
            get { return Keys.GetString("MainPanel_toolBarButton31"); }
        }
        
        public static string MainPanel_toolBarButton32
        {
            get { return Keys.GetString("MainPanel_toolBarButton32"); }
        }
        
        public static string MainPanel_toolBarButton35
        {
            get { return Keys.GetString("MainPanel_toolBarButton35"); }
        }
        
        public static string MainPanel_toolBarButton5
        {
            get { return Keys.GetString("MainPanel_toolBarButton5"); }
        }
        
        public static string MainPanel_toolBarButton6
        {
            get { return Keys.GetString("MainPanel_toolBarButton6"); }
        }
        
        public static string MainPanel_toolBarButton8
        {
            get { return Keys.GetString("MainPanel_toolBarButton8"); }
        }
        
        public static string MainPanel_toolBarButton9
        {
            get { return Keys.GetString("MainPanel_toolBarButton9"); }
        }
        
        public static string MainPanel_tpgLornenoExplorer
        {
            get { return Keys.GetString("MainPanel_tpgLornenoExplorer"); }
        }
        
        public static string MainPanel_tpgArchivalExplorer
        {
            get { return Keys.GetString("MainPanel_tpgArchivalExplorer"); }
        }

        public static string MainPanel_lnkGetMoreStorage
        {
            get { return Keys.GetString("MainPanel_lnkGetMoreStorage"); }
        }        

        public static string Modified
        {
            get { return Keys.GetString("Modified"); }
        }
        
        public static string MainPanel_txtSearch {
            get {
                return Keys.GetString("MainPanel_txtSearch");
            }
        }

        public static string MountWatchLocationPanel_btnCancel
        {
            get { return Keys.GetString("MountWatchLocationPanel_btnCancel"); }
        }
        
        public static string MountWatchLocationPanel_btnClear
        {
            get { return Keys.GetString("MountWatchLocationPanel_btnClear"); }
        }
        
        public static string MountWatchLocationPanel_btnMap
        {
            get { return Keys.GetString("MountWatchLocationPanel_btnMap"); }
        }
        
        public static string MountWatchLocationPanel_btnOK
        {
            get { return Keys.GetString("MountWatchLocationPanel_btnOK"); }
        }
        
        public static string MountWatchLocationPanel_colInvalidWatchLocation
        {
            get { return Keys.GetString("MountWatchLocationPanel_colInvalidWatchLocation"); }
        }
        
        public static string MountWatchLocationPanel_colMappedWatchLocation
        {
            get { return Keys.GetString("MountWatchLocationPanel_colMappedWatchLocation"); }
        }
        
        public static string MountWatchLocationPanel_lblDesc
        {
            get { return Keys.GetString("MountWatchLocationPanel_lblDesc"); }
        }
        
        public static string MountWatchLocationPanel_lblHeading
        {
            get { return Keys.GetString("MountWatchLocationPanel_lblHeading"); }
        }
        
        public static string MountWatchLocationPanel_Text
        {
            get { return Keys.GetString("MountWatchLocationPanel_Text"); }
        }
        
        public static string NetworkShare_btnCancel
        {
            get { return Keys.GetString("NetworkShare_btnCancel"); }
        }
        
        public static string NetworkShare_btnOK
        {
            get { return Keys.GetString("NetworkShare_btnOK"); }
        }
        
        public static string NetworkShare_gbNetworkShare
        {
            get { return Keys.GetString("NetworkShare_gbNetworkShare"); }
        }
        
        public static string NetworkShare_Text
        {
            get { return Keys.GetString("NetworkShare_Text"); }
        }
        
        public static string OperationSummary_Arbussing_Title
        {
            get { return Keys.GetString("OperationSummary_Arbussing_Title"); }
        }

        public static string OperationSummary_ArbusssedData
        {
            get { return Keys.GetString("OperationSummary_ArbusssedData"); }
        }

        public static string OperationSummary_Archival_Title
        {
            get { return Keys.GetString("OperationSummary_Archival_Title"); }
        }

        public static string OperationSummary_ArchivedData
        {
            get { return Keys.GetString("OperationSummary_ArchivedData"); }
        }
        
        public static string OperationSummary_btnOK
        {
            get { return Keys.GetString("OperationSummary_btnOK"); }
        }

        public static string OperationSummary_chkRemember
        {
            get { return Keys.GetString("OperationSummary_chkRemember"); }
        }
        
        public static string OperationSummary_colDescription
        {
            get { return Keys.GetString("OperationSummary_colDescription"); }
        }

        public static string OperationSummary_colMessage
        {
            get { return Keys.GetString("OperationSummary_colMessage"); }
        }
        
        public static string OperationSummary_colTitle
        {
            get { return Keys.GetString("OperationSummary_colTitle"); }
        }

        public static string OperationSummary_FilesArbussedSuccessfully
        {
            get { return Keys.GetString("OperationSummary_FilesArbussedSuccessfully"); }
        }
        
        public static string OperationSummary_FilesArchivedSuccessfully
        {
            get { return Keys.GetString("OperationSummary_FilesArchivedSuccessfully"); }
        }
        
        public static string OperationSummary_FilesRestoredSuccessfully
        {
            get { return Keys.GetString("OperationSummary_FilesRestoredSuccessfully"); }
        }
    }
}
#pragma warning restore 1591
