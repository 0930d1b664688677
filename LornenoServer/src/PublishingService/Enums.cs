namespace Lorneno.Server.PublishingService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.0.3705.288")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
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
}
