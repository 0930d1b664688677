/*
 * Implements a SOAP client proxy for a content management web service, along with the
 * XML-serializable data classes it sends and receives. CntntMgmtSrv turns each C# call into a
 * document/literal wrapped request to the address held in Url. The plain method blocks inside
 * Invoke, and each Begin/End pair splits the same request across an IAsyncResult. Parameters and
 * results are the data classes below, which XmlSerializer maps, one public field per element, into
 * the service namespace. Within the proxy no call depends on another, so any required order, such
 * as a Start call before its Finish call, is up to the service.
 */
namespace Lorneno.Server.ContentManagementService {
    
    
    /// <summary>
    /// DesignerCategory("code") keeps Visual Studio from opening the class in a designer.
    /// WebServiceBinding names the binding and namespace the methods belong to. The XmlInclude
    /// points at the local abstract MarshalByRefObject declared later in this namespace, not
    /// System.MarshalByRefObject, so the serializer built for the proxy knows the whole DataObject
    /// tree. DebuggerStepThrough makes the debugger step over these methods. The WSE base class
    /// routes every message through its filter pipeline.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CntntMgmtSrvSoap", Namespace="http://svc.contentvault.example/CntntMgmtSrv")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CntntMgmtSrv : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        /// <summary>
        /// The constructor only sets the endpoint. A caller can assign another Url before the first
        /// call, because Invoke and BeginInvoke read it each time a request is built.
        /// </summary>
        public CntntMgmtSrv() {
            this.Url = "https://services.contentvault.example/CntntMgmtSvc.asmx";
        }
        
