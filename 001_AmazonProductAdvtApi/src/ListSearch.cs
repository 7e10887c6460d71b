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
    public class ListSearch {
        
        private string marketplaceDomainField;
        
        private string aWSAccessKeyIdField;
        
        private string subscriptionIdField;
        
        private string associateTagField;
        
        private string validateField;
        
        private string xMLEscapingField;
        
        private ListSearchRequest sharedField;
        
        private ListSearchRequest[] requestField;
        
        /// <remarks/>
        public string MarketplaceDomain {
            get {
                return this.marketplaceDomainField;
            }
            set {
                this.marketplaceDomainField = value;
            }
        }
        
        /// <remarks/>
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
            }
        }
        
        /// <remarks/>
        public string SubscriptionId {
            get {
                return this.subscriptionIdField;
            }
            set {
                this.subscriptionIdField = value;
            }
        }
        
        /// <remarks/>
        public string AssociateTag {
            get {
                return this.associateTagField;
            }
            set {
                this.associateTagField = value;
            }
        }
        
        /// <remarks/>
        public string Validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
        
        /// <remarks/>
        public string XMLEscaping {
            get {
                return this.xMLEscapingField;
            }
            set {
                this.xMLEscapingField = value;
            }
        }
        
        /// <remarks/>
        public ListSearchRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public ListSearchRequest[] Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    }
}
