namespace Lorneno.Server.ContentManagementService {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CntntMgmtSrv")]
    public enum MemberLevel {
        
        /// <remarks/>
        Level100,
        
        /// <remarks/>
        Level200,
        
        /// <remarks/>
        Level300,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CntntMgmtSrv")]
    public enum LornenoFileState {
        
        /// <remarks/>
        UnArbussed,
        
        /// <remarks/>
        Arbussing,
        
        /// <remarks/>
        Arbussed,
        
        /// <remarks/>
        Modified,
        
        /// <remarks/>
        Deleted,
        
        /// <remarks/>
        IsDirty,
    }
    public enum Level {
        
        /// <remarks/>
        File,
        
        /// <remarks/>
        Folder,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CntntMgmtSrv")]
    public enum LornenoEntityType {
        
        /// <remarks/>
        File,
        
        /// <remarks/>
        Folder,
        
        /// <remarks/>
        Mail,
        
        /// <remarks/>
        Contact,
        
        /// <remarks/>
        Favorite,
        
        /// <remarks/>
        Feed,
        
        /// <remarks/>
        Note,
        
        /// <remarks/>
        Appointment,
        
        /// <remarks/>
        Reminder,
        
        /// <remarks/>
        Task,
        
        /// <remarks/>
        News,
    }
}
