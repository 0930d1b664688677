namespace Lorneno.Server.PublishingService {
    using System.Diagnostics;
    using System.Web.Services;
    using System;
    using System.Xml.Serialization;



    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "1.1.4322.2032")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class LornenoFile : DataObject {
        
        /// <remarks/>
        public System.DateTime LastArbussed;
        
        /// <remarks/>
        public string ClientLocation;
        
        /// <remarks/>
        public string Tag;
        
        /// <remarks/>
        public LornenoFileState FileState;
        
        /// <remarks/>
        public string Reserved1;
        
        /// <remarks/>
        public LornenoEntityType ContentType;
        
        /// <remarks/>
        public string Reserved3;
        
        /// <remarks/>
        public bool Versionized;
        
        /// <remarks/>
        public string RenderedChecksum;
        
        /// <remarks/>
        public string Reserved0;
        
        /// <remarks/>
        public System.DateTime Modified;
        
        /// <remarks/>
        public string Reserved4;
        
        /// <remarks/>
        public System.DateTime TransactionDate;
        
        /// <remarks/>
        public string Description;
        
        /// <remarks/>
        public string Keywords;
        
        /// <remarks/>
        public string MemberID;
        
        /// <remarks/>
        public System.DateTime Created;
        
        /// <remarks/>
        public long Size;
        
        /// <remarks/>
        public string CompressionVersion;
        
        /// <remarks/>
        public string EncryptionVersion;
        
        /// <remarks/>
        public string OriginalChecksum;
        
        /// <remarks/>
        public string Name;
        
        /// <remarks/>
        public string WatchLocationInfo;
        
        /// <remarks/>
        public long RenderedSize;
        
        /// <remarks/>
        public string ContentDetailsID;
        
        /// <remarks/>
        public string LornenoFileID;
        
        /// <remarks/>
        public LornenoEntityType Type;
        
        /// <remarks/>
        public string CurrentVersion;
        
        /// <remarks/>
        public System.DateTime Accessed;
        
        /// <remarks/>
        public string ServerLocation;
        
        /// <remarks/>
        public string DeviceID;
        
        /// <remarks/>
        public string Reserved2;
    }
}
