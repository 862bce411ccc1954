namespace PaymetricLib.XiPayWebService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="XiPayWSSoap", Namespace="http://Paymetric/XiPaySoap30")]
    public class XiPayWS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SoapOpOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public XiPayWS() {
            this.Url = global::PaymetricLib.Properties.Settings.Default.PaymetricLib_XiPayWebService_XiPayWS;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event SoapOpCompletedEventHandler SoapOpCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Paymetric/XiPaySoap30/action/XiGGE.SoapOp", RequestNamespace="http://Paymetric/XiPaySoap30/message/", ResponseNamespace="http://Paymetric/XiPaySoap30/message/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public IPackets SoapOp(IPackets pPacketsIn) {
            object[] results = this.Invoke("SoapOp", new object[] {
                        pPacketsIn});
            return ((IPackets)(results[0]));
        }
        
        public void SoapOpAsync(IPackets pPacketsIn) {
            this.SoapOpAsync(pPacketsIn, null);
        }
        
        public void SoapOpAsync(IPackets pPacketsIn, object userState) {
            if ((this.SoapOpOperationCompleted == null)) {
                this.SoapOpOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSoapOpOperationCompleted);
            }
            this.InvokeAsync("SoapOp", new object[] {
                        pPacketsIn}, this.SoapOpOperationCompleted, userState);
        }
        
        private void OnSoapOpOperationCompleted(object arg) {
            if ((this.SoapOpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SoapOpCompleted(this, new SoapOpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Paymetric/XiPaySoap30/message/")]
    public class IPackets {
        
        private int countField;
        
        private bool xipayvbresultField;
        
        private ITransactionHeader[] packetsField;
        
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        public bool xipayvbresult {
            get {
                return this.xipayvbresultField;
            }
            set {
                this.xipayvbresultField = value;
            }
        }
        
        public ITransactionHeader[] packets {
            get {
                return this.packetsField;
            }
            set {
                this.packetsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Paymetric/XiPaySoap30/message/")]
    public class ITransactionHeader {
        
        private string aVSAddressField;
        
        private string aVSCodeField;
        
        private string aVSZipCodeField;
        
        private string accountingDocNumberField;
        
        private string actionCodeField;
        
        private string additionalInfoField;
        
        private string amountField;
        
        private string authorizationCodeField;
        
        private System.DateTime authorizationDateField;
        
        private string authorizationReferenceCodeField;
        
        private string authorizationTimeField;
        
        private string authorizedThroughCartridgeField;
        
        private string bankBatchIDField;
        
        private string bankSubBatchIDField;
        
        private string bankTransactionIDField;
        
        private string batchIDField;
        
        private System.DateTime billingDateField;
        
        private string billingPlanItemField;
        
        private System.DateTime captureDateField;
        
        private string captureReferenceCodeField;
        
        private string cardCVV2Field;
        
        private string cardDataSourceField;
        
        private string cardExpirationDateField;
        
        private string cardFollowOnNumberField;
        
        private string cardHolderAddress1Field;
        
        private string cardHolderAddress2Field;
        
        private string cardHolderCityField;
        
        private string cardHolderCountryField;
        
        private string cardHolderDistrictField;
        
        private string cardHolderName1Field;
        
        private string cardHolderName2Field;
        
        private string cardHolderNameField;
        
        private string cardHolderStateField;
        
        private string cardHolderZipField;
        
        private string cardNumberField;
        
        private int cardPresentField;
        
        private string cardTypeField;
        
        private string cardValidFromField;
        
        private string chargeAmountField;
        
        private string clientField;
        
        private string companyCodeField;
        
        private System.DateTime creationDateField;
        
        private string currencyKeyField;
        
        private string custTXNField;
        
        private string customerNumberField;
        
        private string fiscalYearField;
        
        private string gLAccountField;
        
        private System.DateTime lastModificationDateField;
        
        private string locationIDField;
        
        private string merchantIDField;
        
        private string merchantTXNField;
        
        private string merchantTransactionIDField;
        
        private string messageField;
        
        private int modifiedStatusField;
        
        private System.DateTime orderDateField;
        
        private string orderIDField;
        
        private string originField;
        
        private string pONumberField;
        
        private int packetOperationField;
        
        private string preauthorizedField;
        
        private string referenceCodeField;
        
        private string referenceLineItemField;
        
        private string responseCodeField;
        
        private string salesDocNumberField;
        
        private string settlementAmountField;
        
        private System.DateTime settlementDateField;
        
        private string settlementReferenceCodeField;
        
        private System.DateTime shippingCaptureDateField;
        
        private string shippingLocationIDField;
        
        private string shippingMethodField;
        
        private int statusCodeField;
        
        private string statusTXNField;
        
        private string taxLevel1Field;
        
        private string taxLevel2Field;
        
        private string taxLevel3Field;
        
        private string taxLevel4Field;
        
        private string terminalIDField;
        
        private string transactionIDField;
        
        private string transactionTypeField;
        
        private string vATNumberCustomerField;
        
        private string vATNumberMerchantField;
        
        private string xIIDField;
        
        private InfoItem[] infoItemsField;
        
        private LineItem[] lineItemsField;
        
        private InfoItem[] sourceSystemInfoItemsField;
        
        private BlobItem[] blobItemsField;
        
        private CheckImage[] checkImagesField;
        
        public string AVSAddress {
            get {
                return this.aVSAddressField;
            }
            set {
                this.aVSAddressField = value;
            }
        }
        
        public string AVSCode {
            get {
                return this.aVSCodeField;
            }
            set {
                this.aVSCodeField = value;
            }
        }
        
        public string AVSZipCode {
            get {
                return this.aVSZipCodeField;
            }
            set {
                this.aVSZipCodeField = value;
            }
        }
        
        public string AccountingDocNumber {
            get {
                return this.accountingDocNumberField;
            }
            set {
                this.accountingDocNumberField = value;
            }
        }
        
        public string ActionCode {
            get {
                return this.actionCodeField;
            }
            set {
                this.actionCodeField = value;
            }
        }
        
        public string AdditionalInfo {
            get {
                return this.additionalInfoField;
            }
            set {
                this.additionalInfoField = value;
            }
        }
        
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        public string AuthorizationCode {
            get {
                return this.authorizationCodeField;
            }
            set {
                this.authorizationCodeField = value;
            }
        }
        
        public System.DateTime AuthorizationDate {
            get {
                return this.authorizationDateField;
            }
            set {
                this.authorizationDateField = value;
            }
        }
        
        public string AuthorizationReferenceCode {
            get {
                return this.authorizationReferenceCodeField;
            }
            set {
                this.authorizationReferenceCodeField = value;
            }
        }
        
        public string AuthorizationTime {
            get {
                return this.authorizationTimeField;
            }
            set {
                this.authorizationTimeField = value;
            }
        }
        
        public string AuthorizedThroughCartridge {
            get {
                return this.authorizedThroughCartridgeField;
            }
            set {
                this.authorizedThroughCartridgeField = value;
            }
        }
        
        public string BankBatchID {
            get {
                return this.bankBatchIDField;
            }
            set {
                this.bankBatchIDField = value;
            }
        }
        
        public string BankSubBatchID {
            get {
                return this.bankSubBatchIDField;
            }
            set {
                this.bankSubBatchIDField = value;
            }
        }
        
        public string BankTransactionID {
            get {
                return this.bankTransactionIDField;
            }
            set {
                this.bankTransactionIDField = value;
            }
        }
        
        public string BatchID {
            get {
                return this.batchIDField;
            }
            set {
                this.batchIDField = value;
            }
        }
        
        public System.DateTime BillingDate {
            get {
                return this.billingDateField;
            }
            set {
                this.billingDateField = value;
            }
        }
        
        public string BillingPlanItem {
            get {
                return this.billingPlanItemField;
            }
            set {
                this.billingPlanItemField = value;
            }
        }
        
        public System.DateTime CaptureDate {
            get {
                return this.captureDateField;
            }
            set {
                this.captureDateField = value;
            }
        }
        
        public string CaptureReferenceCode {
            get {
                return this.captureReferenceCodeField;
            }
            set {
                this.captureReferenceCodeField = value;
            }
        }
        
        public string CardCVV2 {
            get {
                return this.cardCVV2Field;
            }
            set {
                this.cardCVV2Field = value;
            }
        }
        
        public string CardDataSource {
            get {
                return this.cardDataSourceField;
            }
            set {
                this.cardDataSourceField = value;
            }
        }
        
        public string CardExpirationDate {
            get {
                return this.cardExpirationDateField;
            }
            set {
                this.cardExpirationDateField = value;
            }
        }
        
        public string CardFollowOnNumber {
            get {
                return this.cardFollowOnNumberField;
            }
            set {
                this.cardFollowOnNumberField = value;
            }
        }
        
        public string CardHolderAddress1 {
            get {
                return this.cardHolderAddress1Field;
            }
            set {
                this.cardHolderAddress1Field = value;
            }
        }
        
        public string CardHolderAddress2 {
            get {
                return this.cardHolderAddress2Field;
            }
            set {
                this.cardHolderAddress2Field = value;
            }
        }
        
        public string CardHolderCity {
            get {
                return this.cardHolderCityField;
            }
            set {
                this.cardHolderCityField = value;
            }
        }
        
        public string CardHolderCountry {
            get {
                return this.cardHolderCountryField;
            }
            set {
                this.cardHolderCountryField = value;
            }
        }
        
        public string CardHolderDistrict {
            get {
                return this.cardHolderDistrictField;
            }
            set {
                this.cardHolderDistrictField = value;
            }
        }
        
        public string CardHolderName1 {
            get {
                return this.cardHolderName1Field;
            }
            set {
                this.cardHolderName1Field = value;
            }
        }
        
        public string CardHolderName2 {
            get {
                return this.cardHolderName2Field;
            }
            set {
                this.cardHolderName2Field = value;
            }
        }
        
        public string CardHolderName {
            get {
                return this.cardHolderNameField;
            }
            set {
                this.cardHolderNameField = value;
            }
        }
        
        public string CardHolderState {
            get {
                return this.cardHolderStateField;
            }
            set {
                this.cardHolderStateField = value;
            }
        }
        
        public string CardHolderZip {
            get {
                return this.cardHolderZipField;
            }
            set {
                this.cardHolderZipField = value;
            }
        }
        
        public string CardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
            }
        }
        
        public int CardPresent {
            get {
                return this.cardPresentField;
            }
            set {
                this.cardPresentField = value;
            }
        }
        
        public string CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
        
        public string CardValidFrom {
            get {
                return this.cardValidFromField;
            }
            set {
                this.cardValidFromField = value;
            }
        }
        
        public string ChargeAmount {
            get {
                return this.chargeAmountField;
            }
            set {
                this.chargeAmountField = value;
            }
        }
        
        public string Client {
            get {
                return this.clientField;
            }
            set {
                this.clientField = value;
            }
        }
        
        public string CompanyCode {
            get {
                return this.companyCodeField;
            }
            set {
                this.companyCodeField = value;
            }
        }
        
        public System.DateTime CreationDate {
            get {
                return this.creationDateField;
            }
            set {
                this.creationDateField = value;
            }
        }
        
        public string CurrencyKey {
            get {
                return this.currencyKeyField;
            }
            set {
                this.currencyKeyField = value;
            }
        }
        
        public string CustTXN {
            get {
                return this.custTXNField;
            }
            set {
                this.custTXNField = value;
            }
        }
        
        public string CustomerNumber {
            get {
                return this.customerNumberField;
            }
            set {
                this.customerNumberField = value;
            }
        }
        
        public string FiscalYear {
            get {
                return this.fiscalYearField;
            }
            set {
                this.fiscalYearField = value;
            }
        }
        
        public string GLAccount {
            get {
                return this.gLAccountField;
            }
            set {
                this.gLAccountField = value;
            }
        }
        
        public System.DateTime LastModificationDate {
            get {
                return this.lastModificationDateField;
            }
            set {
                this.lastModificationDateField = value;
            }
        }
        
        public string LocationID {
            get {
                return this.locationIDField;
            }
            set {
                this.locationIDField = value;
            }
        }
        
        public string MerchantID {
            get {
                return this.merchantIDField;
            }
            set {
                this.merchantIDField = value;
            }
        }
        
        public string MerchantTXN {
            get {
                return this.merchantTXNField;
            }
            set {
                this.merchantTXNField = value;
            }
        }
        
        public string MerchantTransactionID {
            get {
                return this.merchantTransactionIDField;
            }
            set {
                this.merchantTransactionIDField = value;
            }
        }
        
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        public int ModifiedStatus {
            get {
                return this.modifiedStatusField;
            }
            set {
                this.modifiedStatusField = value;
            }
        }
        
        public System.DateTime OrderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }
        
        public string OrderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
        
        public string Origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }
        
        public string PONumber {
            get {
                return this.pONumberField;
            }
            set {
                this.pONumberField = value;
            }
        }
        
        public int PacketOperation {
            get {
                return this.packetOperationField;
            }
            set {
                this.packetOperationField = value;
            }
        }
        
        public string Preauthorized {
            get {
                return this.preauthorizedField;
            }
            set {
                this.preauthorizedField = value;
            }
        }
        
        public string ReferenceCode {
            get {
                return this.referenceCodeField;
            }
            set {
                this.referenceCodeField = value;
            }
        }
        
        public string ReferenceLineItem {
            get {
                return this.referenceLineItemField;
            }
            set {
                this.referenceLineItemField = value;
            }
        }
        
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        public string SalesDocNumber {
            get {
                return this.salesDocNumberField;
            }
            set {
                this.salesDocNumberField = value;
            }
        }
        
        public string SettlementAmount {
            get {
                return this.settlementAmountField;
            }
            set {
                this.settlementAmountField = value;
            }
        }
        
        public System.DateTime SettlementDate {
            get {
                return this.settlementDateField;
            }
            set {
                this.settlementDateField = value;
            }
        }
        
        public string SettlementReferenceCode {
            get {
                return this.settlementReferenceCodeField;
            }
            set {
                this.settlementReferenceCodeField = value;
            }
        }
        
        public System.DateTime ShippingCaptureDate {
            get {
                return this.shippingCaptureDateField;
            }
            set {
                this.shippingCaptureDateField = value;
            }
        }
        
        public string ShippingLocationID {
            get {
                return this.shippingLocationIDField;
            }
            set {
                this.shippingLocationIDField = value;
            }
        }
        
        public string ShippingMethod {
            get {
                return this.shippingMethodField;
            }
            set {
                this.shippingMethodField = value;
            }
        }
        
        public int StatusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        public string StatusTXN {
            get {
                return this.statusTXNField;
            }
            set {
                this.statusTXNField = value;
            }
        }
        
        public string TaxLevel1 {
            get {
                return this.taxLevel1Field;
            }
            set {
                this.taxLevel1Field = value;
            }
        }
        
        public string TaxLevel2 {
            get {
                return this.taxLevel2Field;
            }
            set {
                this.taxLevel2Field = value;
            }
        }
        
        public string TaxLevel3 {
            get {
                return this.taxLevel3Field;
            }
            set {
                this.taxLevel3Field = value;
            }
        }
        
        public string TaxLevel4 {
            get {
                return this.taxLevel4Field;
            }
            set {
                this.taxLevel4Field = value;
            }
        }
        
        public string TerminalID {
            get {
                return this.terminalIDField;
            }
            set {
                this.terminalIDField = value;
            }
        }
        
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        public string TransactionType {
            get {
                return this.transactionTypeField;
            }
            set {
                this.transactionTypeField = value;
            }
        }
        
        public string VATNumberCustomer {
            get {
                return this.vATNumberCustomerField;
            }
            set {
                this.vATNumberCustomerField = value;
            }
        }
        
        public string VATNumberMerchant {
            get {
                return this.vATNumberMerchantField;
            }
            set {
                this.vATNumberMerchantField = value;
            }
        }
        
        public string XIID {
            get {
                return this.xIIDField;
            }
            set {
                this.xIIDField = value;
            }
        }
        
        public InfoItem[] InfoItems {
            get {
                return this.infoItemsField;
            }
            set {
                this.infoItemsField = value;
            }
        }
        
        public LineItem[] LineItems {
            get {
                return this.lineItemsField;
            }
            set {
                this.lineItemsField = value;
            }
        }
        
        public InfoItem[] SourceSystemInfoItems {
            get {
                return this.sourceSystemInfoItemsField;
            }
            set {
                this.sourceSystemInfoItemsField = value;
            }
        }
        
        public BlobItem[] BlobItems {
            get {
                return this.blobItemsField;
            }
            set {
                this.blobItemsField = value;
            }
        }
        
        public CheckImage[] CheckImages {
            get {
                return this.checkImagesField;
            }
            set {
                this.checkImagesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Paymetric/XiPaySoap30/message/")]
    public class InfoItem {
        
        private string keyField;
        
        private string valueField;
        
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Paymetric/XiPaySoap30/message/")]
    public class CheckImage {
        
        private string descriptionField;
        
        private string formatField;
        
        private string dataField;
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        public string Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Paymetric/XiPaySoap30/message/")]
    public class BlobItem {
        
        private string blobXMLField;
        
        public string BlobXML {
            get {
                return this.blobXMLField;
            }
            set {
                this.blobXMLField = value;
            }
        }
    }
}
