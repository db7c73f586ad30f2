using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ZENLEVIO.Client.Purchase.LegacyWeb
{
    /// <remarks/>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://pellaren.com/fapi/v1.5")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class AccountLookupResponse : AccountResponse
    {

        private AccountLookupResponseResponseDetails responseDetailsField;

        private decimal discountPercentageField;

        private decimal accountBalanceField;

        private bool accountBalanceFieldSpecified;

        private decimal preTransactionBalanceField;

        private bool accountExistsField;

        private bool accountExistsFieldSpecified;

        private decimal authorizedAmountField;

        private bool authorizedAmountFieldSpecified;

        private bool approvedField;

        private bool approvedFieldSpecified;

        private string displayNameField;

        private bool applyDiscountField;

        /// <remarks/>
        public AccountLookupResponseResponseDetails ResponseDetails
        {
            get { return this.responseDetailsField; }
            set { this.responseDetailsField = value; }
        }

        /// <remarks/>
        public decimal DiscountPercentage
        {
            get { return this.discountPercentageField; }
            set { this.discountPercentageField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public decimal AccountBalance
        {
            get { return this.accountBalanceField; }
            set { this.accountBalanceField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool AccountBalanceSpecified
        {
            get { return this.accountBalanceFieldSpecified; }
            set { this.accountBalanceFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public decimal PreTransactionBalance
        {
            get { return this.preTransactionBalanceField; }
            set { this.preTransactionBalanceField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public bool AccountExists
        {
            get { return this.accountExistsField; }
            set { this.accountExistsField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool AccountExistsSpecified
        {
            get { return this.accountExistsFieldSpecified; }
            set { this.accountExistsFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public decimal AuthorizedAmount
        {
            get { return this.authorizedAmountField; }
            set { this.authorizedAmountField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool AuthorizedAmountSpecified
        {
            get { return this.authorizedAmountFieldSpecified; }
            set { this.authorizedAmountFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public bool Approved
        {
            get { return this.approvedField; }
            set { this.approvedField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ApprovedSpecified
        {
            get { return this.approvedFieldSpecified; }
            set { this.approvedFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string DisplayName
        {
            get { return this.displayNameField; }
            set { this.displayNameField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public bool ApplyDiscount
        {
            get { return this.applyDiscountField; }
            set { this.applyDiscountField = value; }
        }
    }
}
