namespace PaymetricLib.XiPayWebService {
    using System;
    using System.ComponentModel;
    
    
    // The tail of the generated proxy: the line-item type of a transaction header and the
    // completion types of SoapOpAsync, with the members the authorizer and the proxy use.
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Paymetric/XiPaySoap30/message/")]
    public class LineItem {
        
        public string ActualInvoicedQuantity { get; set; }
        
        public string Description { get; set; }
        
        public string NetValue { get; set; }
        
        public string SalesDocItemNumber { get; set; }
        
        public string SalesUnit { get; set; }
        
        public string UPC { get; set; }
        
        public InfoItem[] InfoItems { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void SoapOpCompletedEventHandler(object sender, SoapOpCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SoapOpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SoapOpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public IPackets Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((IPackets)(this.results[0]));
            }
        }
    }
}
