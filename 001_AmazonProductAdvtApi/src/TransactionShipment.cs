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
    public partial class TransactionShipment {
        
        private string conditionField;
        
        private string deliveryMethodField;
        
        private string[] shipmentItemsField;
        
        private TransactionShipmentPackage[] packagesField;
        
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
        public string DeliveryMethod {
            get {
                return this.deliveryMethodField;
            }
            set {
                this.deliveryMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("TransactionItemId", IsNullable=false)]
        public string[] ShipmentItems {
            get {
                return this.shipmentItemsField;
            }
            set {
                this.shipmentItemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Package", IsNullable=false)]
        public TransactionShipmentPackage[] Packages {
            get {
                return this.packagesField;
            }
            set {
                this.packagesField = value;
            }
        }
    }
}
