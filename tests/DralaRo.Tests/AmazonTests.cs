// Tests of 001_AmazonProductAdvtApi: ItemSearch through AWSECommerceService, signed by AmazonHmacAssertion, against
// the Product Advertising API stand-in (stubs/WebServices/Amazon.cs), as 004 calls it (Window1.SavingAndAmazonImages.cs:348-483).
using System;
using AmazonProductAdvtApi;
using WebServices;
using Xunit;

namespace DralaRo.Tests
{
    public class AmazonTests
    {
        static AWSECommerceService Client(string secretKey)
        {
            StubWeb.Route("webservices.amazon.com");
            var client = new AWSECommerceService();
            client.Destination = new Uri("https://webservices.amazon.com/onca/soap?Service=AWSECommerceService");
            client.SetPolicy(new AmazonHmacAssertion(Amazon.AccessKeyId, secretKey).Policy());
            client.Timeout = 15000;
            return client;
        }

        static ItemSearchRequest Request(string artist, string keywords)
        {
            return new ItemSearchRequest { Artist = artist, Keywords = keywords };
        }

        static ItemSearch Search(params ItemSearchRequest[] requests)
        {
            var shared = new ItemSearchRequest { ResponseGroup = new[] { "Small", "Images" }, SearchIndex = "Music" };
            return new ItemSearch { AssociateTag = "associatetag", AWSAccessKeyId = Amazon.AccessKeyId, Shared = shared, Request = requests };
        }

        [Fact]
        public void ItemSearchReturnsTheCatalogueImageSetForAMatchingAlbumAndNoItemsForAnUnknownOne()
        {
            Album album = Catalogue.Search("Miles Davis Kind of Blue")[0];

            ItemSearchResponse response = Client(Amazon.SecretKey).ItemSearch(Search(Request("Miles Davis", "Kind of Blue"), Request("Nobody Known", "No Such Album")));

            Assert.Equal(2, response.Items.Length);
            ImageSet set = Assert.Single(response.Items[0].Item).ImageSets[0].ImageSet[0];
            Assert.Equal(StubWeb.Server.BaseUrl + "covers/" + album.Id + "/500x500.jpg", set.LargeImage.URL);
            Assert.Equal(500m, set.LargeImage.Width.Value);
            Assert.Equal(160m, set.MediumImage.Height.Value);
            Assert.Equal(75m, set.TinyImage.Width.Value);
            Assert.Null(set.SmallImage);
            Assert.Null(response.Items[1].Item);
        }

        [Fact]
        public void SignatureIsTheHmacSha256OfOperationAndTimestamp()
        {
            var filter = (AmazonHmacFilter)new AmazonHmacAssertion("id", "1234567890").CreateClientOutputFilter(null);

            // printf '%s' 'ItemSearch2009-01-01T12:00:00Z' | openssl dgst -sha256 -hmac 1234567890 -binary | base64
            Assert.Equal("r3hdCY9CVHOP4CQhQln03peyc6Lslz+9zvNPexgejHw=", filter.Sign("ItemSearch", "2009-01-01T12:00:00Z"));
        }

        [Fact]
        public void AWrongSecretKeyComesBackAsAnException()
        {
            Exception ex = Assert.ThrowsAny<Exception>(() => Client(Amazon.SecretKey + "x").ItemSearch(Search(Request("Miles Davis", "Kind of Blue"))));

            Assert.Contains("signature", ex.Message);
        }
    }
}
