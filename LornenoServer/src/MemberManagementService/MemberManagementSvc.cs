/*
 * Wraps a SOAP member-management service in a client proxy built on the WSE
 * WebServicesClientProtocol base. The constructor fixes the endpoint before any call is made. Each
 * operation comes as a blocking method plus a Begin/End pair, and all of them send the same
 * operation name through the base class's Invoke, BeginInvoke and EndInvoke. Member and MemberShip
 * are plain field holders that XmlSerializer turns into the message body and back. The abstract
 * classes above them let the serializer know which derived types the service's schema allows.
 */
namespace Lorneno.Server.MemberManagementService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using Microsoft.Web.Services2;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these wrappers, so breakpoints belong in
    /// calling code. The XmlInclude on the abstract root lets the serializer resolve every type
    /// listed under that root, which is how Member and MemberShip become known as parameters and
    /// results.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MemberManagementSoap", Namespace="http://svc.quavatia.com-content/MemberManagement")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject))]
    public class MemberManagement : Microsoft.Web.Services2.WebServicesClientProtocol {
        public MemberManagement() {
            // The setting key is this class's full name. When the key is present, its value
            // overrides the built-in endpoint, so a deployment can redirect the proxy without
            // rebuilding. The lookup happens only here, but Url can still be set on the instance
            // afterwards.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Lorneno.Server.MemberManagementService.MemberManagement"];
            if ((urlSetting != null)) {
                this.Url = (urlSetting + "");
            }
            else {
                // Fallback endpoint, used only when the setting is absent from configuration.
                this.Url = "http://services.quavatia.com/membermanagement.asmx";
            }
        }

        /// <summary>
        /// Document/literal, wrapped: the request is one element named after the operation, and its
        /// children are named after the C# parameters. Renaming a parameter such as objMember
        /// therefore changes the message the service receives. The first argument becomes the
        /// SOAPAction header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/MemberManagement/GetMembership", RequestNamespace="http://svc.quavatia.com-content/MemberManagement", ResponseNamespace="http://svc.quavatia.com-content/MemberManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MemberShip GetMembership(Member objMember) {
            // Invoke looks up this method's SOAP metadata by the name string, so the string must
            // match the C# method name exactly. The result array holds the return value at index
            // 0.
            object[] results = this.Invoke("GetMembership", new object[] {
                        objMember});
            return ((MemberShip)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking. The callback runs when the call completes, and
        /// asyncState is handed back unchanged through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginGetMembership(Member objMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMembership", new object[] {
                        objMember}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BeginGetMembership. EndInvoke waits for
        /// completion, and failures of the call surface here.
        /// </summary>
        public MemberShip EndGetMembership(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MemberShip)(results[0]));
        }

        /// <summary>
        /// The service answers with its own Member instance, built fresh from the response. The
        /// argument passed in is not updated, so callers must use the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/MemberManagement/Authenticate", RequestNamespace="http://svc.quavatia.com-content/MemberManagement", ResponseNamespace="http://svc.quavatia.com-content/MemberManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Member Authenticate(Member objMember) {
            object[] results = this.Invoke("Authenticate", new object[] {
                        objMember});
            return ((Member)(results[0]));
        }
        
        public System.IAsyncResult BeginAuthenticate(Member objMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Authenticate", new object[] {
                        objMember}, callback, asyncState);
        }
        
        public Member EndAuthenticate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Member)(results[0]));
        }
        
        /// <summary>
        /// No return value: the result array from Invoke is dropped, so the only sign of success is
        /// that no exception was thrown.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/MemberManagement/UnRegister", RequestNamespace="http://svc.quavatia.com-content/MemberManagement", ResponseNamespace="http://svc.quavatia.com-content/MemberManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnRegister(Member objMember) {
            this.Invoke("UnRegister", new object[] {
                        objMember});
        }
        
        /// <summary>
        /// Same non-blocking pattern as BeginGetMembership. The matching EndUnRegister call is
        /// still needed to observe failures.
        /// </summary>
        public System.IAsyncResult BeginUnRegister(Member objMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnRegister", new object[] {
                        objMember}, callback, asyncState);
        }
        
        public void EndUnRegister(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Two parameters, so the wrapped request carries member and memberShip as two child
        /// elements in this order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/MemberManagement/Register", RequestNamespace="http://svc.quavatia.com-content/MemberManagement", ResponseNamespace="http://svc.quavatia.com-content/MemberManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Register(Member member, MemberShip memberShip) {
            this.Invoke("Register", new object[] {
                        member,
                        memberShip});
        }
        
        public System.IAsyncResult BeginRegister(Member member, MemberShip memberShip, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Register", new object[] {
                        member,
                        memberShip}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing; calling it only completes the operation and rethrows any failure from
        /// the call.
        /// </summary>
        public void EndRegister(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Same argument shape as Register. The operation name string is the only thing that picks
        /// which server operation runs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/MemberManagement/UpgradeAccount", RequestNamespace="http://svc.quavatia.com-content/MemberManagement", ResponseNamespace="http://svc.quavatia.com-content/MemberManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpgradeAccount(Member member, MemberShip memberShip) {
            this.Invoke("UpgradeAccount", new object[] {
                        member,
                        memberShip});
        }
        
        public System.IAsyncResult BeginUpgradeAccount(Member member, MemberShip memberShip, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpgradeAccount", new object[] {
                        member,
                        memberShip}, callback, asyncState);
        }
        
        public void EndUpgradeAccount(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Also takes a member and a membership. Only the operation name separates this call from
        /// UpgradeAccount on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.quavatia.com-content/MemberManagement/UpgradeSubscription", RequestNamespace="http://svc.quavatia.com-content/MemberManagement", ResponseNamespace="http://svc.quavatia.com-content/MemberManagement", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpgradeSubscription(Member member, MemberShip memberShip) {
            this.Invoke("UpgradeSubscription", new object[] {
                        member,
                        memberShip});
        }
        
        public System.IAsyncResult BeginUpgradeSubscription(Member member, MemberShip memberShip, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpgradeSubscription", new object[] {
                        member,
                        memberShip}, callback, asyncState);
        }
        
        public void EndUpgradeSubscription(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
    
    /// <summary>
    /// Abstract root that shares its name with System.MarshalByRefObject but is a different class.
    /// Inside this namespace, the unqualified name resolves here. Its include list lets the
    /// serializer accept any listed derived type wherever this base is declared.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Member))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MemberShip))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/MemberManagement")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataObject))]
    public abstract class MarshalByRefObject {
    }
    
    /// <summary>
    /// Middle layer of the hierarchy. Its include list repeats the concrete types so they are also
    /// known wherever DataObject itself is the declared type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Member))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MemberShip))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/MemberManagement")]
    public abstract class DataObject : MarshalByRefObject {
    }
    
    /// <summary>
    /// Every public field is serialized. Null strings are left out of the message. Value-type
    /// fields such as IsActive, Roles, LastLoggedIn and TransactionDate cannot be omitted, so an
    /// unset one is sent as false, 0 or DateTime.MinValue.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/MemberManagement")]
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
        
        public int Roles;
        
        public string FirstName;
        
        public MemberLevel MemberLevel;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.quavatia.com-content/MemberManagement")]
    public class MemberShip : DataObject {
        
        public string MemberShipID;
        
        public long SpaceAllocated;
        
        public long SpaceOccupied;
        
        public long Balance;
        
        public System.DateTime TransactionDate;
        
        public System.DateTime ExpirationDate;
    }
}
