/*
 * Wraps a SOAP publishing service in a client proxy built the same way as the member proxy. The
 * constructor picks the endpoint, and each operation has a blocking method and a Begin/End pair
 * that route through the base class's Invoke, BeginInvoke and EndInvoke by operation name.
 * Requests carry a Member together with one LornenoFile or an array of them, or a Publication.
 * Replies come back as Publication objects. The message types live in two XML namespaces, so there
 * are two parallel class hierarchies: the plain-named roots cover Member and LornenoFile, and the
 * suffixed copies cover Author and Publication.
 */
namespace Lorneno.Server.PublishingService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using Microsoft.Web.Services2;
    
    
    /// <summary>
    /// Both abstract roots are included here, one for each XML namespace. This lets the serializer
    /// know every derived type that can appear in a request or a reply.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PublishingSvcSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject1))]
    public class PublishingSvc : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        public PublishingSvc() {
            // The key is this class's full name, separate from the member proxy's key, so the two
            // services can be pointed at different hosts independently.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Lorneno.Server.PublishingService.PublishingSvc"];
            if ((urlSetting != null)) {
                this.Url = (urlSetting + "");
            }
            else {
                // Fallback endpoint, used only when the setting is missing.
                this.Url = "http://publishhost.example/Lorneno.server.services/PublishingSvc.asmx";
            }
        }
        
        /// <summary>
        /// As with every operation in this class, the wrapped request element's children take the
        /// parameter names, here member and arrLornenoFile. Renaming either parameter changes the
        /// message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Publish", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Publish(Member member, LornenoFile[] arrLornenoFile) {
            // The whole array travels in one request. Each LornenoFile is serialized in full, so
            // large arrays make large messages.
            this.Invoke("Publish", new object[] {
                        member,
                        arrLornenoFile});
        }

        /// <summary>
        /// Non-blocking form of Publish. The array is serialized when the request is sent, so
        /// changing it before EndPublish returns is not a reliable way to alter what gets
        /// published.
        /// </summary>
        public System.IAsyncResult BeginPublish(Member member, LornenoFile[] arrLornenoFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Publish", new object[] {
                        member,
                        arrLornenoFile}, callback, asyncState);
        }

        /// <summary>
        /// Must get the IAsyncResult from BeginPublish. Publish has no result, so this call only
        /// finishes the operation and rethrows any failure.
        /// </summary>
        public void EndPublish(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UnPublish", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnPublish(Member member, LornenoFile[] arrLornenoFile) {
            // Same argument shape as Publish. Which files are withdrawn depends on what the
            // service reads from each LornenoFile.
            this.Invoke("UnPublish", new object[] {
                        member,
                        arrLornenoFile});
        }

        /// <summary>
        /// Non-blocking form of UnPublish, with the same pairing rule for its End call.
        /// </summary>
        public System.IAsyncResult BeginUnPublish(Member member, LornenoFile[] arrLornenoFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnPublish", new object[] {
                        member,
                        arrLornenoFile}, callback, asyncState);
        }

        /// <summary>
        /// Completes an UnPublish call started by BeginUnPublish.
        /// </summary>
        public void EndUnPublish(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Single-file counterpart of UpdatePublishedContents. Each call is one round trip, so
        /// updating many files through this method costs one request per file.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePublishedContent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePublishedContent(Member objMember, LornenoFile objAF) {
            this.Invoke("UpdatePublishedContent", new object[] {
                        objMember,
                        objAF});
        }
        
        public System.IAsyncResult BeginUpdatePublishedContent(Member objMember, LornenoFile objAF, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdatePublishedContent", new object[] {
                        objMember,
                        objAF}, callback, asyncState);
        }
        
        public void EndUpdatePublishedContent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPublishedContent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Publication[] GetPublishedContent(Member member) {
            // The reply element is turned back into an array at index 0 of the results. Callers
            // should handle a null result as well as an empty array.
            object[] results = this.Invoke("GetPublishedContent", new object[] {
                        member});
            return ((Publication[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPublishedContent(Member member, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublishedContent", new object[] {
                        member}, callback, asyncState);
        }
        
        /// <summary>
        /// Same cast as GetPublishedContent, applied to the finished asynchronous call.
        /// </summary>
        public Publication[] EndGetPublishedContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Publication[])(results[0]));
        }
        
        /// <summary>
        /// Batch version of UpdatePublishedContent. Its parameter names differ from Publish's
        /// (objMember rather than member), so the child element names in this request differ as
        /// well.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePublishedContents", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePublishedContents(Member objMember, LornenoFile[] arrLornenoFile) {
            this.Invoke("UpdatePublishedContents", new object[] {
                        objMember,
                        arrLornenoFile});
        }
        
        public System.IAsyncResult BeginUpdatePublishedContents(Member objMember, LornenoFile[] arrLornenoFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdatePublishedContents", new object[] {
                        objMember,
                        arrLornenoFile}, callback, asyncState);
        }
        
        public void EndUpdatePublishedContents(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Publication is both the request and the reply. The argument is sent with all its fields
        /// as given, and a new Publication is built from the response. The object passed in is not
        /// changed.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPublication", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Publication GetPublication(Publication objPublication) {
            object[] results = this.Invoke("GetPublication", new object[] {
                        objPublication});
            return ((Publication)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPublication(Publication objPublication, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublication", new object[] {
                        objPublication}, callback, asyncState);
        }
        
        public Publication EndGetPublication(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Publication)(results[0]));
        }
    }
    
    /// <summary>
    /// Root for the types in the first XML namespace. Its include list names DataObject,
    /// LornenoFile and Member, so those are the types the serializer accepts wherever this base is
    /// declared.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Member))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public abstract class MarshalByRefObject {
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Member))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoFile))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public abstract class DataObject : MarshalByRefObject {
    }

    /// <summary>
    /// A different type from the member-management proxy's Member. It lives in another XML
    /// namespace and has a different field set: it has Mobile, and it lacks LicenseKey, Roles and
    /// other fields. A value from one proxy must be copied field by field before it can be sent
    /// through the other. IsActive and the two dates are always sent, with false and
    /// DateTime.MinValue when unset.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Member : DataObject {
        
        public string MemberID;
        
        public string MemberShipID;
        
        public string MemberGroupID;
        
        public string FirstName;
        
        public string LastName;
        
        public string LoginID;
        
        public string Password;
        
        public string Mobile;
        
        public System.DateTime TransactionDate;
        
        public System.DateTime LastLoggedIn;
        
        public bool IsActive;
        
        public string Misc1;
        
        public string Misc2;
        
        public string Misc3;
        
        public string Misc4;
        
        public string Misc5;
    }
    
    /// <summary>
    /// The 1 suffix only keeps the C# names apart. TypeName maps this class back to the XML type
    /// name MarshalByRefObject in the second namespace, so messages still match the service's
    /// schema.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Author))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Publication))]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MarshalByRefObject", Namespace="http://devhost.example/Lorneno.Server.Services/PublishingService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataObject1))]
    public abstract class MarshalByRefObject1 {
    }
    
    /// <summary>
    /// The same renaming trick for DataObject in the second namespace. Its include list brings
    /// Author and Publication into scope for the serializer.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Author))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Publication))]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DataObject", Namespace="http://devhost.example/Lorneno.Server.Services/PublishingService")]
    public abstract class DataObject1 : MarshalByRefObject1 {
    }
    
    /// <summary>
    /// AuthorRating is carried as a string while AuthorVoteCount is an int. An Author whose vote
    /// count was never set therefore still sends 0.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://devhost.example/Lorneno.Server.Services/PublishingService")]
    public class Author : DataObject1 {
        public string AuthorRating;
        public string DetailsID;
        public string AuthorMisc1;
        public string Email;
        public int AuthorVoteCount;
        public string WebSite;
        public string Name;
        public string AuthorMisc2;
        public string AuthorID;
    }
    
    /// <summary>
    /// The counters (Rating, VoteCount, DownloadCount, ViewCount), IsActive, both sizes and both
    /// dates are value types and are always written. A Publication sent to GetPublication therefore
    /// carries zeros, false and DateTime.MinValue for anything it leaves unset. String fields left
    /// null are omitted.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://devhost.example/Lorneno.Server.Services/PublishingService")]
    public class Publication : DataObject1 {
        
        public string PublicationMisc2;
        
        public string PublicationMisc1;
        
        public int Rating;
        
        public string AuthorID;
        
        public int VoteCount;
        
        public bool IsActive;
        
        public System.DateTime PublishDate;
        
        public System.DateTime LastPublished;
        
        public string PublicationID;
        
        public int DownloadCount;
        
        public int ViewCount;
        
        public string ApplicationID1;
        
        public string FileName;
        
        public string ApplicationID2;
        
        public string PreviewText;
        
        public string PublicationMisc3;
        
        public string PublicationMisc4;
        
        public string PublicationMisc5;
        
        public string ApplicationID3;
        public string Mime;
        public string Keywords;
        
        public string SecurityDescriptor;
        
        public long Size;
        
        public long RenderedSize;
        
        public string Location;
        
        public string Url;
        
        public string Extension;
        
        public string Uri;
        
        public string Description;
        
        /// <summary>
        /// Holds an identifier string rather than a LornenoFile object, so a Publication reply
        /// carries no LornenoFile data beyond this value.
        /// </summary>
        public string LornenoFileID;
    }
}
