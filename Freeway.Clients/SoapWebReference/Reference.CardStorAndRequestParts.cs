#pragma warning disable 1591

namespace Freeway.Clients.SoapWebReference {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cardstor.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://cardstor.pellaren.com/")]
    public class CardStorResponse {
        
        private System.Xml.XmlElement[] anyField;
        
        private string requestIdField;
        
        private string reasonCodeField;
        
        private string responseMessageField;
        
        private string decisionField;
        
        private TokenInformation tokenInformationField;
        
        private string[] invalidFieldsField;
        
        private string[] missingFieldsField;
        
        private string referenceTokenField;
        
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
        
        public string requestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string reasonCode {
            get {
                return this.reasonCodeField;
            }
            set {
                this.reasonCodeField = value;
            }
        }
        
        public string responseMessage {
            get {
                return this.responseMessageField;
            }
            set {
                this.responseMessageField = value;
            }
        }
        
        public string decision {
            get {
                return this.decisionField;
            }
            set {
                this.decisionField = value;
            }
        }
        
        public TokenInformation tokenInformation {
            get {
                return this.tokenInformationField;
            }
            set {
                this.tokenInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItem("invalidField")]
        public string[] invalidFields {
            get {
                return this.invalidFieldsField;
            }
            set {
                this.invalidFieldsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItem("missingField")]
        public string[] missingFields {
            get {
                return this.missingFieldsField;
            }
            set {
                this.missingFieldsField = value;
            }
        }
        
        public string referenceToken {
            get {
                return this.referenceTokenField;
            }
            set {
                this.referenceTokenField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class TokenInformation {
        
        private System.Xml.XmlElement[] anyField;
        
        private string tokenField;
        
        private string accountNumberMaskedField;
        
        private string cardExpirationMonthField;
        
        private string cardExpirationYearField;
        
        private string brandField;
        
        private string posCardTypeField;
        
        private string cardTypeField;
        
        private string tokenExpirationField;
        
        private string posDataField;
        
        private string newTokenField;
        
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
        
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        public string accountNumberMasked {
            get {
                return this.accountNumberMaskedField;
            }
            set {
                this.accountNumberMaskedField = value;
            }
        }
        
        public string cardExpirationMonth {
            get {
                return this.cardExpirationMonthField;
            }
            set {
                this.cardExpirationMonthField = value;
            }
        }
        
        public string cardExpirationYear {
            get {
                return this.cardExpirationYearField;
            }
            set {
                this.cardExpirationYearField = value;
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
        
        public string posCardType {
            get {
                return this.posCardTypeField;
            }
            set {
                this.posCardTypeField = value;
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
        
        public string tokenExpiration {
            get {
                return this.tokenExpirationField;
            }
            set {
                this.tokenExpirationField = value;
            }
        }
        
        public string posData {
            get {
                return this.posDataField;
            }
            set {
                this.posDataField = value;
            }
        }

        public string newToken
        {
          get
          {
            return this.newTokenField;
          }
          set
          {
            this.newTokenField = value;
          }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cardstor.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://cardstor.pellaren.com/")]
    public class CardStorRequest {
        
        private System.Xml.XmlElement[] anyField;
        
        private string cofComplianceDataField;
        
        private ClientMetadata clientMetadataField;
        
        private string clientIdField;
        
        private string storeIdField;
        
        private string terminalIdField;
        
        private string partnerIdField;
        
        private string esKeyField;
        
        private string dynExpField;
        
        private string typeField;
        
        private string operationField;
        
        private string tokenField;
        
        private Card cardField;
        
        private Pos posField;
        
        private string posDataField;
        
        private string referenceTokenTypeField;
        
        private string referenceTokenField;
        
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
        
        public string cofComplianceData {
            get {
                return this.cofComplianceDataField;
            }
            set {
                this.cofComplianceDataField = value;
            }
        }
        
        public ClientMetadata clientMetadata {
            get {
                return this.clientMetadataField;
            }
            set {
                this.clientMetadataField = value;
            }
        }
        
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        public string storeId {
            get {
                return this.storeIdField;
            }
            set {
                this.storeIdField = value;
            }
        }
        
        public string terminalId {
            get {
                return this.terminalIdField;
            }
            set {
                this.terminalIdField = value;
            }
        }
        
        public string partnerId {
            get {
                return this.partnerIdField;
            }
            set {
                this.partnerIdField = value;
            }
        }
        
        public string esKey {
            get {
                return this.esKeyField;
            }
            set {
                this.esKeyField = value;
            }
        }
        
        public string dynExp {
            get {
                return this.dynExpField;
            }
            set {
                this.dynExpField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }
        
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        public Card card {
            get {
                return this.cardField;
            }
            set {
                this.cardField = value;
            }
        }
        
        public Pos pos {
            get {
                return this.posField;
            }
            set {
                this.posField = value;
            }
        }
        
        public string posData {
            get {
                return this.posDataField;
            }
            set {
                this.posDataField = value;
            }
        }
        
        public string referenceTokenType {
            get {
                return this.referenceTokenTypeField;
            }
            set {
                this.referenceTokenTypeField = value;
            }
        }
        
        public string referenceToken {
            get {
                return this.referenceTokenField;
            }
            set {
                this.referenceTokenField = value;
            }
        }

        [Browsable(false)]
        public ClientMetadata EnsureClientMetadata()
        {
            return this.clientMetadata ??
                   (this.clientMetadata = new ClientMetadata());
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class ClientMetadata {
        
        private System.Xml.XmlElement[] anyField;
        
        private string applicationNameField;
        
        private string applicationVersionField;
        
        private string workstationIdField;
        
        private string applicationUserField;
        
        private string environmentField;
        
        private string libraryField;
        
        private string libraryVersionField;
        
        private string securityLibraryField;
        
        private string securityLibraryVersionField;
        
        private string testRunField;
        
        private string testCaseField;
        
        private string poiDeviceIdentifierField;
        
        private string poiDeviceVersionField;
        
        private string sellingSystemNameField;
        
        private string sellingSystemVersionField;
        
        private string sellingMiddlewareNameField;
        
        private string sellingMiddlewareVersionField;
        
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
        
        public string applicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
        
        public string applicationVersion {
            get {
                return this.applicationVersionField;
            }
            set {
                this.applicationVersionField = value;
            }
        }
        
        public string workstationId {
            get {
                return this.workstationIdField;
            }
            set {
                this.workstationIdField = value;
            }
        }
        
        public string applicationUser {
            get {
                return this.applicationUserField;
            }
            set {
                this.applicationUserField = value;
            }
        }
        
        public string environment {
            get {
                return this.environmentField;
            }
            set {
                this.environmentField = value;
            }
        }
        
        public string library {
            get {
                return this.libraryField;
            }
            set {
                this.libraryField = value;
            }
        }
        
        public string libraryVersion {
            get {
                return this.libraryVersionField;
            }
            set {
                this.libraryVersionField = value;
            }
        }
        
        public string securityLibrary {
            get {
                return this.securityLibraryField;
            }
            set {
                this.securityLibraryField = value;
            }
        }
        
        public string securityLibraryVersion {
            get {
                return this.securityLibraryVersionField;
            }
            set {
                this.securityLibraryVersionField = value;
            }
        }
        
        public string testRun {
            get {
                return this.testRunField;
            }
            set {
                this.testRunField = value;
            }
        }
        
        public string testCase {
            get {
                return this.testCaseField;
            }
            set {
                this.testCaseField = value;
            }
        }
        
        public string poiDeviceIdentifier {
            get {
                return this.poiDeviceIdentifierField;
            }
            set {
                this.poiDeviceIdentifierField = value;
            }
        }
        
        public string poiDeviceVersion {
            get {
                return this.poiDeviceVersionField;
            }
            set {
                this.poiDeviceVersionField = value;
            }
        }
        
        public string sellingSystemName {
            get {
                return this.sellingSystemNameField;
            }
            set {
                this.sellingSystemNameField = value;
            }
        }
        
        public string sellingSystemVersion {
            get {
                return this.sellingSystemVersionField;
            }
            set {
                this.sellingSystemVersionField = value;
            }
        }
        
        public string sellingMiddlewareName {
            get {
                return this.sellingMiddlewareNameField;
            }
            set {
                this.sellingMiddlewareNameField = value;
            }
        }
        
        public string sellingMiddlewareVersion {
            get {
                return this.sellingMiddlewareVersionField;
            }
            set {
                this.sellingMiddlewareVersionField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class Card {
        
        private System.Xml.XmlElement[] anyField;
        
        private string accountNumberField;
        
        private string accountTypeField;
        
        private string cardTypeField;
        
        private string tokenSubtypeField;
        
        private string subtypeField;
        
        private string issuerField;
        
        private string cvIndicatorField;
        
        private string cvNumberField;
        
        private string expirationMonthField;
        
        private string expirationYearField;
        
        private string issueNumberField;
        
        private string nameOnCardField;
        
        private string startMonthField;
        
        private string startYearField;
        
        private string serviceRestrictionCodeField;
        
        private string pinKsnField;
        
        private string pinBlockField;
        
        private string voucherNumberField;
        
        private string expectedBrandField;
        
        private string plData1Field;
        
        private string plData2Field;
        
        private string passField;
        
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
        
        public string accountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
            }
        }
        
        public string accountType {
            get {
                return this.accountTypeField;
            }
            set {
                this.accountTypeField = value;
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
        
        public string tokenSubtype {
            get {
                return this.tokenSubtypeField;
            }
            set {
                this.tokenSubtypeField = value;
            }
        }
        
        public string subtype {
            get {
                return this.subtypeField;
            }
            set {
                this.subtypeField = value;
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
        
        public string cvIndicator {
            get {
                return this.cvIndicatorField;
            }
            set {
                this.cvIndicatorField = value;
            }
        }
        
        public string cvNumber {
            get {
                return this.cvNumberField;
            }
            set {
                this.cvNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string expirationMonth {
            get {
                return this.expirationMonthField;
            }
            set {
                this.expirationMonthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string expirationYear {
            get {
                return this.expirationYearField;
            }
            set {
                this.expirationYearField = value;
            }
        }
        
        public string issueNumber {
            get {
                return this.issueNumberField;
            }
            set {
                this.issueNumberField = value;
            }
        }
        
        public string nameOnCard {
            get {
                return this.nameOnCardField;
            }
            set {
                this.nameOnCardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string startMonth {
            get {
                return this.startMonthField;
            }
            set {
                this.startMonthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string startYear {
            get {
                return this.startYearField;
            }
            set {
                this.startYearField = value;
            }
        }
        
        public string serviceRestrictionCode {
            get {
                return this.serviceRestrictionCodeField;
            }
            set {
                this.serviceRestrictionCodeField = value;
            }
        }
        
        public string pinKsn {
            get {
                return this.pinKsnField;
            }
            set {
                this.pinKsnField = value;
            }
        }
        
        public string pinBlock {
            get {
                return this.pinBlockField;
            }
            set {
                this.pinBlockField = value;
            }
        }
        
        public string voucherNumber {
            get {
                return this.voucherNumberField;
            }
            set {
                this.voucherNumberField = value;
            }
        }
        
        public string expectedBrand {
            get {
                return this.expectedBrandField;
            }
            set {
                this.expectedBrandField = value;
            }
        }
        
        public string plData1 {
            get {
                return this.plData1Field;
            }
            set {
                this.plData1Field = value;
            }
        }
        
        public string plData2 {
            get {
                return this.plData2Field;
            }
            set {
                this.plData2Field = value;
            }
        }
        
        public string pass {
            get {
                return this.passField;
            }
            set {
                this.passField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class Pos {
        
        private System.Xml.XmlElement[] anyField;
        
        private string registerNumberField;
        
        private string entryModeField;
        
        private string track1Field;
        
        private string track2Field;
        
        private string track3Field;
        
        private string trackKsnField;
        
        private string sequenceNumberField;
        
        private string cardPresentField;
        
        private string track1eField;
        
        private string track2eField;
        
        private string track1lenField;
        
        private string track2lenField;
        
        private string trackeField;
        
        private string encModeField;
        
        private string msrTypeField;
        
        private string paymentDateField;
        
        private string chipDataField;
        
        private string issuerScriptResultsField;
        
        private string capsField;
        
        private string fallbackReasonField;
        
        private string sigDataField;
        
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
        
        public string registerNumber {
            get {
                return this.registerNumberField;
            }
            set {
                this.registerNumberField = value;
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
        
        public string track1 {
            get {
                return this.track1Field;
            }
            set {
                this.track1Field = value;
            }
        }
        
        public string track2 {
            get {
                return this.track2Field;
            }
            set {
                this.track2Field = value;
            }
        }
        
        public string track3 {
            get {
                return this.track3Field;
            }
            set {
                this.track3Field = value;
            }
        }
        
        public string trackKsn {
            get {
                return this.trackKsnField;
            }
            set {
                this.trackKsnField = value;
            }
        }
        
        public string sequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        public string cardPresent {
            get {
                return this.cardPresentField;
            }
            set {
                this.cardPresentField = value;
            }
        }
        
        public string track1e {
            get {
                return this.track1eField;
            }
            set {
                this.track1eField = value;
            }
        }
        
        public string track2e {
            get {
                return this.track2eField;
            }
            set {
                this.track2eField = value;
            }
        }
        
        public string track1len {
            get {
                return this.track1lenField;
            }
            set {
                this.track1lenField = value;
            }
        }
        
        public string track2len {
            get {
                return this.track2lenField;
            }
            set {
                this.track2lenField = value;
            }
        }
        
        public string tracke {
            get {
                return this.trackeField;
            }
            set {
                this.trackeField = value;
            }
        }
        
        public string encMode {
            get {
                return this.encModeField;
            }
            set {
                this.encModeField = value;
            }
        }
        
        public string msrType {
            get {
                return this.msrTypeField;
            }
            set {
                this.msrTypeField = value;
            }
        }
        
        public string paymentDate {
            get {
                return this.paymentDateField;
            }
            set {
                this.paymentDateField = value;
            }
        }
        
        public string chipData {
            get {
                return this.chipDataField;
            }
            set {
                this.chipDataField = value;
            }
        }
        
        public string issuerScriptResults {
            get {
                return this.issuerScriptResultsField;
            }
            set {
                this.issuerScriptResultsField = value;
            }
        }
        
        public string caps {
            get {
                return this.capsField;
            }
            set {
                this.capsField = value;
            }
        }
        
        public string fallbackReason {
            get {
                return this.fallbackReasonField;
            }
            set {
                this.fallbackReasonField = value;
            }
        }
        
        public string sigData {
            get {
                return this.sigDataField;
            }
            set {
                this.sigDataField = value;
            }
        }
    }


    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://freeway.pellaren.com/")]
    public class IncentiveReply
    {

        private System.Xml.XmlElement[] anyField;

        private string pointsSpentField;

        private string unitsSpentField;

        private string pointsEarnedField;

        private string unitsEarnedField;

        private string unitTypeField;

        private string accountBalanceField;

        private string amountField;

        private string posTenderIdField;

        private string errorMessageField;

        private string loyaltyProcessorTransactionIDField;

        private string loyaltyProcessorMessageField;

        private string loyaltyProcessorCodeField;

        private string programCodeField;

        private string programNameField;

        private MemberData memberDataField;

        private string reasonCodeField;

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Xml.XmlElement[] Any
        {
            get
            {
                return this.anyField;
            }
            set
            {
                this.anyField = value;
            }
        }

        public string pointsSpent
        {
            get
            {
                return this.pointsSpentField;
            }
            set
            {
                this.pointsSpentField = value;
            }
        }

        public string unitsSpent
        {
            get
            {
                return this.unitsSpentField;
            }
            set
            {
                this.unitsSpentField = value;
            }
        }

        public string pointsEarned
        {
            get
            {
                return this.pointsEarnedField;
            }
            set
            {
                this.pointsEarnedField = value;
            }
        }

        public string unitsEarned
        {
            get
            {
                return this.unitsEarnedField;
            }
            set
            {
                this.unitsEarnedField = value;
            }
        }

        public string unitType
        {
            get
            {
                return this.unitTypeField;
            }
            set
            {
                this.unitTypeField = value;
            }
        }

        public string accountBalance
        {
            get
            {
                return this.accountBalanceField;
            }
            set
            {
                this.accountBalanceField = value;
            }
        }

        public string amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        public string posTenderId
        {
            get
            {
                return this.posTenderIdField;
            }
            set
            {
                this.posTenderIdField = value;
            }
        }

        public string errorMessage
        {
            get
            {
                return this.errorMessageField;
            }
            set
            {
                this.errorMessageField = value;
            }
        }

        public string loyaltyProcessorTransactionID
        {
            get
            {
                return this.loyaltyProcessorTransactionIDField;
            }
            set
            {
                this.loyaltyProcessorTransactionIDField = value;
            }
        }

        public string loyaltyProcessorMessage
        {
            get
            {
                return this.loyaltyProcessorMessageField;
            }
            set
            {
                this.loyaltyProcessorMessageField = value;
            }
        }

        public string loyaltyProcessorCode
        {
            get
            {
                return this.loyaltyProcessorCodeField;
            }
            set
            {
                this.loyaltyProcessorCodeField = value;
            }
        }

        public string programCode
        {
            get
            {
                return this.programCodeField;
            }
            set
            {
                this.programCodeField = value;
            }
        }

        public string programName
        {
            get
            {
                return this.programNameField;
            }
            set
            {
                this.programNameField = value;
            }
        }

        public MemberData memberData
        {
            get
            {
                return this.memberDataField;
            }
            set
            {
                this.memberDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string reasonCode
        {
            get
            {
                return this.reasonCodeField;
            }
            set
            {
                this.reasonCodeField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class MemberData {
        
        private System.Xml.XmlElement[] anyField;
        
        private string enrollmentDateField;
        
        private string isNewMemberField;
        
        private string memberIdentificationField;
        
        private string memberIdentificationTypeField;
        
        private string idField;
        
        private string street1Field;
        
        private string street2Field;
        
        private string cityField;
        
        private string stateField;
        
        private string countryField;
        
        private string postalCodeField;
        
        private string phoneNumberField;
        
        private string levelField;
        
        private string statusField;
        
        private string additionalDataField;
        
        private string additionalDataTypeField;
        
        private string entryModeField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string loyaltyAccountIdField;
        
        private string maskedLoyaltyAccountIdField;
        
        private UserDefinedField[] propertiesField;
        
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
        
        public string enrollmentDate {
            get {
                return this.enrollmentDateField;
            }
            set {
                this.enrollmentDateField = value;
            }
        }
        
        public string isNewMember {
            get {
                return this.isNewMemberField;
            }
            set {
                this.isNewMemberField = value;
            }
        }
        
        public string memberIdentification {
            get {
                return this.memberIdentificationField;
            }
            set {
                this.memberIdentificationField = value;
            }
        }
        
        public string memberIdentificationType {
            get {
                return this.memberIdentificationTypeField;
            }
            set {
                this.memberIdentificationTypeField = value;
            }
        }
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string street1 {
            get {
                return this.street1Field;
            }
            set {
                this.street1Field = value;
            }
        }
        
        public string street2 {
            get {
                return this.street2Field;
            }
            set {
                this.street2Field = value;
            }
        }
        
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        public string postalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        public string level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string additionalData {
            get {
                return this.additionalDataField;
            }
            set {
                this.additionalDataField = value;
            }
        }
        
        public string additionalDataType {
            get {
                return this.additionalDataTypeField;
            }
            set {
                this.additionalDataTypeField = value;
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
        
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        public string loyaltyAccountId {
            get {
                return this.loyaltyAccountIdField;
            }
            set {
                this.loyaltyAccountIdField = value;
            }
        }
        
        public string maskedLoyaltyAccountId {
            get {
                return this.maskedLoyaltyAccountIdField;
            }
            set {
                this.maskedLoyaltyAccountIdField = value;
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class UserDefinedField {
        
        private System.Xml.XmlElement[] anyField;
        
        private string nameField;
        
        private string valueField;
        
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
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class EodReply {
        
        private System.Xml.XmlElement[] anyField;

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
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class TORReply {
        
        private System.Xml.XmlElement[] anyField;
        
        private string enhancedDataEnabledField;
        
        private string partialAmountField;
        
        private string amountField;
        
        private string processorResponseCodeField;
        
        private string processorResponseMessageField;
        
        private string processorTransactionIDField;
        
        private string reasonCodeField;
        
        private string reconciliationIDField;
        
        private string requestDateTimeField;
        
        private string forwardCodeField;

        private string settlementDateField;

        private string conversionRateField;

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
        
        public string enhancedDataEnabled {
            get {
                return this.enhancedDataEnabledField;
            }
            set {
                this.enhancedDataEnabledField = value;
            }
        }
        
        public string partialAmount {
            get {
                return this.partialAmountField;
            }
            set {
                this.partialAmountField = value;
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
        
        public string processorResponseCode {
            get {
                return this.processorResponseCodeField;
            }
            set {
                this.processorResponseCodeField = value;
            }
        }
        
        public string processorResponseMessage {
            get {
                return this.processorResponseMessageField;
            }
            set {
                this.processorResponseMessageField = value;
            }
        }
        
        public string processorTransactionID {
            get {
                return this.processorTransactionIDField;
            }
            set {
                this.processorTransactionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string reasonCode {
            get {
                return this.reasonCodeField;
            }
            set {
                this.reasonCodeField = value;
            }
        }
        
        public string reconciliationID {
            get {
                return this.reconciliationIDField;
            }
            set {
                this.reconciliationIDField = value;
            }
        }
        
        public string requestDateTime {
            get {
                return this.requestDateTimeField;
            }
            set {
                this.requestDateTimeField = value;
            }
        }
        
        public string forwardCode {
            get {
                return this.forwardCodeField;
            }
            set {
                this.forwardCodeField = value;
            }
        }
        
        public string settlementDate {
            get {
                return this.settlementDateField;
            }
            set {
                this.settlementDateField = value;
            }
        }

        public string conversionRate
        {
            get
            {
                return this.conversionRateField;
            }
            set
            {
                this.conversionRateField = value;
            }
        }
    }
}

#pragma warning restore 1591
