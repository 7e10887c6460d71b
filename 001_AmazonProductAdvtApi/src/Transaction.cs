using System;
using System.Diagnostics;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using System.ComponentModel;


namespace AmazonProductAdvtApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class Transaction {
        
        private string transactionIdField;
        
        private string sellerIdField;
        
        private string conditionField;
        
        private string transactionDateField;
        
        private string transactionDateEpochField;
        
        private string sellerNameField;
        
        private string payingCustomerIdField;
        
        private string orderingCustomerIdField;
        
        private TransactionTotals totalsField;
        
        private TransactionItem[] transactionItemsField;
        
        private TransactionShipment[] shipmentsField;
        
        /// <remarks/>
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public string SellerId {
            get {
                return this.sellerIdField;
            }
            set {
                this.sellerIdField = value;
            }
        }
        
        /// <remarks/>
        public string Condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
            }
        }
        
        /// <remarks/>
        public string TransactionDateEpoch {
            get {
                return this.transactionDateEpochField;
            }
            set {
                this.transactionDateEpochField = value;
            }
        }
        
        /// <remarks/>
        public string SellerName {
            get {
                return this.sellerNameField;
            }
            set {
                this.sellerNameField = value;
            }
        }
        
        /// <remarks/>
        public string PayingCustomerId {
            get {
                return this.payingCustomerIdField;
            }
            set {
                this.payingCustomerIdField = value;
            }
        }
        
        /// <remarks/>
        public string OrderingCustomerId {
            get {
                return this.orderingCustomerIdField;
            }
            set {
                this.orderingCustomerIdField = value;
            }
        }
        
        /// <remarks/>
        public TransactionTotals Totals {
            get {
                return this.totalsField;
            }
            set {
                this.totalsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("TransactionItem", IsNullable=false)]
        public TransactionItem[] TransactionItems {
            get {
                return this.transactionItemsField;
            }
            set {
                this.transactionItemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Shipment", IsNullable=false)]
        public TransactionShipment[] Shipments {
            get {
                return this.shipmentsField;
            }
            set {
                this.shipmentsField = value;
            }
        }
    }
}