        /// <summary>
        /// The two-argument overload sends the LornenoFullContent element under the LornenoFullContent
        /// action, even though the C# method is LornenoContent. Wire names come from this attribute,
        /// while the string given to Invoke must match the method name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/LornenoFullContent", RequestElementName="LornenoFullContent", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseElementName="LornenoFullContentResponse", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("LornenoFullContentResult")]
        public LornenoFile LornenoContent(LornenoFile objAF, Content objContent) {
            // Invoke pairs array positions with the C# parameters one for one: element 0 with
            // objAF and element 1 with objContent. Swapping them would put each value under the
            // other's element. A SOAP fault from the service surfaces as an exception thrown from
            // this line.
            object[] results = this.Invoke("LornenoContent", new object[] {
                        objAF,
                        objContent});
            // Invoke returns the method's return value first, followed by any out or ref values.
            // This method has none of those, so index 0 is the only entry. It holds a new
            // LornenoFile built from the response, not objAF itself, so callers must use the
            // returned object to see the service's changes.
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// Sends the same LornenoFullContent request without blocking. callback, if not null, runs
        /// when the response arrives, and asyncState comes back through IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginLornenoContent(LornenoFile objAF, Content objContent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LornenoContent", new object[] {
                        objAF,
                        objContent}, callback, asyncState);
        }
        
        /// <summary>
        /// Takes only the IAsyncResult returned by BeginLornenoContent. EndInvoke waits for the
        /// response if it has not arrived and rethrows any fault here.
        /// </summary>
        public LornenoFile EndLornenoContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// No RequestElementName is given, so the wrapper element and the action both use the
        /// method name StartContentArbussing. Only the file record is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/StartContentArbussing", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoFile StartContentArbussing(LornenoFile objAF) {
            object[] results = this.Invoke("StartContentArbussing", new object[] {
                        objAF});
            // As with every LornenoFile result, this is a fresh object from the response, so
            // fields the service changed are only visible on it.
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// Must be finished with EndStartContentArbussing on the same IAsyncResult to get the
        /// result or the fault.
        /// </summary>
        public System.IAsyncResult BeginStartContentArbussing(LornenoFile objAF, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartContentArbussing", new object[] {
                        objAF}, callback, asyncState);
        }
        
        public LornenoFile EndStartContentArbussing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// The MessageName keeps this overload apart from LornenoContent(LornenoFile, Content). Without
        /// it both methods would share one message name and the proxy could not be built. The "1"
        /// suffix must stay in the Invoke, Begin and End names below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/LornenoContent", RequestElementName="LornenoContent", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseElementName="LornenoContentResponse", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="LornenoContent1")]
        [return: System.Xml.Serialization.XmlElementAttribute("LornenoContentResult")]
        public LornenoFile LornenoContent(LornenoFile objAF) {
            // Invoke looks up the method by its MessageName, so this call passes "LornenoContent1".
            // On the wire it still sends the LornenoContent element named in the attribute above.
            object[] results = this.Invoke("LornenoContent1", new object[] {
                        objAF});
            return ((LornenoFile)(results[0]));
        }
        
        public System.IAsyncResult BeginLornenoContent1(LornenoFile objAF, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LornenoContent1", new object[] {
                        objAF}, callback, asyncState);
        }
        
        public LornenoFile EndLornenoContent1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// Carries objContent alongside the file record, like the two-argument LornenoContent. The
        /// proxy does not check that StartContentArbussing ran first, because each call is its own
        /// request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/FinishContentArbussing", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoFile FinishContentArbussing(LornenoFile objAF, Content objContent) {
            object[] results = this.Invoke("FinishContentArbussing", new object[] {
                        objAF,
                        objContent});
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// The argument order in this array must stay objAF then objContent, matching the
        /// synchronous method.
        /// </summary>
        public System.IAsyncResult BeginFinishContentArbussing(LornenoFile objAF, Content objContent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FinishContentArbussing", new object[] {
                        objAF,
                        objContent}, callback, asyncState);
        }
        
        public LornenoFile EndFinishContentArbussing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// The two-argument recipe call goes out as LornenoFullRecipe. The one-argument overload
        /// below sends LornenoRecipe.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/LornenoFullRecipe", RequestElementName="LornenoFullRecipe", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseElementName="LornenoFullRecipeResponse", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("LornenoFullRecipeResult")]
        public LornenoFile LornenoRecipe(LornenoFile objAF, Content objContent) {
            // As with LornenoContent, the Invoke name stays "LornenoRecipe" while the wire element
            // is LornenoFullRecipe.
            object[] results = this.Invoke("LornenoRecipe", new object[] {
                        objAF,
                        objContent});
            return ((LornenoFile)(results[0]));
        }
        
        public System.IAsyncResult BeginLornenoRecipe(LornenoFile objAF, Content objContent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LornenoRecipe", new object[] {
                        objAF,
                        objContent}, callback, asyncState);
        }
        
        public LornenoFile EndLornenoRecipe(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// Has the same shape as StartContentArbussing: the file record goes out alone and a new
        /// record comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/StartRecipeArbussing", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoFile StartRecipeArbussing(LornenoFile objAF) {
            object[] results = this.Invoke("StartRecipeArbussing", new object[] {
                        objAF});
            return ((LornenoFile)(results[0]));
        }
        
        public System.IAsyncResult BeginStartRecipeArbussing(LornenoFile objAF, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartRecipeArbussing", new object[] {
                        objAF}, callback, asyncState);
        }
        
        public LornenoFile EndStartRecipeArbussing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// As with LornenoContent, the MessageName separates this overload from
        /// LornenoRecipe(LornenoFile, Content), which sends LornenoFullRecipe. This one sends the
        /// LornenoRecipe element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/LornenoRecipe", RequestElementName="LornenoRecipe", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseElementName="LornenoRecipeResponse", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="LornenoRecipe1")]
        [return: System.Xml.Serialization.XmlElementAttribute("LornenoRecipeResult")]
        public LornenoFile LornenoRecipe(LornenoFile objAF) {
            // The "LornenoRecipe1" string must match the MessageName above, or Invoke cannot find
            // the method's metadata.
            object[] results = this.Invoke("LornenoRecipe1", new object[] {
                        objAF});
            return ((LornenoFile)(results[0]));
        }
        
        public System.IAsyncResult BeginLornenoRecipe1(LornenoFile objAF, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LornenoRecipe1", new object[] {
                        objAF}, callback, asyncState);
        }
        
        public LornenoFile EndLornenoRecipe1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// Mirrors FinishContentArbussing, taking both the file record and a Content instance.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/FinishRecipeArbussing", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoFile FinishRecipeArbussing(LornenoFile objAF, Content objContent) {
            object[] results = this.Invoke("FinishRecipeArbussing", new object[] {
                        objAF,
                        objContent});
            return ((LornenoFile)(results[0]));
        }
        
        public System.IAsyncResult BeginFinishRecipeArbussing(LornenoFile objAF, Content objContent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FinishRecipeArbussing", new object[] {
                        objAF,
                        objContent}, callback, asyncState);
        }
        
        public LornenoFile EndFinishRecipeArbussing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// offset is a long and length an int, so positions beyond int.MaxValue (2,147,483,647) can
        /// be reached, matching the long LornenoFile.Size, while each request's length stays within
        /// an int. For example, reading 10000 bytes in requests of 4096 would use offsets 0, 4096
        /// and 8192 with lengths 4096, 4096 and 1808. The proxy does no such splitting itself.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/GetContent", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Chunk GetContent(LornenoFile objAF, long offset, int length) {
            // offset and length are boxed into the object array and written as long and int
            // elements after the file record.
            object[] results = this.Invoke("GetContent", new object[] {
                        objAF,
                        offset,
                        length});
            // The returned Chunk carries its own Offset, Length and Data. The proxy does not
            // compare them with the values requested.
            return ((Chunk)(results[0]));
        }
        
        public System.IAsyncResult BeginGetContent(LornenoFile objAF, long offset, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContent", new object[] {
                        objAF,
                        offset,
                        length}, callback, asyncState);
        }
        
        public Chunk EndGetContent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Chunk)(results[0]));
        }
        
        /// <summary>
        /// Returns the device list for objMember. The whole Member is serialized into the request,
        /// every public field of it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/GetDevices", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Device[] GetDevices(Member objMember) {
            object[] results = this.Invoke("GetDevices", new object[] {
                        objMember});
            return ((Device[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetDevices(Member objMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDevices", new object[] {
                        objMember}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns whatever array the response held. The proxy adds no filtering or sorting.
        /// </summary>
        public Device[] EndGetDevices(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Device[])(results[0]));
        }
        
        /// <summary>
        /// AddDevice, UpdateDevice and DeleteDevice return nothing. Invoke's result array is
        /// discarded, so success shows only as the absence of an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/AddDevice", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddDevice(Member objMember, Device objDevice) {
            this.Invoke("AddDevice", new object[] {
                        objMember,
                        objDevice});
        }
        
        public System.IAsyncResult BeginAddDevice(Member objMember, Device objDevice, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddDevice", new object[] {
                        objMember,
                        objDevice}, callback, asyncState);
        }
        
        /// <summary>
        /// Still has to be called after BeginAddDevice to observe a fault from the asynchronous
        /// add.
        /// </summary>
        public void EndAddDevice(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Sends the member and the device as two separate elements. The proxy does not check that
        /// objDevice.MemberID matches objMember.MemberID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/UpdateDevice", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDevice(Member objMember, Device objDevice) {
            this.Invoke("UpdateDevice", new object[] {
                        objMember,
                        objDevice});
        }
        
        public System.IAsyncResult BeginUpdateDevice(Member objMember, Device objDevice, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDevice", new object[] {
                        objMember,
                        objDevice}, callback, asyncState);
        }
        
        public void EndUpdateDevice(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Takes a whole Device record, not just its ID, so every public field of objDevice is
        /// sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/DeleteDevice", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteDevice(Member objMember, Device objDevice) {
            this.Invoke("DeleteDevice", new object[] {
                        objMember,
                        objDevice});
        }
        
        public System.IAsyncResult BeginDeleteDevice(Member objMember, Device objDevice, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteDevice", new object[] {
                        objMember,
                        objDevice}, callback, asyncState);
        }
        
        public void EndDeleteDevice(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Returns an array for a member. The one-argument overload below returns a single record
        /// for a file.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/GetLornenoFile", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LornenoFile[] GetLornenoFile(Member objMember) {
            object[] results = this.Invoke("GetLornenoFile", new object[] {
                        objMember});
            return ((LornenoFile[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetLornenoFile(Member objMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLornenoFile", new object[] {
                        objMember}, callback, asyncState);
        }
        
        public LornenoFile[] EndGetLornenoFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile[])(results[0]));
        }
        
        /// <summary>
        /// This overload sends GetLornenoFileByID and returns a single record, while
        /// GetLornenoFile(Member) returns an array. The proxy reaches it as "GetLornenoFile1".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/GetLornenoFileByID", RequestElementName="GetLornenoFileByID", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseElementName="GetLornenoFileByIDResponse", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="GetLornenoFile1")]
        [return: System.Xml.Serialization.XmlElementAttribute("GetLornenoFileByIDResult")]
        public LornenoFile GetLornenoFile(LornenoFile objLornenoFile) {
            // The Invoke name must match the MessageName "GetLornenoFile1", not the GetLornenoFileByID
            // element.
            object[] results = this.Invoke("GetLornenoFile1", new object[] {
                        objLornenoFile});
            return ((LornenoFile)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLornenoFile1(LornenoFile objLornenoFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLornenoFile1", new object[] {
                        objLornenoFile}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs only with BeginGetLornenoFile1. Passing an IAsyncResult from BeginGetLornenoFile
        /// would not match this method.
        /// </summary>
        public LornenoFile EndGetLornenoFile1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LornenoFile)(results[0]));
        }
        
        /// <summary>
        /// Sends every record in arrFiles in one request under one member. An empty array still
        /// makes a round trip.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/DeleteLornenoFile", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteLornenoFile(Member objMember, LornenoFile[] arrFiles) {
            this.Invoke("DeleteLornenoFile", new object[] {
                        objMember,
                        arrFiles});
        }
        
        public System.IAsyncResult BeginDeleteLornenoFile(Member objMember, LornenoFile[] arrFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteLornenoFile", new object[] {
                        objMember,
                        arrFiles}, callback, asyncState);
        }
        
        public void EndDeleteLornenoFile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Returns nothing. UpdateLornenoFiles below takes no Member and returns a string array
        /// instead.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/UpdateLornenoFile", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLornenoFile(Member objMember, LornenoFile[] arrFiles) {
            this.Invoke("UpdateLornenoFile", new object[] {
                        objMember,
                        arrFiles});
        }
        
        public System.IAsyncResult BeginUpdateLornenoFile(Member objMember, LornenoFile[] arrFiles, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLornenoFile", new object[] {
                        objMember,
                        arrFiles}, callback, asyncState);
        }
        
        public void EndUpdateLornenoFile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The returned strings come back as the response holds them. The proxy does not tie them
        /// to positions in arrLornenoFile.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/UpdateLornenoFiles", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] UpdateLornenoFiles(LornenoFile[] arrLornenoFile) {
            object[] results = this.Invoke("UpdateLornenoFiles", new object[] {
                        arrLornenoFile});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateLornenoFiles(LornenoFile[] arrLornenoFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLornenoFiles", new object[] {
                        arrLornenoFile}, callback, asyncState);
        }
        
        public string[] EndUpdateLornenoFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Declared void, so any content in the response is not handed to the caller. The call only
        /// reports failure by throwing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://svc.contentvault.example/CntntMgmtSrv/GetLornenoFileDS", RequestNamespace="http://svc.contentvault.example/CntntMgmtSrv", ResponseNamespace="http://svc.contentvault.example/CntntMgmtSrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetLornenoFileDS(Member objMember) {
            this.Invoke("GetLornenoFileDS", new object[] {
                        objMember});
        }
        
        public System.IAsyncResult BeginGetLornenoFileDS(Member objMember, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLornenoFileDS", new object[] {
                        objMember}, callback, asyncState);
        }
        
        public void EndGetLornenoFileDS(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
    
    /// <summary>
    /// Serves as the root of the data hierarchy. Nothing here imports System, so the name refers to
    /// this class inside the namespace. Its XmlInclude list names each derived class, so a field or
    /// parameter typed as a base can carry any of them, marked with an xsi:type attribute.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Device))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Member))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Chunk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Content))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataObject))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.contentvault.example/CntntMgmtSrv")]
    public abstract class MarshalByRefObject {
    }

    /// <summary>
    /// Repeats the derived types from MarshalByRefObject's list, so serializing through either base
    /// recognizes the same classes.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Chunk))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Member))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Device))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LornenoFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Content))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.contentvault.example/CntntMgmtSrv")]
    public abstract class DataObject : MarshalByRefObject {
    }

    /// <summary>
    /// Content is abstract with no fields and lists no derived types of its own, so any objContent
    /// passed to the proxy must be an instance of some subclass, or null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.contentvault.example/CntntMgmtSrv")]
    public abstract class Content : DataObject {
    }

    /// <summary>
    /// Every field is a string, including memory sizes and time zone, so numbers travel as text and
    /// the proxy does no parsing or unit conversion.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.contentvault.example/CntntMgmtSrv")]
    public class Device : DataObject {
        
        /// <summary>
        /// XmlSerializer leaves a null string field out of the XML, since none of these fields is
        /// marked nullable, so unset values send no element at all.
        /// </summary>
        public string MemberID;
        
        public string DeviceID;
        
        public string Name;
        
        public string Description;
        
        public string OSName;
        
        public string OSVersion;
        
        public string OSManufacturer;
        
        public string SystemName;
        
        public string SystemManufacturer;
        
        public string SystemModel;
        
        public string SystemType;
        
        public string PrimaryProcessor;
        
        public string TimeZone;
        
        public string TotalPhysicalMemory;
        
        public string AvailablePhysicalMemory;
        
        public string TotalVirtualMemory;
        
        public string AvailableVirtualMemory;
        
        /// <summary>
        /// Misc1 and Misc2 are plain strings with no structure the proxy imposes.
        /// </summary>
        public string Misc1;
        
        public string Misc2;
    }

    /// <summary>
    /// XmlSerializer writes public fields in declaration order, so this unsorted order is the
    /// element order on the wire. Moving a field moves its element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.contentvault.example/CntntMgmtSrv")]
    public class Member : DataObject {
        
        public string Misc4;
        
        public string Misc5;
        
        public string Misc2;
        
        public string Misc3;
        
        public string StoragePolicyID;
        
        public string Misc1;
        
        /// <summary>
        /// IsActive, LastLoggedIn, TransactionDate and Roles are value types with no matching
        /// Specified field. They are therefore always written, as false, DateTime.MinValue or 0
        /// when the caller never set them.
        /// </summary>
        public bool IsActive;
        
        /// <summary>
        /// Password, LicenseKey and EncryptionKey are public strings, so each call taking a Member,
        /// such as GetDevices or DeleteLornenoFile, puts them in the SOAP body.
        /// </summary>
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
        /// Roles is an int, not an enum, so any number the caller sets is sent unchanged.
        /// </summary>
        public int Roles;
        
        public string FirstName;
        
        public MemberLevel MemberLevel;
    }

    /// <summary>
    /// Holds one slice of a file's bytes, the result type of GetContent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.contentvault.example/CntntMgmtSrv")]
    public class Chunk : DataObject {
        
        public string ChunkID;
        
        public string TransactionID;
        
        public System.DateTime TransactionDate;
        
        public string FileID;
        
        /// <summary>
        /// Offset is a long and Length an int, the same types as GetContent's parameters.
        /// </summary>
        public long Offset;
        
        public int Length;
        
        /// <summary>
        /// base64Binary writes Data as text, 4 characters for each group of up to 3 bytes. A
        /// 4096-byte chunk needs 1366 groups (4096 / 3 rounded up), so it becomes 5464 characters.
        /// Null Data is omitted like a null string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Data;
    }

    /// <summary>
    /// This record is the type most proxy calls take or return. As with Member, declaration order
    /// here is element order on the wire.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://svc.contentvault.example/CntntMgmtSrv")]
    public class LornenoFile : DataObject {
        
        /// <summary>
        /// LastArbussed, Modified, TransactionDate, Created and Accessed are DateTime values, so
        /// each is always written, as DateTime.MinValue if never set.
        /// </summary>
        public System.DateTime LastArbussed;
        
        public string ClientLocation;
        
        public string Tag;
        
        /// <summary>
        /// FileState and ContentType are enum values and are always written. An enum value with no
        /// defined member name makes XmlSerializer throw when the record is sent.
        /// </summary>
        public LornenoFileState FileState;
        
        public string Reserved1;
        
        public LornenoEntityType ContentType;
        
        public string Reserved3;
        
        /// <summary>
        /// Versionized is a bool with no Specified companion, so false is sent whenever it was
        /// never set.
        /// </summary>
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
        /// Size and RenderedSize are separate long fields. The proxy computes neither, so update
        /// calls send whatever values the caller leaves in them.
        /// </summary>
        public long Size;
        
        public string CompressionVersion;
        
        public string EncryptionVersion;
        
        /// <summary>
        /// OriginalChecksum and RenderedChecksum are opaque strings to the proxy, which never
        /// computes or checks them.
        /// </summary>
        public string OriginalChecksum;
        
        public string Name;
        
        public string WatchLocationInfo;
        
        public long RenderedSize;

        public string ContentDetailsID;

        /// <summary>
        /// GetLornenoFile(LornenoFile) sends this whole record under GetLornenoFileByID, not only
        /// this ID.
        /// </summary>
        public string LornenoFileID;

        /// <summary>
        /// Type and ContentType share the LornenoEntityType enum but are separate elements, each with
        /// its own value.
        /// </summary>
        public LornenoEntityType Type;
        
        /// <summary>
        /// CurrentVersion is a string, so the proxy places no numeric rule on versions.
        /// </summary>
        public string CurrentVersion;

        public System.DateTime Accessed;
        
        public string ServerLocation;
        
        /// <summary>
        /// DeviceID carries the same name as Device.DeviceID. Nothing in the proxy checks it
        /// against the list from GetDevices.
        /// </summary>
        public string DeviceID;

        /// <summary>
        /// Reserved0 through Reserved4 are declared out of sequence. Because field order is element
        /// order, moving any of them changes where its element is written.
        /// </summary>
        public string Reserved2;
    }
}
