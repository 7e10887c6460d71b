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
    public partial class SellerListings {
        
        private Request requestField;
        
        private string totalResultsField;
        
        private string totalPagesField;
        
        private SellerListing[] sellerListingField;
        
        /// <remarks/>
        public Request Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string TotalResults {
            get {
                return this.totalResultsField;
            }
            set {
                this.totalResultsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string TotalPages {
            get {
                return this.totalPagesField;
            }
            set {
                this.totalPagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SellerListing")]
        public SellerListing[] SellerListing {
            get {
                return this.sellerListingField;
            }
            set {
                this.sellerListingField = value;
            }
        }
    }
}
