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
    public partial class SellerListing {
        
        private string exchangeIdField;
        
        private string listingIdField;
        
        private string aSINField;
        
        private string sKUField;
        
        private string uPCField;
        
        private string eANField;
        
        private bool willShipExpeditedField;
        
        private bool willShipExpeditedFieldSpecified;
        
        private bool willShipInternationalField;
        
        private bool willShipInternationalFieldSpecified;
        
        private string titleField;
        
        private Price priceField;
        
        private string startDateField;
        
        private string endDateField;
        
        private string statusField;
        
        private string quantityField;
        
        private string conditionField;
        
        private string subConditionField;
        
        private Seller sellerField;
        
        /// <remarks/>
        public string ExchangeId {
            get {
                return this.exchangeIdField;
            }
            set {
                this.exchangeIdField = value;
            }
        }
        
        /// <remarks/>
        public string ListingId {
            get {
                return this.listingIdField;
            }
            set {
                this.listingIdField = value;
            }
        }
        
        /// <remarks/>
        public string ASIN {
            get {
                return this.aSINField;
            }
            set {
                this.aSINField = value;
            }
        }
        
        /// <remarks/>
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        /// <remarks/>
        public string UPC {
            get {
                return this.uPCField;
            }
            set {
                this.uPCField = value;
            }
        }
        
        /// <remarks/>
        public string EAN {
            get {
                return this.eANField;
            }
            set {
                this.eANField = value;
            }
        }
        
        /// <remarks/>
        public bool WillShipExpedited {
            get {
                return this.willShipExpeditedField;
            }
            set {
                this.willShipExpeditedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WillShipExpeditedSpecified {
            get {
                return this.willShipExpeditedFieldSpecified;
            }
            set {
                this.willShipExpeditedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool WillShipInternational {
            get {
                return this.willShipInternationalField;
            }
            set {
                this.willShipInternationalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WillShipInternationalSpecified {
            get {
                return this.willShipInternationalFieldSpecified;
            }
            set {
                this.willShipInternationalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        public Price Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        public string StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        public string EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        /// <remarks/>
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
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
        public string SubCondition {
            get {
                return this.subConditionField;
            }
            set {
                this.subConditionField = value;
            }
        }
        
        /// <remarks/>
        public Seller Seller {
            get {
                return this.sellerField;
            }
            set {
                this.sellerField = value;
            }
        }
    }
}
