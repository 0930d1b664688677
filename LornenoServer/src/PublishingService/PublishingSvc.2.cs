namespace Lorneno.Server.PublishingService {
    using System.Diagnostics;
    using System;
    using System.Xml.Serialization;
    using Microsoft.Web.Services2;
    using System.Web.Services.Protocols;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.1.4322.573")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="PublishingSvcSoap", Namespace="http://svc.quavatia.com-ico/PublishingService")]
    public class PublishingSvc : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        /// <remarks/>
        public PublishingSvc() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Lorneno.PublishingService_PublishingSvc"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://localhost/AFSServer/PublishingSvc.asmx";
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MemberHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-ico/PublishingService/Unpublish", RequestNamespace="http://svc.quavatia.com-ico/PublishingService", ResponseNamespace="http://svc.quavatia.com-ico/PublishingService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnPublish(Member objMember, LornenoFile[] arrFiles) {
            this.Invoke("UnPublish", new object[] {
                        objMember,
                        arrFiles});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnPublish(Member objMember, LornenoFile[] arrFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnPublish", new object[] {
                        objMember,
                        arrFiles}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnPublish(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MemberHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Publish", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Publish(Member objMember, LornenoFile[] arrFiles) {
            this.Invoke("Publish", new object[] {
                        objMember,
                        arrFiles});
        }

        /// <remarks/>
        public System.IAsyncResult BeginPublish(Member objMember, LornenoFile[] arrFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Publish", new object[] {
                        objMember,
                        arrFiles}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPublish(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MemberHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPublishedContent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Publication[] GetPublishedContent(Member objMember) {
            object[] results = this.Invoke("GetPublishedContent", new object[] {
                        objMember});
            return ((Publication[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPublishedContent(Member objMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublishedContent", new object[] {
                        objMember}, callback, asyncState);
        }
        
        /// <remarks/>
        public Publication[] EndGetPublishedContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Publication[])(results[0]));
        }
    }
}
