namespace Lorneno.Server.CollaborationService {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public enum ShareType {
        
        /// <remarks/>
        Courier,
        
        /// <remarks/>
        Share,
        
        /// <remarks/>
        None,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public enum Level {
        
        /// <remarks/>
        File,
        
        /// <remarks/>
        Folder,
    }
}
