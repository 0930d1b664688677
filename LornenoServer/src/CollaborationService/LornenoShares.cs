namespace Lorneno.Server.CollaborationService {
    using System.Xml.Serialization;
    using System;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public partial class LornenoShareMember {
        
        private string nameField;
        
        private string uIDField;
        
        private LornenoFileState fileStateField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }
        
        /// <remarks/>
        public LornenoFileState FileState {
            get {
                return this.fileStateField;
            }
            set {
                this.fileStateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public partial class LornenoShareContent {
        
        private string nameField;
        
        private long lengthField;
        
        private LornenoFileState fileStateField;
        
        private string currentSyncAnchorField;
        
        private string createdDateField;
        
        private System.DateTime currentSyncDateField;
        
        private System.DateTime lastSyncDateField;
        
        private string uIDField;
        
        private LornenoEntityType entityTypeField;
        
        private bool isReadOnlyField;
        
        private string thumbNailField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public long Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        public LornenoFileState FileState {
            get {
                return this.fileStateField;
            }
            set {
                this.fileStateField = value;
            }
        }
        
        /// <remarks/>
        public string CurrentSyncAnchor {
            get {
                return this.currentSyncAnchorField;
            }
            set {
                this.currentSyncAnchorField = value;
            }
        }
        
        /// <remarks/>
        public string CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime CurrentSyncDate {
            get {
                return this.currentSyncDateField;
            }
            set {
                this.currentSyncDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CurrentSyncDate")]
        public string CurrentSyncDateString
        {
            get
            {
                return Lorneno.Common.DateHelper.GetGMTFormatedDateTime(this.currentSyncDateField); ;
            }
            set
            {
                this.currentSyncDateField = Lorneno.Common.DateHelper.GetParsedDateTimeFromGMT(value);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime LastSyncDate {
            get {
                return this.lastSyncDateField;
            }
            set {
                this.lastSyncDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LastSyncDate")]
        public string LastSyncDateString
        {
            get
            {
                return Lorneno.Common.DateHelper.GetGMTFormatedDateTime(this.lastSyncDateField); ;
            }
            set
            {
                this.lastSyncDateField = Lorneno.Common.DateHelper.GetParsedDateTimeFromGMT(value);
            }
        }

        /// <remarks/>
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }
        
        /// <remarks/>
        public LornenoEntityType EntityType {
            get {
                return this.entityTypeField;
            }
            set {
                this.entityTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsReadOnly {
            get {
                return this.isReadOnlyField;
            }
            set {
                this.isReadOnlyField = value;
            }
        }
        
        /// <remarks/>
        public string ThumbNail {
            get {
                return this.thumbNailField;
            }
            set {
                this.thumbNailField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public partial class LornenoShare {
        
        private string addedDateString;
        
        private string currentSyncAnchorField;
        
        private string previousSyncAnchorField;
        
        private System.DateTime currentSyncDateField;
        
        private System.DateTime lastSyncDateField;
        
        private string uIDField;
        
        private string createdByField;
        
        private ShareType shareTypeField;
        
        private LornenoFileState fileStateField;
        
        private string nameField;
        
        private LornenoEntityType entityTypeField;
        
        private string thumbNailField;
        
        private string createdOnFriendlyStringField;
        
        private int versionNoField;
        
        private long lengthField;
        
        private bool isReadOnlyField;
        
        private System.DateTime addedDateTimeField;
        
        /// <remarks/>
        public string AddedDateString {
            get {
                return this.addedDateString;
            }
            set {
                this.addedDateString = value;
            }
        }
        
        /// <remarks/>
        public string CurrentSyncAnchor {
            get {
                return this.currentSyncAnchorField;
            }
            set {
                this.currentSyncAnchorField = value;
            }
        }
        
        /// <remarks/>
        public string PreviousSyncAnchor {
            get {
                return this.previousSyncAnchorField;
            }
            set {
                this.previousSyncAnchorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime CurrentSyncDate {
            get {
                return this.currentSyncDateField;
            }
            set {
                this.currentSyncDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CurrentSyncDate")]
        public string CurrentSyncDateString
        {
            get
            {
                return Lorneno.Common.DateHelper.GetGMTFormatedDateTime(this.currentSyncDateField); ;
            }
            set
            {
                this.currentSyncDateField = Lorneno.Common.DateHelper.GetParsedDateTimeFromGMT(value);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime LastSyncDate {
            get {
                return this.lastSyncDateField;
            }
            set {
                this.lastSyncDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LastSyncDate")]
        public string LastSyncDateString
        {
            get
            {
                return Lorneno.Common.DateHelper.GetGMTFormatedDateTime(this.lastSyncDateField); ;
            }
            set
            {
                this.lastSyncDateField = Lorneno.Common.DateHelper.GetParsedDateTimeFromGMT(value);
            }
        }

        /// <remarks/>
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }
        
        /// <remarks/>
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        public ShareType ShareType {
            get {
                return this.shareTypeField;
            }
            set {
                this.shareTypeField = value;
            }
        }
        
        /// <remarks/>
        public LornenoFileState FileState {
            get {
                return this.fileStateField;
            }
            set {
                this.fileStateField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public LornenoEntityType EntityType {
            get {
                return this.entityTypeField;
            }
            set {
                this.entityTypeField = value;
            }
        }
        
        /// <remarks/>
        public string ThumbNail {
            get {
                return this.thumbNailField;
            }
            set {
                this.thumbNailField = value;
            }
        }
        
        /// <remarks/>
        public string CreatedOnFriendlyString {
            get {
                return this.createdOnFriendlyStringField;
            }
            set {
                this.createdOnFriendlyStringField = value;
            }
        }
        
        /// <remarks/>
        public int VersionNo {
            get {
                return this.versionNoField;
            }
            set {
                this.versionNoField = value;
            }
        }
        
        /// <remarks/>
        public long Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        public bool IsReadOnly {
            get {
                return this.isReadOnlyField;
            }
            set {
                this.isReadOnlyField = value;
            }
        }

        /// <remarks/>
        public System.DateTime AddedDateTime
        {
            get
            {
                return this.addedDateTimeField;
            }
            set
            {
                this.addedDateTimeField = value;
            }
        }
    }
}
