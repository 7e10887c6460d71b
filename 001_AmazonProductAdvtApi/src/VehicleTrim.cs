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
    public partial class VehicleTrim {
        
        private string trimNameField;
        
        private string trimIdField;
        
        private string isValidField;
        
        private VehicleOptions vehicleOptionsField;
        
        /// <remarks/>
        public string TrimName {
            get {
                return this.trimNameField;
            }
            set {
                this.trimNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string TrimId {
            get {
                return this.trimIdField;
            }
            set {
                this.trimIdField = value;
            }
        }
        
        /// <remarks/>
        public string IsValid {
            get {
                return this.isValidField;
            }
            set {
                this.isValidField = value;
            }
        }
        
        /// <remarks/>
        public VehicleOptions VehicleOptions {
            get {
                return this.vehicleOptionsField;
            }
            set {
                this.vehicleOptionsField = value;
            }
        }
    }
}
