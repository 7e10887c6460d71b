namespace AmazonProductAdvtApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using Microsoft.Web.Services3;
    using Microsoft.Web.Services3.Messaging;
    using Microsoft.Web.Services3.Design;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public class MultiOperationResponse {
        
        private OperationRequest operationRequestField;
        
        private HelpResponse helpResponseField;
        
        private ItemSearchResponse itemSearchResponseField;
        
        private ItemLookupResponse itemLookupResponseField;
        
        private ListSearchResponse listSearchResponseField;
        
        private ListLookupResponse listLookupResponseField;
        
        private CustomerContentSearchResponse customerContentSearchResponseField;
        
        private CustomerContentLookupResponse customerContentLookupResponseField;
        
        private SimilarityLookupResponse similarityLookupResponseField;
        
        private SellerLookupResponse sellerLookupResponseField;
        
        private CartGetResponse cartGetResponseField;
        
        private CartAddResponse cartAddResponseField;
        
        private CartCreateResponse cartCreateResponseField;
        
        private CartModifyResponse cartModifyResponseField;
        
        private CartClearResponse cartClearResponseField;
        
        private TransactionLookupResponse transactionLookupResponseField;
        
        private SellerListingSearchResponse sellerListingSearchResponseField;
        
        private SellerListingLookupResponse sellerListingLookupResponseField;
        
        private TagLookupResponse tagLookupResponseField;
        
        private BrowseNodeLookupResponse browseNodeLookupResponseField;
        
        private VehicleSearchResponse vehicleSearchResponseField;
        
        private VehiclePartSearchResponse vehiclePartSearchResponseField;
        
        private VehiclePartLookupResponse vehiclePartLookupResponseField;
        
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
        public HelpResponse HelpResponse {
            get {
                return this.helpResponseField;
            }
            set {
                this.helpResponseField = value;
            }
        }
        
        /// <remarks/>
        public ItemSearchResponse ItemSearchResponse {
            get {
                return this.itemSearchResponseField;
            }
            set {
                this.itemSearchResponseField = value;
            }
        }
        
        /// <remarks/>
        public ItemLookupResponse ItemLookupResponse {
            get {
                return this.itemLookupResponseField;
            }
            set {
                this.itemLookupResponseField = value;
            }
        }
        
        /// <remarks/>
        public ListSearchResponse ListSearchResponse {
            get {
                return this.listSearchResponseField;
            }
            set {
                this.listSearchResponseField = value;
            }
        }
        
        /// <remarks/>
        public ListLookupResponse ListLookupResponse {
            get {
                return this.listLookupResponseField;
            }
            set {
                this.listLookupResponseField = value;
            }
        }
        
        /// <remarks/>
        public CustomerContentSearchResponse CustomerContentSearchResponse {
            get {
                return this.customerContentSearchResponseField;
            }
            set {
                this.customerContentSearchResponseField = value;
            }
        }
        
        /// <remarks/>
        public CustomerContentLookupResponse CustomerContentLookupResponse {
            get {
                return this.customerContentLookupResponseField;
            }
            set {
                this.customerContentLookupResponseField = value;
            }
        }
        
        /// <remarks/>
        public SimilarityLookupResponse SimilarityLookupResponse {
            get {
                return this.similarityLookupResponseField;
            }
            set {
                this.similarityLookupResponseField = value;
            }
        }
        
        /// <remarks/>
        public SellerLookupResponse SellerLookupResponse {
            get {
                return this.sellerLookupResponseField;
            }
            set {
                this.sellerLookupResponseField = value;
            }
        }
        
        /// <remarks/>
        public CartGetResponse CartGetResponse {
            get {
                return this.cartGetResponseField;
            }
            set {
                this.cartGetResponseField = value;
            }
        }
        
        /// <remarks/>
        public CartAddResponse CartAddResponse {
            get {
                return this.cartAddResponseField;
            }
            set {
                this.cartAddResponseField = value;
            }
        }
        
        /// <remarks/>
        public CartCreateResponse CartCreateResponse {
            get {
                return this.cartCreateResponseField;
            }
            set {
                this.cartCreateResponseField = value;
            }
        }
        
        /// <remarks/>
        public CartModifyResponse CartModifyResponse {
            get {
                return this.cartModifyResponseField;
            }
            set {
                this.cartModifyResponseField = value;
            }
        }
        
        /// <remarks/>
        public CartClearResponse CartClearResponse {
            get {
                return this.cartClearResponseField;
            }
            set {
                this.cartClearResponseField = value;
            }
        }
        
        /// <remarks/>
        public TransactionLookupResponse TransactionLookupResponse {
            get {
                return this.transactionLookupResponseField;
            }
            set {
                this.transactionLookupResponseField = value;
            }
        }
        
        /// <remarks/>
        public SellerListingSearchResponse SellerListingSearchResponse {
            get {
                return this.sellerListingSearchResponseField;
            }
            set {
                this.sellerListingSearchResponseField = value;
            }
        }
        
        /// <remarks/>
        public SellerListingLookupResponse SellerListingLookupResponse {
            get {
                return this.sellerListingLookupResponseField;
            }
            set {
                this.sellerListingLookupResponseField = value;
            }
        }
        
        /// <remarks/>
        public TagLookupResponse TagLookupResponse {
            get {
                return this.tagLookupResponseField;
            }
            set {
                this.tagLookupResponseField = value;
            }
        }
        
        /// <remarks/>
        public BrowseNodeLookupResponse BrowseNodeLookupResponse {
            get {
                return this.browseNodeLookupResponseField;
            }
            set {
                this.browseNodeLookupResponseField = value;
            }
        }
        
        /// <remarks/>
        public VehicleSearchResponse VehicleSearchResponse {
            get {
                return this.vehicleSearchResponseField;
            }
            set {
                this.vehicleSearchResponseField = value;
            }
        }
        
        /// <remarks/>
        public VehiclePartSearchResponse VehiclePartSearchResponse {
            get {
                return this.vehiclePartSearchResponseField;
            }
            set {
                this.vehiclePartSearchResponseField = value;
            }
        }
        
        /// <remarks/>
        public VehiclePartLookupResponse VehiclePartLookupResponse {
            get {
                return this.vehiclePartLookupResponseField;
            }
            set {
                this.vehiclePartLookupResponseField = value;
            }
        }
    }
    
    /// <summary>
    ///Custom assertion which adds X509 signing to outgoing requests.
    ///</summary>
    public class AmazonX509Assertion : MutualCertificate10Assertion {
        public AmazonX509Assertion(string certSubject) {
            // Use the specified x509 certificate (from cert store) for signing & encryption of request
            this.ClientX509TokenProvider = new X509TokenProvider(System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser, System.Security.Cryptography.X509Certificates.StoreName.My, certSubject);
            
            // Use the specified x509 certificate (from cert store) for decryption & verification of response
            this.ServiceX509TokenProvider = new X509TokenProvider(System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser, System.Security.Cryptography.X509Certificates.StoreName.My, certSubject);
            
            // Do not encrypt the SOAP body of request or response
            this.Protection.Request.EncryptBody = false;
            this.Protection.Response.EncryptBody = false;
        }
        
        public Policy Policy() {
            Policy p = new Policy(new PolicyAssertion[0]);
            p.Assertions.Add(this);
            return p;
        }
        
        public override SoapFilter CreateClientInputFilter(FilterCreationContext context) {
            return null;
        }
    }
    
    /// <summary>
    ///Custom assertion which signs outgoing requests with the AWS access key id and an HMAC-SHA256 of the secret key.
    ///</summary>
    public class AmazonHmacAssertion : PolicyAssertion {
        private string awsAccessKeyId;
        
        private string awsSecretKey;
        
        public AmazonHmacAssertion(string awsAccessKeyId, string awsSecretKey) {
            this.awsAccessKeyId = awsAccessKeyId;
            this.awsSecretKey = awsSecretKey;
        }
        
        public Policy Policy() {
            Policy p = new Policy(new PolicyAssertion[0]);
            p.Assertions.Add(this);
            return p;
        }
        
        public override SoapFilter CreateClientOutputFilter(FilterCreationContext context) {
            return new AmazonHmacFilter(this.awsAccessKeyId, this.awsSecretKey);
        }
    }
    
    /// <summary>
    ///Adds the AWSAccessKeyId, Timestamp and Signature headers: Signature is the Base64 HMAC-SHA256, keyed by the
    ///secret key, of the operation name followed by the timestamp.
    ///</summary>
    public class AmazonHmacFilter : SoapFilter {
        public const string AwsNamespace = "http://security.amazonaws.com/doc/2007-01-01/";
        
        private string awsAccessKeyId;
        
        private string awsSecretKey;
        
        public AmazonHmacFilter(string awsAccessKeyId, string awsSecretKey) {
            this.awsAccessKeyId = awsAccessKeyId;
            this.awsSecretKey = awsSecretKey;
        }
        
        public override SoapFilterResult ProcessMessage(SoapEnvelope envelope) {
            string operation = envelope.Body.FirstChild.LocalName;
            string timestamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);
            this.AddHeader(envelope, "AWSAccessKeyId", this.awsAccessKeyId);
            this.AddHeader(envelope, "Timestamp", timestamp);
            this.AddHeader(envelope, "Signature", this.Sign(operation, timestamp));
            return SoapFilterResult.Continue;
        }
        
        public string Sign(string operation, string timestamp) {
            using (System.Security.Cryptography.HMACSHA256 hmac = new System.Security.Cryptography.HMACSHA256(System.Text.Encoding.UTF8.GetBytes(this.awsSecretKey))) {
                return Convert.ToBase64String(hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(operation + timestamp)));
            }
        }
        
        private void AddHeader(SoapEnvelope envelope, string name, string value) {
            System.Xml.XmlElement header = envelope.CreateElement("aws", name, AwsNamespace);
            header.InnerText = value;
            envelope.Header.AppendChild(header);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public enum AudienceRating {
        
        /// <remarks/>
        G,
        
        /// <remarks/>
        PG,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PG-13")]
        PG13,
        
        /// <remarks/>
        R,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NC-17")]
        NC17,
        
        /// <remarks/>
        NR,
        
        /// <remarks/>
        Unrated,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("16")]
        Item16,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("18")]
        Item18,
        
        /// <remarks/>
        FamilyViewing,
    }

