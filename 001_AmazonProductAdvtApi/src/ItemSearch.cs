namespace AmazonProductAdvtApi {
    using System.Xml.Serialization;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class ItemSearch {
        private string aWSAccessKeyIdField;
        private string associateTagField;
        private ItemSearchRequest sharedField;
        private ItemSearchRequest[] requestField;
        public string AWSAccessKeyId {
            get {
                return this.aWSAccessKeyIdField;
            }
            set {
                this.aWSAccessKeyIdField = value;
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
        public ItemSearchRequest Shared {
            get {
                return this.sharedField;
            }
            set {
                this.sharedField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Request")]
        public ItemSearchRequest[] Request {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class ItemSearchRequest {
        private string artistField;
        private string itemPageField;
        private string keywordsField;
        private string[] responseGroupField;
        private string searchIndexField;
        public string Artist {
            get {
                return this.artistField;
            }
            set {
                this.artistField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string ItemPage {
            get {
                return this.itemPageField;
            }
            set {
                this.itemPageField = value;
            }
        }
        public string Keywords {
            get {
                return this.keywordsField;
            }
            set {
                this.keywordsField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("ResponseGroup")]
        public string[] ResponseGroup {
            get {
                return this.responseGroupField;
            }
            set {
                this.responseGroupField = value;
            }
        }
        public string SearchIndex {
            get {
                return this.searchIndexField;
            }
            set {
                this.searchIndexField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class ItemSearchResponse {
        private Items[] itemsField;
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
    public partial class Items {
        private Item[] itemField;
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public Item[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class Item {
        private string detailPageURLField;
        private ItemImageSets[] imageSetsField;
        public string DetailPageURL {
            get {
                return this.detailPageURLField;
            }
            set {
                this.detailPageURLField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("ImageSets")]
        public ItemImageSets[] ImageSets {
            get {
                return this.imageSetsField;
            }
            set {
                this.imageSetsField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class ItemImageSets {
        private ImageSet[] imageSetField;
        [System.Xml.Serialization.XmlElementAttribute("ImageSet")]
        public ImageSet[] ImageSet {
            get {
                return this.imageSetField;
            }
            set {
                this.imageSetField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class ImageSet {
        private Image swatchImageField;
        private Image smallImageField;
        private Image thumbnailImageField;
        private Image tinyImageField;
        private Image mediumImageField;
        private Image largeImageField;
        public Image SwatchImage {
            get {
                return this.swatchImageField;
            }
            set {
                this.swatchImageField = value;
            }
        }
        public Image SmallImage {
            get {
                return this.smallImageField;
            }
            set {
                this.smallImageField = value;
            }
        }
        public Image ThumbnailImage {
            get {
                return this.thumbnailImageField;
            }
            set {
                this.thumbnailImageField = value;
            }
        }
        public Image TinyImage {
            get {
                return this.tinyImageField;
            }
            set {
                this.tinyImageField = value;
            }
        }
        public Image MediumImage {
            get {
                return this.mediumImageField;
            }
            set {
                this.mediumImageField = value;
            }
        }
        public Image LargeImage {
            get {
                return this.largeImageField;
            }
            set {
                this.largeImageField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class Image {
        private string uRLField;
        private DecimalWithUnits heightField;
        private DecimalWithUnits widthField;
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        public DecimalWithUnits Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        public DecimalWithUnits Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("WseWsdl3", "3.0.5305.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.amazon.com/AWSECommerceService/2011-08-01")]
    public partial class DecimalWithUnits {
        private decimal valueField;
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
