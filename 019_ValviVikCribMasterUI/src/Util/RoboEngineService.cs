/*
 * A SOAP RPC client proxy for the urn:RoboEngineService namespace, built on
 * SoapHttpClientProtocol. It offers two operations, Search and RoboWindow, each as a blocking call
 * and as a Begin/End asynchronous pair. Every call packs its string arguments into an object array
 * in declared order and returns the first response element cast to string. Each Begin call must be
 * finished by the matching End with its IAsyncResult.
 */
namespace ValviVik.CribMaster.UI.Util {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RoboEngineServiceSoap", Namespace="urn:RoboEngineService")]
    public class RoboEngineService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public RoboEngineService() {
            // This default endpoint is on the local machine; Url can be reassigned on each
            // instance before any call.
            this.Url = "http://localhost/RoboEngine/RoboEngine.dll?Handler=Default";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("#Search", RequestNamespace="urn:RoboEngineService", ResponseNamespace="urn:RoboEngineService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string Search(string bsProject, string bsSentence) {
            // The array order must match the service's parameter order, since RPC encoding sends
            // them positionally.
            object[] results = this.Invoke("Search", new object[] {
                        bsProject,
                        bsSentence});
            // The response's first element is the return value; a non-string there throws
            // InvalidCastException.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearch(string bsProject, string bsSentence, System.AsyncCallback callback, object asyncState) {
            // The call starts without blocking; callback runs on completion, and asyncState is
            // passed through to it.
            return this.BeginInvoke("Search", new object[] {
                        bsProject,
                        bsSentence}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSearch(System.IAsyncResult asyncResult) {
            // EndInvoke waits if needed and rethrows any fault from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("#RoboWindow", RequestNamespace="urn:RoboEngineService", ResponseNamespace="urn:RoboEngineService")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string RoboWindow(string bsType, string bsData, string bsData2) {
            // All three strings are sent in this order as the RoboWindow operation's parameters.
            object[] results = this.Invoke("RoboWindow", new object[] {
                        bsType,
                        bsData,
                        bsData2});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRoboWindow(string bsType, string bsData, string bsData2, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RoboWindow", new object[] {
                        bsType,
                        bsData,
                        bsData2}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRoboWindow(System.IAsyncResult asyncResult) {
            // This must receive the IAsyncResult from BeginRoboWindow, not from BeginSearch.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
