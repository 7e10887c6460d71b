using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml;
using System.Web.Services;


namespace AmazonProductAdvtApi
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public class Bin {
        
        private string binNameField;
        
        private string binItemCountField;

        private BinBinParameter[] binParameterField;
        
        /// <remarks/>
        public string BinName {
            get {
                return this.binNameField;
            }
            set {
                this.binNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string BinItemCount {
            get {
                return this.binItemCountField;
            }
            set {
                this.binItemCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BinParameter")]
        public BinBinParameter[] BinParameter {
            get {
                return this.binParameterField;
            }
            set {
                this.binParameterField = value;
            }
        }
    }
}
