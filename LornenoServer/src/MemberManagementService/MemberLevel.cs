namespace Lorneno.Server.MemberManagementService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "1.1.4322.573")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/MemberManagement")]
    public enum MemberLevel {
        
        /// <remarks/>
        Level100,
        
        /// <remarks/>
        Level200,
        
        /// <remarks/>
        Level300,
    }
}