/// <remarks/>
    public delegate void BrowseNodeLookupCompletedEventHandler(object sender, BrowseNodeLookupCompletedEventArgs e);


/// <remarks/>
    public delegate void CartAddCompletedEventHandler(object sender, CartAddCompletedEventArgs e);


/// <remarks/>
    public delegate void CartClearCompletedEventHandler(object sender, CartClearCompletedEventArgs e);


/// <remarks/>
    public delegate void CartCreateCompletedEventHandler(object sender, CartCreateCompletedEventArgs e);


/// <remarks/>
    public delegate void CartGetCompletedEventHandler(object sender, CartGetCompletedEventArgs e);


/// <remarks/>
    public delegate void CartModifyCompletedEventHandler(object sender, CartModifyCompletedEventArgs e);

/// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public enum Condition {
        
        /// <remarks/>
        All,
        
        /// <remarks/>
        New,
        
        /// <remarks/>
        Used,
        
        /// <remarks/>
        Collectible,
        
        /// <remarks/>
        Refurbished,
    }

/// <remarks/>
    public delegate void CustomerContentLookupCompletedEventHandler(object sender, CustomerContentLookupCompletedEventArgs e);


/// <remarks/>
    public delegate void CustomerContentSearchCompletedEventHandler(object sender, CustomerContentSearchCompletedEventArgs e);

/// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public enum DeliveryMethod {
        
        /// <remarks/>
        Ship,
        
        /// <remarks/>
        ISPU,
    }

/// <remarks/>
    public delegate void HelpCompletedEventHandler(object sender, HelpCompletedEventArgs e);


/// <remarks/>
    public delegate void ItemLookupCompletedEventHandler(object sender, ItemLookupCompletedEventArgs e);

/// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public enum ItemLookupRequestIdType {
        
        /// <remarks/>
        ASIN,
        
        /// <remarks/>
        UPC,
        
        /// <remarks/>
        SKU,
        
        /// <remarks/>
        EAN,
        
        /// <remarks/>
        ISBN,
    }

/// <remarks/>
    public delegate void ItemSearchCompletedEventHandler(object sender, ItemSearchCompletedEventArgs e);

/// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public enum ListListType {
        
        /// <remarks/>
        WishList,
        
        /// <remarks/>
        WeddingRegistry,
        
        /// <remarks/>
        BabyRegistry,
        
        /// <remarks/>
        Listmania,
    }

/// <remarks/>
    public delegate void ListLookupCompletedEventHandler(object sender, ListLookupCompletedEventArgs e);

/// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public enum ListLookupRequestListType {
        
        /// <remarks/>
        WishList,
        
        /// <remarks/>
        Listmania,
        
        /// <remarks/>
        WeddingRegistry,
    }

/// <remarks/>
    public delegate void ListSearchCompletedEventHandler(object sender, ListSearchCompletedEventArgs e);


/// <remarks/>
    public delegate void MultiOperationCompletedEventHandler(object sender, MultiOperationCompletedEventArgs e);


/// <remarks/>
    public delegate void SellerListingLookupCompletedEventHandler(object sender, SellerListingLookupCompletedEventArgs e);

/// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public enum SellerListingLookupRequestIdType {
        
        /// <remarks/>
        Exchange,
        
        /// <remarks/>
        Listing,
        
        /// <remarks/>
        ASIN,
        
        /// <remarks/>
        SKU,
    }

/// <remarks/>
    public delegate void SellerListingSearchCompletedEventHandler(object sender, SellerListingSearchCompletedEventArgs e);


/// <remarks/>
    public delegate void SellerLookupCompletedEventHandler(object sender, SellerLookupCompletedEventArgs e);


/// <remarks/>
    public delegate void SimilarityLookupCompletedEventHandler(object sender, SimilarityLookupCompletedEventArgs e);

/// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public enum SimilarityLookupRequestSimilarityType {
        
        /// <remarks/>
        Intersection,
        
        /// <remarks/>
        Random,
    }

/// <remarks/>
    public delegate void TagLookupCompletedEventHandler(object sender, TagLookupCompletedEventArgs e);

/// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public enum TagTagType {
        
        /// <remarks/>
        Item,
        
        /// <remarks/>
        ListmaniaList,
        
        /// <remarks/>
        Guide,
    }

/// <remarks/>
    public delegate void TransactionLookupCompletedEventHandler(object sender, TransactionLookupCompletedEventArgs e);

/// <remarks/>
    public delegate void VehicleSearchCompletedEventHandler(object sender, VehicleSearchCompletedEventArgs e);

/// <remarks/>
    public delegate void VehiclePartSearchCompletedEventHandler(object sender, VehiclePartSearchCompletedEventArgs e);

/// <remarks/>
    public delegate void VehiclePartLookupCompletedEventHandler(object sender, VehiclePartLookupCompletedEventArgs e);
}
