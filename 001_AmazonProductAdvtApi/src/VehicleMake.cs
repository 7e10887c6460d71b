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
    public partial class VehicleMake {
        
        private string makeNameField;
        
        private string makeIdField;
        
        private string isValidField;
        
        private VehicleModel[] vehicleModelsField;
        
        /// <remarks/>
        public string MakeName {
            get {
                return this.makeNameField;
            }
            set {
                this.makeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string MakeId {
            get {
                return this.makeIdField;
            }
            set {
                this.makeIdField = value;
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
        [System.Xml.Serialization.XmlArrayItemAttribute("VehicleModel", IsNullable=false)]
        public VehicleModel[] VehicleModels {
            get {
                return this.vehicleModelsField;
            }
            set {
                this.vehicleModelsField = value;
            }
        }
    }
}
