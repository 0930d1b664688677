namespace Lorneno.Server.ContentManagementService {
    using System.Data;
    using System.Diagnostics;
    using System;
    using System.Xml.Serialization;
    using Microsoft.Web.Services2;
    using System.Web.Services.Protocols;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.1.4322.573")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="ContentManagementSoap", Namespace="http://svc.quavatia.com-ico")]
    public class ContentManagement : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        public ContentManagement() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Lorneno.Server_ContentManagement_ContentManagement"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://localhost/AFSServer/ContentManagement.asmx";
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyMembershipHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-ico/LornenoFileDownload", RequestNamespace="http://svc.quavatia.com-ico", ResponseNamespace="http://svc.quavatia.com-ico", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LornenoFileDownload(string strArbusite, string strMemberID, string strAFID, out byte[] lornenoFileContent) {
            object[] results = this.Invoke("LornenoFileDownload", new object[] {
                        strArbusite,
                        strMemberID,
                        strAFID});
            lornenoFileContent = ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLornenoFileDownload(string strArbusite, string strMemberID, string strAFID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LornenoFileDownload", new object[] {
                        strArbusite,
                        strMemberID,
                        strAFID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndLornenoFileDownload(System.IAsyncResult asyncResult, out byte[] lornenoFileContent) {
            object[] results = this.EndInvoke(asyncResult);
            lornenoFileContent = ((byte[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyMembershipHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-ico/RetrieveData", RequestNamespace="http://svc.quavatia.com-ico", ResponseNamespace="http://svc.quavatia.com-ico", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RetrieveData(string strFileInformation, string strOutgoing, string strCorrelationID) {
            object[] results = this.Invoke("RetrieveData", new object[] {
                        strFileInformation,
                        strOutgoing,
                        strCorrelationID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveData(string strFileInformation, string strOutgoing, string strCorrelationID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveData", new object[] {
                        strFileInformation,
                        strOutgoing,
                        strCorrelationID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRetrieveData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyMembershipHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-ico/LornenoPublish", RequestNamespace="http://svc.quavatia.com-ico", ResponseNamespace="http://svc.quavatia.com-ico", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LornenoPublish(LornenoFile objLornenoFile, string strCorrelationID) {
            this.Invoke("LornenoPublish", new object[] {
                        objLornenoFile,
                        strCorrelationID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLornenoPublish(LornenoFile objLornenoFile, string strCorrelationID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LornenoPublish", new object[] {
                        objLornenoFile,
                        strCorrelationID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndLornenoPublish(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyMembershipHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-ico/GetLornenoFiles", RequestNamespace="http://svc.quavatia.com-ico", ResponseNamespace="http://svc.quavatia.com-ico", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoFile[] GetLornenoFiles(LornenoFileState enState, Level enLevel, string strMemberID, string parentFileID) {
            object[] results = this.Invoke("GetLornenoFiles", new object[] {
                        enState,
                        enLevel,
                        strMemberID,
                        parentFileID});
            return ((LornenoFile[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLornenoFiles(LornenoFileState enState, Level enLevel, string strMemberID, string parentFileID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLornenoFiles", new object[] {
                        enState,
                        enLevel,
                        strMemberID,
                        parentFileID}, callback, asyncState);
        }
        
        /// <remarks/>
        public LornenoFile[] EndGetLornenoFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile[])(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyMembershipHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/GetLornenoFilesDS", RequestNamespace="http://svc.quavatia.com-ico", ResponseNamespace="http://svc.ObleTo.com-ico", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DataSet GetLornenoFilesDS(LornenoFileState enState, Level enLevel, string strMemberID, string parentFileID) {
            object[] results = this.Invoke("GetLornenoFilesDS", new object[] {
                        enState,
                        enLevel,
                        strMemberID,
                        parentFileID});
            return ((DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLornenoFilesDS(LornenoFileState enState, Level enLevel, string strMemberID, string parentFileID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLornenoFilesDS", new object[] {
                        enState,
                        enLevel,
                        strMemberID,
                        parentFileID}, callback, asyncState);
        }
        
        /// <remarks/>
        public DataSet EndGetLornenoFilesDS(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DataSet)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyMembershipHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-ico/UpdateLornenoFiles", RequestNamespace="http://svc.quavatia.com-ico", ResponseNamespace="http://svc.quavatia.com-ico", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] UpdateLornenoFiles(LornenoFile[] objLornenoFiles) {
            object[] results = this.Invoke("UpdateLornenoFiles", new object[] {
                        objLornenoFiles});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateLornenoFiles(LornenoFile[] objLornenoFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLornenoFiles", new object[] {
                        objLornenoFiles}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndUpdateLornenoFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }


        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("MyMembershipHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-ico/GetDevices", RequestNamespace="http://svc.quavatia.com-ico", ResponseNamespace="http://svc.quavatia.com-ico", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Device[] GetDevices(string strMemberID) {
            object[] results = this.Invoke("GetDevices", new object[] {
                        strMemberID});
            return ((Device[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDevices(string strMemberID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDevices", new object[] {
                        strMemberID}, callback, asyncState);
        }
        
        /// <remarks/>
        public Device[] EndGetDevices(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Device[])(results[0]));
        }
    }
}
