/*
 * Groups the details of one album art image: its web address, where it was saved locally, the
 * SearchSource that produced it, its size as text and as width and height, and an optional Amazon
 * ImageSet and product page link. The shorter constructors fill the omitted URLs with empty
 * strings, so those properties are not left null.
 */
using AmazonProductAdvtApi;

namespace DralaRo {
    public class DownloadedAlbumArtProperties {

		public string WebImageURL { get; set; }
        public string LocalImageURL { get; set; }
        public SearchSource SearchSource { get; set; }
        public string ImageDimensions { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
		public ImageSet AmazonImageSet { get; set; }
		public string ProductDetailPageURL { get; set; }

		/// <summary>
		/// Delegates to the full constructor with an empty product page URL, so
		/// ProductDetailPageURL is never null through this path.
		/// </summary>
		public DownloadedAlbumArtProperties(string webImageURL, string localImageURL, SearchSource searchSource, string imageDimensions, ImageSet amazonImageSet, int width, int height) : this(webImageURL, localImageURL, searchSource, imageDimensions, amazonImageSet, width, height, string.Empty) {
		}

		public DownloadedAlbumArtProperties(string webImageURL, string localImageURL, SearchSource searchSource, string imageDimensions, ImageSet amazonImageSet, int width, int height, string productDetailPageURL) {
			this.ProductDetailPageURL = productDetailPageURL;
			this.WebImageURL = webImageURL;
			this.LocalImageURL = localImageURL;
            this.SearchSource = searchSource;
            this.ImageDimensions = imageDimensions;
            this.AmazonImageSet = amazonImageSet;
            this.Width = width;
            this.Height = height;
		}

		/// <summary>
		/// For an image known only by its local path, both WebImageURL and ProductDetailPageURL are
		/// set to empty.
		/// </summary>
		public DownloadedAlbumArtProperties(string localImageURL, SearchSource searchSource, string imageDimensions, ImageSet amazonImageSet, int width, int height) {
			this.ProductDetailPageURL = string.Empty;
			this.WebImageURL = string.Empty;
			this.LocalImageURL = localImageURL;
            this.SearchSource = searchSource;
            this.ImageDimensions = imageDimensions;
            this.AmazonImageSet = amazonImageSet;
            this.Width = width;
            this.Height = height;
		}
	}
}
