namespace AmazonProductAdvtApi {
    using System.Xml.Serialization;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class Customer {
        private string customerIdField;
        private string nicknameField;
        private string birthdayField;
        private string wishListIdField;
        private CustomerLocation locationField;
        private CustomerReviews[] customerReviewsField;
        private Tags tagsField;
        public string CustomerId {
            get {
                return this.customerIdField;
            }
            set {
                this.customerIdField = value;
            }
        }
        public string Nickname {
            get {
                return this.nicknameField;
            }
            set {
                this.nicknameField = value;
            }
        }
        public string Birthday {
            get {
                return this.birthdayField;
            }
            set {
                this.birthdayField = value;
            }
        }
        public string WishListId {
            get {
                return this.wishListIdField;
            }
            set {
                this.wishListIdField = value;
            }
        }
        public CustomerLocation Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("CustomerReviews")]
        public CustomerReviews[] CustomerReviews {
            get {
                return this.customerReviewsField;
            }
            set {
                this.customerReviewsField = value;
            }
        }
        public Tags Tags {
            get {
                return this.tagsField;
            }
            set {
                this.tagsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CustomerContentLookup {
        private string marketplaceDomainField;
        private string aWSAccessKeyIdField;
        private string subscriptionIdField;
        private string associateTagField;
        private string validateField;
        private string xMLEscapingField;
        private CustomerContentLookupRequest sharedField;
        private CustomerContentLookupRequest[] requestField;
        public string MarketplaceDomain {
            get {
                return this.marketplaceDomainField;
            }
            set {
                this.marketplaceDomainField = value;
            }
        }
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
            }
        }
        public string SubscriptionId {
            get {
                return this.subscriptionIdField;
            }
            set {
                this.subscriptionIdField = value;
            }
        }
        public string AssociateTag {
            get {
                return this.associateTagField;
            }
            set {
                this.associateTagField = value;
            }
        }
        public string Validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
        public string XMLEscaping {
            get {
                return this.xMLEscapingField;
            }
            set {
                this.xMLEscapingField = value;
            }
        }
        public CustomerContentLookupRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public CustomerContentLookupRequest[] Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CustomerContentLookupResponse {
        private OperationRequest operationRequestField;
        private Customers[] customersField;
        public OperationRequest OperationRequest {
            get {
                return this.operationRequestField;
            }
            set {
                this.operationRequestField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Customers")]
        public Customers[] Customers {
            get {
                return this.customersField;
            }
            set {
                this.customersField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class SimilarityLookup {
        private string marketplaceDomainField;
        private string aWSAccessKeyIdField;
        private string subscriptionIdField;
        private string associateTagField;
        private string validateField;
        private string xMLEscapingField;
        private SimilarityLookupRequest sharedField;
        private SimilarityLookupRequest[] requestField;
        public string MarketplaceDomain {
            get {
                return this.marketplaceDomainField;
            }
            set {
                this.marketplaceDomainField = value;
            }
        }
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
            }
        }
        public string SubscriptionId {
            get {
                return this.subscriptionIdField;
            }
            set {
                this.subscriptionIdField = value;
            }
        }
        public string AssociateTag {
            get {
                return this.associateTagField;
            }
            set {
                this.associateTagField = value;
            }
        }
        public string Validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
        public string XMLEscaping {
            get {
                return this.xMLEscapingField;
            }
            set {
                this.xMLEscapingField = value;
            }
        }
        public SimilarityLookupRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public SimilarityLookupRequest[] Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class SimilarityLookupResponse {
        private OperationRequest operationRequestField;
        private Items[] itemsField;
        public OperationRequest OperationRequest {
            get {
                return this.operationRequestField;
            }
            set {
                this.operationRequestField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Items")]
        public Items[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class SellerLookup {
        private string marketplaceDomainField;
        private string aWSAccessKeyIdField;
        private string subscriptionIdField;
        private string associateTagField;
        private string validateField;
        private string xMLEscapingField;
        private SellerLookupRequest sharedField;
        private SellerLookupRequest[] requestField;
        public string MarketplaceDomain {
            get {
                return this.marketplaceDomainField;
            }
            set {
                this.marketplaceDomainField = value;
            }
        }
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
            }
        }
        public string SubscriptionId {
            get {
                return this.subscriptionIdField;
            }
            set {
                this.subscriptionIdField = value;
            }
        }
        public string AssociateTag {
            get {
                return this.associateTagField;
            }
            set {
                this.associateTagField = value;
            }
        }
        public string Validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
        public string XMLEscaping {
            get {
                return this.xMLEscapingField;
            }
            set {
                this.xMLEscapingField = value;
            }
        }
        public SellerLookupRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public SellerLookupRequest[] Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class SellerLookupResponse {
        private OperationRequest operationRequestField;
        private Sellers[] sellersField;
        public OperationRequest OperationRequest {
            get {
                return this.operationRequestField;
            }
            set {
                this.operationRequestField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Sellers")]
        public Sellers[] Sellers {
            get {
                return this.sellersField;
            }
            set {
                this.sellersField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class Sellers {
        private Request requestField;
        private string totalResultsField;
        private string totalPagesField;
        private Seller[] sellerField;
        public Request Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string TotalResults {
            get {
                return this.totalResultsField;
            }
            set {
                this.totalResultsField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string TotalPages {
            get {
                return this.totalPagesField;
            }
            set {
                this.totalPagesField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Seller")]
        public Seller[] Seller {
            get {
                return this.sellerField;
            }
            set {
                this.sellerField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartGet {
        private string marketplaceDomainField;
        private string aWSAccessKeyIdField;
        private string subscriptionIdField;
        private string associateTagField;
        private string validateField;
        private string xMLEscapingField;
        private CartGetRequest sharedField;
        private CartGetRequest[] requestField;
        public string MarketplaceDomain {
            get {
                return this.marketplaceDomainField;
            }
            set {
                this.marketplaceDomainField = value;
            }
        }
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
            }
        }
        public string SubscriptionId {
            get {
                return this.subscriptionIdField;
            }
            set {
                this.subscriptionIdField = value;
            }
        }
        public string AssociateTag {
            get {
                return this.associateTagField;
            }
            set {
                this.associateTagField = value;
            }
        }
        public string Validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
        public string XMLEscaping {
            get {
                return this.xMLEscapingField;
            }
            set {
                this.xMLEscapingField = value;
            }
        }
        public CartGetRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public CartGetRequest[] Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartGetResponse {
        private OperationRequest operationRequestField;
        private Cart[] cartField;
        public OperationRequest OperationRequest {
            get {
                return this.operationRequestField;
            }
            set {
                this.operationRequestField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Cart")]
        public Cart[] Cart {
            get {
                return this.cartField;
            }
            set {
                this.cartField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class Cart {
        private Request requestField;
        private string cartIdField;
        private string hMACField;
        private string uRLEncodedHMACField;
        private string purchaseURLField;
        private Price subTotalField;
        private CartItems cartItemsField;
        private SavedForLaterItems savedForLaterItemsField;
        private SimilarProductsSimilarProduct[] similarProductsField;
        private TopSellersTopSeller[] topSellersField;
        private NewReleasesNewRelease[] newReleasesField;
        private SimilarViewedProductsSimilarViewedProduct[] similarViewedProductsField;
        private OtherCategoriesSimilarProductsOtherCategoriesSimilarProduct[] otherCategoriesSimilarProductsField;
        public Request Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
        public string CartId {
            get {
                return this.cartIdField;
            }
            set {
                this.cartIdField = value;
            }
        }
        public string HMAC {
            get {
                return this.hMACField;
            }
            set {
                this.hMACField = value;
            }
        }
        public string URLEncodedHMAC {
            get {
                return this.uRLEncodedHMACField;
            }
            set {
                this.uRLEncodedHMACField = value;
            }
        }
        public string PurchaseURL {
            get {
                return this.purchaseURLField;
            }
            set {
                this.purchaseURLField = value;
            }
        }
        public Price SubTotal {
            get {
                return this.subTotalField;
            }
            set {
                this.subTotalField = value;
            }
        }
        public CartItems CartItems {
            get {
                return this.cartItemsField;
            }
            set {
                this.cartItemsField = value;
            }
        }
        public SavedForLaterItems SavedForLaterItems {
            get {
                return this.savedForLaterItemsField;
            }
            set {
                this.savedForLaterItemsField = value;
            }
        }
        [System.Xml.Serialization.XmlArrayItemAttribute("SimilarProduct", IsNullable=false)]
        public SimilarProductsSimilarProduct[] SimilarProducts {
            get {
                return this.similarProductsField;
            }
            set {
                this.similarProductsField = value;
            }
        }
        [System.Xml.Serialization.XmlArrayItemAttribute("TopSeller", IsNullable=false)]
        public TopSellersTopSeller[] TopSellers {
            get {
                return this.topSellersField;
            }
            set {
                this.topSellersField = value;
            }
        }
        [System.Xml.Serialization.XmlArrayItemAttribute("NewRelease", IsNullable=false)]
        public NewReleasesNewRelease[] NewReleases {
            get {
                return this.newReleasesField;
            }
            set {
                this.newReleasesField = value;
            }
        }
        [System.Xml.Serialization.XmlArrayItemAttribute("SimilarViewedProduct", IsNullable=false)]
        public SimilarViewedProductsSimilarViewedProduct[] SimilarViewedProducts {
            get {
                return this.similarViewedProductsField;
            }
            set {
                this.similarViewedProductsField = value;
            }
        }
        [System.Xml.Serialization.XmlArrayItemAttribute("OtherCategoriesSimilarProduct", IsNullable=false)]
        public OtherCategoriesSimilarProductsOtherCategoriesSimilarProduct[] OtherCategoriesSimilarProducts {
            get {
                return this.otherCategoriesSimilarProductsField;
            }
            set {
                this.otherCategoriesSimilarProductsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartItems {
        private Price subTotalField;
        private CartItem[] cartItemField;
        public Price SubTotal {
            get {
                return this.subTotalField;
            }
            set {
                this.subTotalField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("CartItem")]
        public CartItem[] CartItem {
            get {
                return this.cartItemField;
            }
            set {
                this.cartItemField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class OtherCategoriesSimilarProductsOtherCategoriesSimilarProduct {
        private string aSINField;
        private string titleField;
        public string ASIN {
            get {
                return this.aSINField;
            }
            set {
                this.aSINField = value;
            }
        }
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartAdd {
        private string marketplaceDomainField;
        private string aWSAccessKeyIdField;
        private string subscriptionIdField;
        private string associateTagField;
        private string validateField;
        private string xMLEscapingField;
        private CartAddRequest sharedField;
        private CartAddRequest[] requestField;
        public string MarketplaceDomain {
            get {
                return this.marketplaceDomainField;
            }
            set {
                this.marketplaceDomainField = value;
            }
        }
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
            }
        }
        public string SubscriptionId {
            get {
                return this.subscriptionIdField;
            }
            set {
                this.subscriptionIdField = value;
            }
        }
        public string AssociateTag {
            get {
                return this.associateTagField;
            }
            set {
                this.associateTagField = value;
            }
        }
        public string Validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
        public string XMLEscaping {
            get {
                return this.xMLEscapingField;
            }
            set {
                this.xMLEscapingField = value;
            }
        }
        public CartAddRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public CartAddRequest[] Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartCreate {
        private string marketplaceDomainField;
        private string aWSAccessKeyIdField;
        private string subscriptionIdField;
        private string associateTagField;
        private string validateField;
        private string xMLEscapingField;
        private CartCreateRequest sharedField;
        private CartCreateRequest[] requestField;
        public string MarketplaceDomain {
            get {
                return this.marketplaceDomainField;
            }
            set {
                this.marketplaceDomainField = value;
            }
        }
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
            }
        }
        public string SubscriptionId {
            get {
                return this.subscriptionIdField;
            }
            set {
                this.subscriptionIdField = value;
            }
        }
        public string AssociateTag {
            get {
                return this.associateTagField;
            }
            set {
                this.associateTagField = value;
            }
        }
        public string Validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
        public string XMLEscaping {
            get {
                return this.xMLEscapingField;
            }
            set {
                this.xMLEscapingField = value;
            }
        }
        public CartCreateRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public CartCreateRequest[] Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartCreateResponse {
        private OperationRequest operationRequestField;
        private Cart[] cartField;
        public OperationRequest OperationRequest {
            get {
                return this.operationRequestField;
            }
            set {
                this.operationRequestField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Cart")]
        public Cart[] Cart {
            get {
                return this.cartField;
            }
            set {
                this.cartField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartModify {
        private string marketplaceDomainField;
        private string aWSAccessKeyIdField;
        private string subscriptionIdField;
        private string associateTagField;
        private string validateField;
        private string xMLEscapingField;
        private CartModifyRequest sharedField;
        private CartModifyRequest[] requestField;
        public string MarketplaceDomain {
            get {
                return this.marketplaceDomainField;
            }
            set {
                this.marketplaceDomainField = value;
            }
        }
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
            }
        }
        public string SubscriptionId {
            get {
                return this.subscriptionIdField;
            }
            set {
                this.subscriptionIdField = value;
            }
        }
        public string AssociateTag {
            get {
                return this.associateTagField;
            }
            set {
                this.associateTagField = value;
            }
        }
        public string Validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
        public string XMLEscaping {
            get {
                return this.xMLEscapingField;
            }
            set {
                this.xMLEscapingField = value;
            }
        }
        public CartModifyRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public CartModifyRequest[] Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartModifyResponse {
        private OperationRequest operationRequestField;
        private Cart[] cartField;
        public OperationRequest OperationRequest {
            get {
                return this.operationRequestField;
            }
            set {
                this.operationRequestField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Cart")]
        public Cart[] Cart {
            get {
                return this.cartField;
            }
            set {
                this.cartField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartClear {
        private string marketplaceDomainField;
        private string aWSAccessKeyIdField;
        private string subscriptionIdField;
        private string associateTagField;
        private string validateField;
        private string xMLEscapingField;
        private CartClearRequest sharedField;
        private CartClearRequest[] requestField;
        public string MarketplaceDomain {
            get {
                return this.marketplaceDomainField;
            }
            set {
                this.marketplaceDomainField = value;
            }
        }
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
            }
        }
        public string SubscriptionId {
            get {
                return this.subscriptionIdField;
            }
            set {
                this.subscriptionIdField = value;
            }
        }
        public string AssociateTag {
            get {
                return this.associateTagField;
            }
            set {
                this.associateTagField = value;
            }
        }
        public string Validate {
            get {
                return this.validateField;
            }
            set {
                this.validateField = value;
            }
        }
        public string XMLEscaping {
            get {
                return this.xMLEscapingField;
            }
            set {
                this.xMLEscapingField = value;
            }
        }
        public CartClearRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public CartClearRequest[] Request {
            get {
                return this.requestField;
            }
            set {
                this.requestField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class CartClearResponse {
        private OperationRequest operationRequestField;
        private Cart[] cartField;
        public OperationRequest OperationRequest {
            get {
                return this.operationRequestField;
            }
            set {
                this.operationRequestField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Cart")]
        public Cart[] Cart {
            get {
                return this.cartField;
            }
            set {
                this.cartField = value;
            }
        }
    }
}
