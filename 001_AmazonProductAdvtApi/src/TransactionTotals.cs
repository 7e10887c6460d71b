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
    public partial class TransactionTotals {
        
        private Price totalField;
        
        private Price subtotalField;
        
        private Price taxField;
        
        private Price shippingChargeField;
        
        private Price promotionField;
        
        /// <remarks/>
        public Price Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        public Price Subtotal {
            get {
                return this.subtotalField;
            }
            set {
                this.subtotalField = value;
            }
        }
        
        /// <remarks/>
        public Price Tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
            }
        }
        
        /// <remarks/>
        public Price ShippingCharge {
            get {
                return this.shippingChargeField;
            }
            set {
                this.shippingChargeField = value;
            }
        }
        
        /// <remarks/>
        public Price Promotion {
            get {
                return this.promotionField;
            }
            set {
                this.promotionField = value;
            }
        }
    }
}
