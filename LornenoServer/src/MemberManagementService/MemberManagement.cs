namespace Lorneno.Server.MemberManagementService {
    using System.Diagnostics;
    using System;
    using System.Xml.Serialization;
    using Microsoft.Web.Services2;
    using System.Web.Services.Protocols;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.1.4322.573")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="MemberManagementSoap", Namespace="http://svc.quavatia.com-ico")]
    public class MemberManagement : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        public MemberManagement() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Lorneno.LornenoServer_ContentManagement_MemberManagement"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://localhost/AFSServer/MemberManagement.asmx";
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MemberHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-ico/Authenticate", RequestNamespace="http://svc.quavatia.com-ico", ResponseNamespace="http://svc.quavatia.com-ico", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Member Authenticate(Member strMemberDetail) {
            object[] results = this.Invoke("Authenticate", new object[] {
                        strMemberDetail});
            return ((Member)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAuthenticate(Member strMemberDetail, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Authenticate", new object[] {
                        strMemberDetail}, callback, asyncState);
        }
        
        /// <remarks/>
        public Member EndAuthenticate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Member)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MemberHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-ico/GetMembership", RequestNamespace="http://svc.quavatia.com-ico", ResponseNamespace="http://svc.quavatia.com-ico", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MemberShip GetMembership(Member objMember) {
            object[] results = this.Invoke("GetMembership", new object[] {
                        objMember});
            return ((MemberShip)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetMembership(Member objMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMembership", new object[] {
                        objMember}, callback, asyncState);
        }
        
        /// <remarks/>
        public MemberShip EndGetMembership(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MemberShip)(results[0]));
        }
    }
}
