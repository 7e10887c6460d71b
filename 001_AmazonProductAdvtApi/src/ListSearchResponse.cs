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
    public class ListSearchResponse {
        
        private OperationRequest operationRequestField;
        
        private Lists[] listsField;
        
        /// <remarks/>
        public OperationRequest OperationRequest {
            get {
                return this.operationRequestField;
            }
            set {
                this.operationRequestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Lists")]
        public Lists[] Lists {
            get {
                return this.listsField;
            }
            set {
                this.listsField = value;
            }
        }
    }
}
