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
    public class SearchInside {
        
        private string totalExcerptsField;
        
        private SearchInsideExcerpt excerptField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string TotalExcerpts {
            get {
                return this.totalExcerptsField;
            }
            set {
                this.totalExcerptsField = value;
            }
        }
        
        /// <remarks/>
        public SearchInsideExcerpt Excerpt {
            get {
                return this.excerptField;
            }
            set {
                this.excerptField = value;
            }
        }
    }
}
