/*
 * Declares a SOAP client for a share-collaboration web service and the data classes it sends and
 * receives. Each service operation appears as a blocking method and a Begin/End pair. All three
 * forms pass the operation name and an object array of arguments to the base protocol's Invoke,
 * BeginInvoke or EndInvoke, which write the arguments as a wrapped literal document and return the
 * reply's values. The data classes are public-field types under a common abstract root, and the
 * XmlInclude lists on the root and its subclass let the serializer accept each derived type
 * wherever a base type is declared. A Begin call must be followed by the matching End call,
 * passing its IAsyncResult, to receive the result or any fault.
 */
namespace Lorneno.Server.CollaborationService {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Empty abstract root of the data types. Inside this namespace the name MarshalByRefObject
    /// resolves to this class rather than System.MarshalByRefObject, so the data classes inherit
    /// nothing from the remoting base. Its XmlInclude list names every data class, so the
    /// serializer can accept any of them where this type is declared and mark the concrete type
    /// with xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Member))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoShareInvite))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoShareMember))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoShareContent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoShare))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public abstract class MarshalByRefObject {
    }
    
    /// <summary>
    /// Second empty abstract layer between the root and the data classes. It repeats the root's
    /// include list without itself, so a value declared as DataObject can still be serialized as
    /// any of the six concrete classes.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Member))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoShareInvite))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoShareMember))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoShareContent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoShare))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public abstract class DataObject : MarshalByRefObject {
    }
    
    /// <summary>
    /// Client proxy that gets its SOAP HTTP plumbing (Url, Invoke, BeginInvoke, EndInvoke) from
    /// WebServicesClientProtocol. Each operation's SoapDocumentMethod attribute fixes the SOAP
    /// action, the request and response namespaces, literal use and wrapped parameters, so the
    /// arguments travel as child elements of one element named for the operation. The class shares
    /// its name with the enclosing namespace, so code outside the namespace must write both names
    /// to reach it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject))]
    [System.Web.Services.WebServiceBindingAttribute(Name="CollaborationServiceSoap", Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public class CollaborationService : Microsoft.Web.Services2.WebServicesClientProtocol {
        public CollaborationService() {
            // Each new instance starts pointed at a fixed endpoint. Setting Url afterward sends
            // later calls on that instance to another server.
            this.Url = "http://services.collab.example/CollaborationService.asmx";
        }
        /// <summary>
        /// Sends the share, its moderator and the initial member and content lists in one request.
        /// Nothing is returned, so success means only that no exception was thrown. Invoke finds
        /// this method's metadata by the name string, so renaming the C# method without changing
        /// the string breaks the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/AddShare", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddShare(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] lornenoShareMembers, LornenoShareContent[] lornenoShareContent) {
            // The array order must match this method's parameter order, because values are mapped
            // to the declared parameters by position. No null check is made on this side before
            // sending.
            this.Invoke("AddShare", new object[] {
                        lornenoShare,
                        moderator,
                        lornenoShareMembers,
                        lornenoShareContent});
        }
        
        /// <summary>
        /// Starts the same request without blocking. Because it passes the name AddShare, it reuses
        /// the synchronous method's attribute metadata rather than carrying its own. The callback,
        /// if given, runs when the reply arrives, and asyncState comes back as AsyncState on the
        /// returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginAddShare(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] lornenoShareMembers, LornenoShareContent[] lornenoShareContent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddShare", new object[] {
                        lornenoShare,
                        moderator,
                        lornenoShareMembers,
                        lornenoShareContent}, callback, asyncState);
        }
        
        public void EndAddShare(System.IAsyncResult asyncResult) {
            // Takes the IAsyncResult from BeginAddShare, blocks until the reply is in and rethrows
            // any fault from the call. Skipping this call leaves server errors unobserved.
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Adds members to an existing share, sending the moderator alongside. The whole member
        /// list goes out in a single request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/AddMember", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddMember(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] arrLornenoShareMember) {
            this.Invoke("AddMember", new object[] {
                        lornenoShare,
                        moderator,
                        arrLornenoShareMember});
        }
        
        public System.IAsyncResult BeginAddMember(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] arrLornenoShareMember, System.AsyncCallback callback, object asyncState) {
            // Begin form of AddMember. It reuses AddMember's metadata through the name string, so
            // both forms send identical requests.
            return this.BeginInvoke("AddMember", new object[] {
                        lornenoShare,
                        moderator,
                        arrLornenoShareMember}, callback, asyncState);
        }
        
        public void EndAddMember(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Unlike the sibling share calls, the member comes last and there is no moderator slot.
        /// The array below mirrors this signature, so it must not be reordered to match the other
        /// calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/AddContent", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddContent(LornenoShare lornenoShare, LornenoShareContent[] arrLornenoShareContent, LornenoShareMember lornenoShareMember) {
            this.Invoke("AddContent", new object[] {
                        lornenoShare,
                        arrLornenoShareContent,
                        lornenoShareMember});
        }
        
        public System.IAsyncResult BeginAddContent(LornenoShare lornenoShare, LornenoShareContent[] arrLornenoShareContent, LornenoShareMember lornenoShareMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddContent", new object[] {
                        lornenoShare,
                        arrLornenoShareContent,
                        lornenoShareMember}, callback, asyncState);
        }
        
        public void EndAddContent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Same shape as AddMember: the share, the moderator, then the list of members, sent in
        /// that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/DeleteMember", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteMember(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] arrLornenoShareMember) {
            this.Invoke("DeleteMember", new object[] {
                        lornenoShare,
                        moderator,
                        arrLornenoShareMember});
        }
        
        public System.IAsyncResult BeginDeleteMember(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] arrLornenoShareMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteMember", new object[] {
                        lornenoShare,
                        moderator,
                        arrLornenoShareMember}, callback, asyncState);
        }
        
        public void EndDeleteMember(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// In wrapped literal style each parameter name becomes its element name, so this share
        /// goes out as an element named objAS, not lornenoShare. Renaming any proxy parameter
        /// therefore changes the XML the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/DeleteContent", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteContent(LornenoShare objAS, LornenoShareMember moderator, LornenoShareContent[] arrLornenoShareContent) {
            this.Invoke("DeleteContent", new object[] {
                        objAS,
                        moderator,
                        arrLornenoShareContent});
        }
        
        public System.IAsyncResult BeginDeleteContent(LornenoShare objAS, LornenoShareMember moderator, LornenoShareContent[] arrLornenoShareContent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteContent", new object[] {
                        objAS,
                        moderator,
                        arrLornenoShareContent}, callback, asyncState);
        }
        
        public void EndDeleteContent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Needs only the share and the moderator; no member or content lists are sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/DeleteShare", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteShare(LornenoShare lornenoShare, LornenoShareMember moderator) {
            this.Invoke("DeleteShare", new object[] {
                        lornenoShare,
                        moderator});
        }
        
        public System.IAsyncResult BeginDeleteShare(LornenoShare lornenoShare, LornenoShareMember moderator, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteShare", new object[] {
                        lornenoShare,
                        moderator}, callback, asyncState);
        }
        
        public void EndDeleteShare(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The period is an int value, so it is always written, and zero goes out as 0 rather than
        /// being left out. No moderator is passed with this call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/ChangeValidity", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeValidity(LornenoShare lornenoShare, int iTimePeriod) {
            this.Invoke("ChangeValidity", new object[] {
                        lornenoShare,
                        iTimePeriod});
        }
        
        public System.IAsyncResult BeginChangeValidity(LornenoShare lornenoShare, int iTimePeriod, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeValidity", new object[] {
                        lornenoShare,
                        iTimePeriod}, callback, asyncState);
        }
        
        public void EndChangeValidity(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// AcceptInvitation carries a Member, not a LornenoShareMember. The two types have
        /// different fields, so one cannot stand in for the other.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/AcceptInvitation", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AcceptInvitation(LornenoShare lornenoShare, LornenoShareInvite lornenoShareInvite, Member member) {
            // Sends the share, the invite and the Member in that order. Every non-null reference
            // field and every value-type field of the Member is serialized into this request.
            this.Invoke("AcceptInvitation", new object[] {
                        lornenoShare,
                        lornenoShareInvite,
                        member});
        }
        
        public System.IAsyncResult BeginAcceptInvitation(LornenoShare lornenoShare, LornenoShareInvite lornenoShareInvite, Member member, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcceptInvitation", new object[] {
                        lornenoShare,
                        lornenoShareInvite,
                        member}, callback, asyncState);
        }
        
        public void EndAcceptInvitation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Only the share and the invite are sent; there is no member or moderator argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/RejectInvitation", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RejectInvitation(LornenoShare lornenoShare, LornenoShareInvite lornenoShareInvite) {
            this.Invoke("RejectInvitation", new object[] {
                        lornenoShare,
                        lornenoShareInvite});
        }
        
        public System.IAsyncResult BeginRejectInvitation(LornenoShare lornenoShare, LornenoShareInvite lornenoShareInvite, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RejectInvitation", new object[] {
                        lornenoShare,
                        lornenoShareInvite}, callback, asyncState);
        }
        
        public void EndRejectInvitation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Returns the shares tied to a member for one share type. Invoke hands back the reply's
        /// values as an object array, and with a single return value element 0 holds the
        /// deserialized share array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/GetShares", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoShare[] GetShares(LornenoShareMember lornenoShareMember, ShareType shareType) {
            object[] results = this.Invoke("GetShares", new object[] {
                        lornenoShareMember,
                        shareType});
            // Casting a null reference to an array type yields null, so callers should handle both
            // null and an empty array. The cast throws only if element 0 holds some other type.
            return ((LornenoShare[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetShares(LornenoShareMember lornenoShareMember, ShareType shareType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetShares", new object[] {
                        lornenoShareMember,
                        shareType}, callback, asyncState);
        }
        
        public LornenoShare[] EndGetShares(System.IAsyncResult asyncResult) {
            // EndInvoke returns the same object array that Invoke does, so index 0 again holds the
            // result.
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoShare[])(results[0]));
        }
        
        /// <summary>
        /// Only the share goes out; no member identifies the caller in this request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/GetShareMembers", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoShareMember[] GetShareMembers(LornenoShare lornenoShare) {
            object[] results = this.Invoke("GetShareMembers", new object[] {
                        lornenoShare});
            return ((LornenoShareMember[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetShareMembers(LornenoShare lornenoShare, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetShareMembers", new object[] {
                        lornenoShare}, callback, asyncState);
        }
        
        public LornenoShareMember[] EndGetShareMembers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoShareMember[])(results[0]));
        }
        
        /// <summary>
        /// Same request shape as GetShareMembers, but the reply element is read as an array of
        /// content records.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/GetShareContents", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoShareContent[] GetShareContents(LornenoShare lornenoShare) {
            object[] results = this.Invoke("GetShareContents", new object[] {
                        lornenoShare});
            return ((LornenoShareContent[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetShareContents(LornenoShare lornenoShare, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetShareContents", new object[] {
                        lornenoShare}, callback, asyncState);
        }
        
        public LornenoShareContent[] EndGetShareContents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoShareContent[])(results[0]));
        }
        
        /// <summary>
        /// iAddressesCount is passed on as given. This client sets no bound on it, so zero or
        /// negative values reach the server unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/RetrieveRecentAddresses", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoShareMember[] RetrieveRecentAddresses(LornenoShareMember objShareMember, ShareType type, int iAddressesCount) {
            object[] results = this.Invoke("RetrieveRecentAddresses", new object[] {
                        objShareMember,
                        type,
                        iAddressesCount});
            return ((LornenoShareMember[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveRecentAddresses(LornenoShareMember objShareMember, ShareType type, int iAddressesCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveRecentAddresses", new object[] {
                        objShareMember,
                        type,
                        iAddressesCount}, callback, asyncState);
        }
        
        public LornenoShareMember[] EndRetrieveRecentAddresses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoShareMember[])(results[0]));
        }
        
        /// <summary>
        /// Returns LornenoFile records, not share content entries. iFileCount is sent unchanged,
        /// like the count in RetrieveRecentAddresses.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/RetrieveRecentShareFiles", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoFile[] RetrieveRecentShareFiles(LornenoShareMember objShareMember, ShareType type, int iFileCount) {
            object[] results = this.Invoke("RetrieveRecentShareFiles", new object[] {
                        objShareMember,
                        type,
                        iFileCount});
            return ((LornenoFile[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveRecentShareFiles(LornenoShareMember objShareMember, ShareType type, int iFileCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveRecentShareFiles", new object[] {
                        objShareMember,
                        type,
                        iFileCount}, callback, asyncState);
        }
        
        public LornenoFile[] EndRetrieveRecentShareFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile[])(results[0]));
        }
        
        /// <summary>
        /// Sends the whole share object, so every value-type field (dates, flags, periods) is
        /// written even if unchanged. Fields never set go out as their defaults, such as
        /// DateTime.MinValue or false.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/UpdateShare", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateShare(LornenoShare shareToUpdate, LornenoShareMember moderator) {
            this.Invoke("UpdateShare", new object[] {
                        shareToUpdate,
                        moderator});
        }
        
        public System.IAsyncResult BeginUpdateShare(LornenoShare shareToUpdate, LornenoShareMember moderator, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateShare", new object[] {
                        shareToUpdate,
                        moderator}, callback, asyncState);
        }
        
        public void EndUpdateShare(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Sends the full member records in membersToUpdate, so each of their non-null fields goes
        /// out, not only the changed ones.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/UpdateShareMember", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateShareMember(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] membersToUpdate) {
            this.Invoke("UpdateShareMember", new object[] {
                        lornenoShare,
                        moderator,
                        membersToUpdate});
        }
        
        public System.IAsyncResult BeginUpdateShareMember(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareMember[] membersToUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateShareMember", new object[] {
                        lornenoShare,
                        moderator,
                        membersToUpdate}, callback, asyncState);
        }
        
        public void EndUpdateShareMember(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Same shape as UpdateShareMember, but the third argument carries content records.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/UpdateShareContent", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateShareContent(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareContent[] contentsToUpdate) {
            this.Invoke("UpdateShareContent", new object[] {
                        lornenoShare,
                        moderator,
                        contentsToUpdate});
        }
        
        public System.IAsyncResult BeginUpdateShareContent(LornenoShare lornenoShare, LornenoShareMember moderator, LornenoShareContent[] contentsToUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateShareContent", new object[] {
                        lornenoShare,
                        moderator,
                        contentsToUpdate}, callback, asyncState);
        }
        
        public void EndUpdateShareContent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The moderator parameter here is a LornenoShareMember, and the result spans every share
        /// of the given type rather than a single share.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/CollaborationService/GetAllContents", RequestNamespace="http://svc.quavatia.com-content/CollaborationService", ResponseNamespace="http://svc.quavatia.com-content/CollaborationService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoShareContent[] GetAllContents(LornenoShareMember objModerator, ShareType enShareType) {
            // Only the member and the share type are sent; no share object narrows the request.
            object[] results = this.Invoke("GetAllContents", new object[] {
                        objModerator,
                        enShareType});
            // As with the other queries, a null result passes through the cast as null.
            return ((LornenoShareContent[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllContents(LornenoShareMember objModerator, ShareType enShareType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllContents", new object[] {
                        objModerator,
                        enShareType}, callback, asyncState);
        }
        
        public LornenoShareContent[] EndGetAllContents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoShareContent[])(results[0]));
        }
    }
    
    /// <summary>
    /// Share record exchanged by most calls. Each public field is serialized as an element named
    /// after the field, so renaming a field changes the XML. Reference fields left null are
    /// omitted, while the bool, int, decimal and DateTime fields are always written.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public class LornenoShare : DataObject {
        
        /// <summary>
        /// LornenoShareMember, LornenoShareContent and LornenoShareInvite each carry their own
        /// LornenoShareID string with the same name.
        /// </summary>
        public string LornenoShareID;
        
        public string Name;
        
        public string ModeratorID;
        
        /// <summary>
        /// A DateTime value type, so an unset date is sent as DateTime.MinValue rather than left
        /// out.
        /// </summary>
        public System.DateTime CreationDate;
        
        public string Description;
        
        public string SecurityDescriptor;
        
        public bool Spy;
        
        public ShareType Type;
        
        /// <summary>
        /// An int, the same type as the period argument of ChangeValidity, while NotifyPeriod below
        /// is a decimal.
        /// </summary>
        public int ValidityPeriod;
        
        public decimal NotifyPeriod;
        
        /// <summary>
        /// A bool, so a share built without setting it is sent with IsActive false.
        /// </summary>
        public bool IsActive;
        
        public string Misc1;
        
        public string Misc2;
        
        public string Password;
        
        public bool IsDeliveryNotifiable;
    }
    
    /// <summary>
    /// File record returned by RetrieveRecentShareFiles. It has two LornenoEntityType fields,
    /// ContentType and Type, which are written as separate elements. Its five DateTime fields and
    /// its two long sizes are value types and are always sent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public class LornenoFile : DataObject {
        
        public System.DateTime LastArbussed;
        
        public string ClientLocation;
        
        public string Tag;
        
        public LornenoFileState FileState;
        
        public string Reserved1;
        
        public LornenoEntityType ContentType;
        
        public string Reserved3;
        
        public bool Versionized;
        
        public string RenderedChecksum;
        
        public string Reserved0;
        
        public System.DateTime Modified;
        
        public string Reserved4;
        
        public System.DateTime TransactionDate;
        
        public string Description;
        
        public string Keywords;
        
        public string MemberID;
        
        public System.DateTime Created;
        
        /// <summary>
        /// Size and RenderedSize below are separate long fields. Neither is derived from the other
        /// in this code.
        /// </summary>
        public long Size;
        
        public string CompressionVersion;
        
        public string EncryptionVersion;
        
        public string OriginalChecksum;
        
        public string Name;
        
        public string WatchLocationInfo;
        
        public long RenderedSize;
        
        public string ContentDetailsID;
        
        /// <summary>
        /// Identifier string sent as is; nothing here checks its format.
        /// </summary>
        public string LornenoFileID;
        
        public LornenoEntityType Type;
        
        public string CurrentVersion;
        
        public System.DateTime Accessed;
        
        public string ServerLocation;
        
        public string DeviceID;
        
        public string Reserved2;
    }
    
    /// <summary>
    /// Account record; among the calls above only AcceptInvitation takes it. Roles, IsActive and
    /// the two DateTime fields are value types and are always written, whether or not they were
    /// set.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public class Member : DataObject {
        
        public string Misc4;
        
        public string Misc5;
        
        public string Misc2;
        
        public string Misc3;
        
        public string StoragePolicyID;
        
        public string Misc1;
        
        public bool IsActive;
        
        public string Password;
        
        public string LicenseKey;
        
        public string MemberID;
        
        public string PermissionSetID;
        
        public string LastName;
        
        public string MemberShipID;
        
        public System.DateTime LastLoggedIn;
        
        public string LoginID;
        
        public string MemberGroupID;
        
        public string EncryptionKey;
        
        public System.DateTime TransactionDate;
        
        /// <summary>
        /// A plain int; this code puts no rule on which values it may hold.
        /// </summary>
        public int Roles;
        
        public string FirstName;
        
        public MemberLevel MemberLevel;
    }
    
    /// <summary>
    /// Invitation record passed to AcceptInvitation and RejectInvitation. Its LornenoShareID is a
    /// string the client does not compare with the share sent in the same call.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public class LornenoShareInvite : DataObject {
        
        public string LornenoShareInviteID;
        
        public string LornenoShareID;
        
        public string Name;
        
        public string EmailID;
        
        /// <summary>
        /// A bool, so a new invite object is sent with Sent false unless it is set.
        /// </summary>
        public bool Sent;
        
        public string Misc1;
        
        public string Misc2;
    }
    
    /// <summary>
    /// This type fills both the moderator and the member-list parameters of the share calls, and
    /// the shared ID fields link it to LornenoShare.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public class LornenoShareMember : DataObject {
        
        /// <summary>
        /// This is the value that LornenoShareContent.LornenoShareMemberID repeats to tie a content
        /// entry to a member.
        /// </summary>
        public string LornenoShareMemberID;
        
        public string LornenoShareID;
        
        /// <summary>
        /// EmailID is a plain string; no format check is made before sending.
        /// </summary>
        public string EmailID;
        
        public string SecurityDescriptor;
        
        /// <summary>
        /// NotifyPeriod is a decimal, the same type as the field on LornenoShare, and is always
        /// sent, as 0 when unset.
        /// </summary>
        public decimal NotifyPeriod;
        
        public string Misc1;
        
        public string Misc2;
        
        public string Name;
    }
    
    /// <summary>
    /// LornenoShareID and LornenoShareMemberID are plain strings. The client does not check that
    /// they refer to the share and member passed alongside.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/CollaborationService")]
    public class LornenoShareContent : DataObject {
        
        /// <summary>
        /// Left null, this identifier is omitted from the XML rather than sent empty.
        /// </summary>
        public string LornenoShareContentID;
        
        public string LornenoShareID;
        
        public string LornenoShareMemberID;
        
        public Level ShareLevel;
        
        /// <summary>
        /// Path is sent exactly as stored; nothing in this client normalizes or checks it.
        /// </summary>
        public string Path;
        
        public string Notes;
        
        public string SecurityDescriptor;
        
        public string Misc1;
        
        public string Misc2;
    }
}
