namespace Freeway.Clients.SoapWebReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class TenderType {
        
        private System.Xml.XmlElement[] anyField;
        
        private string descriptionField;
        
        private string idField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class Payment {
        
        private System.Xml.XmlElement[] anyField;
        
        private string transTypeField;
        
        private TenderType posTenderTypeField;
        
        private string brandField;
        
        private string cardTypeField;
        
        private string entryModeField;
        
        private string amountField;
        
        private string currencyCodeField;
        
        private string issuerField;
        
        private string binField;
        
        private string offlineField;
        
        private string requestIdField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string transType {
            get {
                return this.transTypeField;
            }
            set {
                this.transTypeField = value;
            }
        }
        
        public TenderType posTenderType {
            get {
                return this.posTenderTypeField;
            }
            set {
                this.posTenderTypeField = value;
            }
        }
        
        public string brand {
            get {
                return this.brandField;
            }
            set {
                this.brandField = value;
            }
        }
        
        public string cardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
        
        public string entryMode {
            get {
                return this.entryModeField;
            }
            set {
                this.entryModeField = value;
            }
        }
        
        public string amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        public string currencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
            }
        }
        
        public string issuer {
            get {
                return this.issuerField;
            }
            set {
                this.issuerField = value;
            }
        }
        
        public string bin {
            get {
                return this.binField;
            }
            set {
                this.binField = value;
            }
        }
        
        public string offline {
            get {
                return this.offlineField;
            }
            set {
                this.offlineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string requestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class Item {
        
        private System.Xml.XmlElement[] anyField;
        
        private string discountAmountField;
        
        private string discountFlagField;
        
        private string taxIncludedFlagField;
        
        private string productCodeField;
        
        private string productUPCField;
        
        private string productSKUField;
        
        private string productNameField;
        
        private string productDescriptionField;
        
        private string productMakeField;
        
        private string productModelField;
        
        private string productPartNumberField;
        
        private string commodityCodeField;
        
        private string productYearField;
        
        private string productSerial1Field;
        
        private string productSerial2Field;
        
        private string productSerial3Field;
        
        private string customerAssetIdField;
        
        private string categoryField;
        
        private string subCategoryField;
        
        private string unitPriceField;
        
        private string quantityField;
        
        private string totalAmountField;
        
        private string taxAmountField;
        
        private string promoCodeField;
        
        private string freightAmountField;
        
        private string unitOfMeasureField;
        
        private string saleCodeField;
        
        private string customFormatIdField;
        
        private string custom1Field;
        
        private string custom2Field;
        
        private string custom3Field;
        
        private string custom4Field;
        
        private string custom5Field;
        
        private string custom6Field;
        
        private string custom7Field;
        
        private string custom8Field;
        
        private string custom9Field;
        
        private string payAllocField;
        
        private string allocCodeField;
        
        private string eidIndicatorField;
        
        private string origUnitPriceField;
        
        private string origTotalAmountField;
        
        private EIDDetail[] eidDetailField;
        
        private TaxDetail taxDetailField;

        private string idField;
        
        private string tagField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string discountAmount {
            get {
                return this.discountAmountField;
            }
            set {
                this.discountAmountField = value;
            }
        }
        
        public string discountFlag {
            get {
                return this.discountFlagField;
            }
            set {
                this.discountFlagField = value;
            }
        }
        
        public string taxIncludedFlag {
            get {
                return this.taxIncludedFlagField;
            }
            set {
                this.taxIncludedFlagField = value;
            }
        }
        
        public string productCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        public string productUPC {
            get {
                return this.productUPCField;
            }
            set {
                this.productUPCField = value;
            }
        }
        
        public string productSKU {
            get {
                return this.productSKUField;
            }
            set {
                this.productSKUField = value;
            }
        }
        
        public string productName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        public string productDescription {
            get {
                return this.productDescriptionField;
            }
            set {
                this.productDescriptionField = value;
            }
        }
        
        public string productMake {
            get {
                return this.productMakeField;
            }
            set {
                this.productMakeField = value;
            }
        }
        
        public string productModel {
            get {
                return this.productModelField;
            }
            set {
                this.productModelField = value;
            }
        }
        
        public string productPartNumber {
            get {
                return this.productPartNumberField;
            }
            set {
                this.productPartNumberField = value;
            }
        }
        
        public string commodityCode {
            get {
                return this.commodityCodeField;
            }
            set {
                this.commodityCodeField = value;
            }
        }
        
        public string productYear {
            get {
                return this.productYearField;
            }
            set {
                this.productYearField = value;
            }
        }
        
        public string productSerial1 {
            get {
                return this.productSerial1Field;
            }
            set {
                this.productSerial1Field = value;
            }
        }
        
        public string productSerial2 {
            get {
                return this.productSerial2Field;
            }
            set {
                this.productSerial2Field = value;
            }
        }
        
        public string productSerial3 {
            get {
                return this.productSerial3Field;
            }
            set {
                this.productSerial3Field = value;
            }
        }
        
        public string customerAssetId {
            get {
                return this.customerAssetIdField;
            }
            set {
                this.customerAssetIdField = value;
            }
        }
        
        public string category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        public string subCategory {
            get {
                return this.subCategoryField;
            }
            set {
                this.subCategoryField = value;
            }
        }
        
        public string unitPrice {
            get {
                return this.unitPriceField;
            }
            set {
                this.unitPriceField = value;
            }
        }
        
        public string quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public string totalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
            }
        }
        
        public string taxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
            }
        }
        
        public string promoCode {
            get {
                return this.promoCodeField;
            }
            set {
                this.promoCodeField = value;
            }
        }
        
        public string freightAmount {
            get {
                return this.freightAmountField;
            }
            set {
                this.freightAmountField = value;
            }
        }
        
        public string unitOfMeasure {
            get {
                return this.unitOfMeasureField;
            }
            set {
                this.unitOfMeasureField = value;
            }
        }
        
        public string saleCode {
            get {
                return this.saleCodeField;
            }
            set {
                this.saleCodeField = value;
            }
        }
        
        public string customFormatId {
            get {
                return this.customFormatIdField;
            }
            set {
                this.customFormatIdField = value;
            }
        }
        
        public string custom1 {
            get {
                return this.custom1Field;
            }
            set {
                this.custom1Field = value;
            }
        }
        
        public string custom2 {
            get {
                return this.custom2Field;
            }
            set {
                this.custom2Field = value;
            }
        }
        
        public string custom3 {
            get {
                return this.custom3Field;
            }
            set {
                this.custom3Field = value;
            }
        }
        
        public string custom4 {
            get {
                return this.custom4Field;
            }
            set {
                this.custom4Field = value;
            }
        }
        
        public string custom5 {
            get {
                return this.custom5Field;
            }
            set {
                this.custom5Field = value;
            }
        }
        
        public string custom6 {
            get {
                return this.custom6Field;
            }
            set {
                this.custom6Field = value;
            }
        }
        
        public string custom7 {
            get {
                return this.custom7Field;
            }
            set {
                this.custom7Field = value;
            }
        }
        
        public string custom8 {
            get {
                return this.custom8Field;
            }
            set {
                this.custom8Field = value;
            }
        }
        
        public string custom9 {
            get {
                return this.custom9Field;
            }
            set {
                this.custom9Field = value;
            }
        }
        
        public string payAlloc {
            get {
                return this.payAllocField;
            }
            set {
                this.payAllocField = value;
            }
        }
        
        public string allocCode {
            get {
                return this.allocCodeField;
            }
            set {
                this.allocCodeField = value;
            }
        }
        
        public string eidIndicator {
            get {
                return this.eidIndicatorField;
            }
            set {
                this.eidIndicatorField = value;
            }
        }
        
        public string origUnitPrice {
            get {
                return this.origUnitPriceField;
            }
            set {
                this.origUnitPriceField = value;
            }
        }
        
        public string origTotalAmount {
            get {
                return this.origTotalAmountField;
            }
            set {
                this.origTotalAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("discount")]
        public EIDDetail[] eidDetail {
            get {
                return this.eidDetailField;
            }
            set {
                this.eidDetailField = value;
            }
        }
        
        public TaxDetail taxDetail {
            get {
                return this.taxDetailField;
            }
            set {
                this.taxDetailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class EIDDetail {
        
        private System.Xml.XmlElement[] anyField;
        
        private string discountKeyField;
        
        private string codeField;
        
        private string qtyField;
        
        private string offsetField;
        
        private string totalAmountField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string discountKey {
            get {
                return this.discountKeyField;
            }
            set {
                this.discountKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string qty {
            get {
                return this.qtyField;
            }
            set {
                this.qtyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string totalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class InvoiceHeader {
        
        private System.Xml.XmlElement[] anyField;
        
        private string invoiceNumberField;
        
        private string invoiceDateField;
        
        private string merchantDescriptorField;
        
        private string merchantDescriptorContactField;
        
        private string merchantDescriptorUrlField;
        
        private string purchaserCodeField;
        
        private string purchaserOrderDateField;
        
        private string goodsIndicatorField;
        
        private string customerPOField;
        
        private string productCodeStandardField;
        
        private string eidIndicatorField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
            }
        }
        
        public string invoiceDate {
            get {
                return this.invoiceDateField;
            }
            set {
                this.invoiceDateField = value;
            }
        }
        
        public string merchantDescriptor {
            get {
                return this.merchantDescriptorField;
            }
            set {
                this.merchantDescriptorField = value;
            }
        }
        
        public string merchantDescriptorContact {
            get {
                return this.merchantDescriptorContactField;
            }
            set {
                this.merchantDescriptorContactField = value;
            }
        }
        
        public string merchantDescriptorUrl {
            get {
                return this.merchantDescriptorUrlField;
            }
            set {
                this.merchantDescriptorUrlField = value;
            }
        }
        
        public string purchaserCode {
            get {
                return this.purchaserCodeField;
            }
            set {
                this.purchaserCodeField = value;
            }
        }
        
        public string purchaserOrderDate {
            get {
                return this.purchaserOrderDateField;
            }
            set {
                this.purchaserOrderDateField = value;
            }
        }
        
        public string goodsIndicator {
            get {
                return this.goodsIndicatorField;
            }
            set {
                this.goodsIndicatorField = value;
            }
        }
        
        public string customerPO {
            get {
                return this.customerPOField;
            }
            set {
                this.customerPOField = value;
            }
        }
        
        public string productCodeStandard {
            get {
                return this.productCodeStandardField;
            }
            set {
                this.productCodeStandardField = value;
            }
        }
        
        public string eidIndicator {
            get {
                return this.eidIndicatorField;
            }
            set {
                this.eidIndicatorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class InvoiceService {
        
        private System.Xml.XmlElement[] anyField;
        
        private string transTypeField;
        
        private string runField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string transType {
            get {
                return this.transTypeField;
            }
            set {
                this.transTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run {
            get {
                return this.runField;
            }
            set {
                this.runField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class InvoiceDiscountDetail {
        
        private System.Xml.XmlElement[] anyField;
        
        private EIDDetail[] discountField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("discount")]
        public EIDDetail[] discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class HotelData {
        
        private System.Xml.XmlElement[] anyField;
        
        private string roomOccupantCountField;
        
        private string roomTypeField;
        
        private string notesField;
        
        private UserDefinedField[] propertiesField;
        
        private string expectedDurationField;
        
        private string folioNumberField;
        
        private string noShowField;
        
        private string programCodeField;
        
        private string checkinDateField;
        
        private string checkoutDateField;
        
        private string extraChargeTypesField;
        
        private string roomRateField;
        
        private string roomRateUnitField;
        
        private string roomTaxField;
        
        private string extraChargeTotalField;
        
        private string renterNameField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string roomOccupantCount {
            get {
                return this.roomOccupantCountField;
            }
            set {
                this.roomOccupantCountField = value;
            }
        }
        
        public string roomType {
            get {
                return this.roomTypeField;
            }
            set {
                this.roomTypeField = value;
            }
        }
        
        public string notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("property")]
        public UserDefinedField[] properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        public string expectedDuration {
            get {
                return this.expectedDurationField;
            }
            set {
                this.expectedDurationField = value;
            }
        }
        
        public string folioNumber {
            get {
                return this.folioNumberField;
            }
            set {
                this.folioNumberField = value;
            }
        }
        
        public string noShow {
            get {
                return this.noShowField;
            }
            set {
                this.noShowField = value;
            }
        }
        
        public string programCode {
            get {
                return this.programCodeField;
            }
            set {
                this.programCodeField = value;
            }
        }
        
        public string checkinDate {
            get {
                return this.checkinDateField;
            }
            set {
                this.checkinDateField = value;
            }
        }
        
        public string checkoutDate {
            get {
                return this.checkoutDateField;
            }
            set {
                this.checkoutDateField = value;
            }
        }
        
        public string extraChargeTypes {
            get {
                return this.extraChargeTypesField;
            }
            set {
                this.extraChargeTypesField = value;
            }
        }
        
        public string roomRate {
            get {
                return this.roomRateField;
            }
            set {
                this.roomRateField = value;
            }
        }
        
        public string roomRateUnit {
            get {
                return this.roomRateUnitField;
            }
            set {
                this.roomRateUnitField = value;
            }
        }
        
        public string roomTax {
            get {
                return this.roomTaxField;
            }
            set {
                this.roomTaxField = value;
            }
        }
        
        public string extraChargeTotal {
            get {
                return this.extraChargeTotalField;
            }
            set {
                this.extraChargeTotalField = value;
            }
        }
        
        public string renterName {
            get {
                return this.renterNameField;
            }
            set {
                this.renterNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class InquiryService {
        
        private System.Xml.XmlElement[] anyField;
        
        private string verifyModeField;
        
        private string fieldsField;
        
        private string authorizedUserField;
        
        private string runField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string verifyMode {
            get {
                return this.verifyModeField;
            }
            set {
                this.verifyModeField = value;
            }
        }
        
        public string fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
        
        public string authorizedUser {
            get {
                return this.authorizedUserField;
            }
            set {
                this.authorizedUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run {
            get {
                return this.runField;
            }
            set {
                this.runField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class FraudCheckService {
        
        private System.Xml.XmlElement[] anyField;
        
        private string referenceIdField;
        
        private string optionField;
        
        private string modeField;
        
        private string deviceIdentifierField;
        
        private string commerceIndicatorField;
        
        private string siteIdentifierField;
        
        private string customerSinceDateField;
        
        private string estimatedTotalAmountField;
        
        private UserDefinedField[] propertiesField;
        
        private string runRiskModelField;
        
        private string orderField;
        
        private string voidThresholdField;
        
        private string authDataField;
        
        private string captchaDataField;
        
        private string failCountField;
        
        private string[] failedRequestsField;

        private string runField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string referenceId {
            get {
                return this.referenceIdField;
            }
            set {
                this.referenceIdField = value;
            }
        }
        
        public string option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
        
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        public string deviceIdentifier {
            get {
                return this.deviceIdentifierField;
            }
            set {
                this.deviceIdentifierField = value;
            }
        }
        
        public string commerceIndicator {
            get {
                return this.commerceIndicatorField;
            }
            set {
                this.commerceIndicatorField = value;
            }
        }
        
        public string siteIdentifier {
            get {
                return this.siteIdentifierField;
            }
            set {
                this.siteIdentifierField = value;
            }
        }
        
        public string customerSinceDate {
            get {
                return this.customerSinceDateField;
            }
            set {
                this.customerSinceDateField = value;
            }
        }
        
        public string estimatedTotalAmount {
            get {
                return this.estimatedTotalAmountField;
            }
            set {
                this.estimatedTotalAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("property")]
        public UserDefinedField[] properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        public string runRiskModel {
            get {
                return this.runRiskModelField;
            }
            set {
                this.runRiskModelField = value;
            }
        }
        
        public string order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        public string voidThreshold {
            get {
                return this.voidThresholdField;
            }
            set {
                this.voidThresholdField = value;
            }
        }
        
        public string authData {
            get {
                return this.authDataField;
            }
            set {
                this.authDataField = value;
            }
        }
        
        public string captchaData {
            get {
                return this.captchaDataField;
            }
            set {
                this.captchaDataField = value;
            }
        }
        
        public string failCount {
            get {
                return this.failCountField;
            }
            set {
                this.failCountField = value;
            }
        }
        
        public string[] failedRequests {
            get {
                return this.failedRequestsField;
            }
            set {
                this.failedRequestsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run {
            get {
                return this.runField;
            }
            set {
                this.runField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class FleetData {
        
        private System.Xml.XmlElement[] anyField;
        
        private string userIdField;
        
        private string vehicleIdField;
        
        private string vehicleTagField;
        
        private string driverIdField;
        
        private string odoField;
        
        private string dlNumField;
        
        private string dlStateField;
        
        private string dlNameField;
        
        private string poNumberField;
        
        private string invoiceNumField;
        
        private string tripNumField;
        
        private string unitNumField;
        
        private string trailerHoursField;
        
        private string dobField;
        
        private string zipField;
        
        private string misc1Field;
        
        private string misc2Field;
        
        private string cashBackField;
        
        private string jobNumField;
        
        private string maintIdField;
        
        private string deptField;
        
        private string vinField;
        
        private string tractorNumField;
        
        private string huboField;
        
        private string trailerNumField;
        
        private string custom1Field;

        private string custom2Field;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string userId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        public string vehicleId {
            get {
                return this.vehicleIdField;
            }
            set {
                this.vehicleIdField = value;
            }
        }
        
        public string vehicleTag {
            get {
                return this.vehicleTagField;
            }
            set {
                this.vehicleTagField = value;
            }
        }
        
        public string driverId {
            get {
                return this.driverIdField;
            }
            set {
                this.driverIdField = value;
            }
        }
        
        public string odo {
            get {
                return this.odoField;
            }
            set {
                this.odoField = value;
            }
        }
        
        public string dlNum {
            get {
                return this.dlNumField;
            }
            set {
                this.dlNumField = value;
            }
        }
        
        public string dlState {
            get {
                return this.dlStateField;
            }
            set {
                this.dlStateField = value;
            }
        }
        
        public string dlName {
            get {
                return this.dlNameField;
            }
            set {
                this.dlNameField = value;
            }
        }
        
        public string poNumber {
            get {
                return this.poNumberField;
            }
            set {
                this.poNumberField = value;
            }
        }
        
        public string invoiceNum {
            get {
                return this.invoiceNumField;
            }
            set {
                this.invoiceNumField = value;
            }
        }
        
        public string tripNum {
            get {
                return this.tripNumField;
            }
            set {
                this.tripNumField = value;
            }
        }
        
        public string unitNum {
            get {
                return this.unitNumField;
            }
            set {
                this.unitNumField = value;
            }
        }
        
        public string trailerHours {
            get {
                return this.trailerHoursField;
            }
            set {
                this.trailerHoursField = value;
            }
        }
        
        public string dob {
            get {
                return this.dobField;
            }
            set {
                this.dobField = value;
            }
        }
        
        public string zip {
            get {
                return this.zipField;
            }
            set {
                this.zipField = value;
            }
        }
        
        public string misc1 {
            get {
                return this.misc1Field;
            }
            set {
                this.misc1Field = value;
            }
        }
        
        public string misc2 {
            get {
                return this.misc2Field;
            }
            set {
                this.misc2Field = value;
            }
        }
        
        public string cashBack {
            get {
                return this.cashBackField;
            }
            set {
                this.cashBackField = value;
            }
        }
        
        public string jobNum {
            get {
                return this.jobNumField;
            }
            set {
                this.jobNumField = value;
            }
        }
        
        public string maintId {
            get {
                return this.maintIdField;
            }
            set {
                this.maintIdField = value;
            }
        }
        
        public string dept {
            get {
                return this.deptField;
            }
            set {
                this.deptField = value;
            }
        }
        
        public string vin {
            get {
                return this.vinField;
            }
            set {
                this.vinField = value;
            }
        }
        
        public string tractorNum {
            get {
                return this.tractorNumField;
            }
            set {
                this.tractorNumField = value;
            }
        }
        
        public string hubo {
            get {
                return this.huboField;
            }
            set {
                this.huboField = value;
            }
        }
        
        public string trailerNum {
            get {
                return this.trailerNumField;
            }
            set {
                this.trailerNumField = value;
            }
        }
        
        public string custom1 {
            get {
                return this.custom1Field;
            }
            set {
                this.custom1Field = value;
            }
        }
        
        public string custom2 {
            get {
                return this.custom2Field;
            }
            set {
                this.custom2Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public partial class EfvOptions {
        
        private System.Xml.XmlElement[] anyField;
        
        private string optionsField;
        
        private string forceField;
        
        private string forceCodeField;
        
        private string forceMessageField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public string options {
            get {
                return this.optionsField;
            }
            set {
                this.optionsField = value;
            }
        }
        
        public string force {
            get {
                return this.forceField;
            }
            set {
                this.forceField = value;
            }
        }
        
        public string forceCode {
            get {
                return this.forceCodeField;
            }
            set {
                this.forceCodeField = value;
            }
        }
        
        public string forceMessage {
            get {
                return this.forceMessageField;
            }
            set {
                this.forceMessageField = value;
            }
        }
    }
}
