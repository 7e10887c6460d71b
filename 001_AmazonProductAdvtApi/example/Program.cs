// Example: searches the Music index for an artist's album through AWSECommerceService, signed with
// AmazonHmacAssertion, on the web-service stand-in, and prints each item's image URLs.
// Usage: mono ItemSearchExample.exe "<artist>" "<album>" [stand-in URL, default http://127.0.0.1:8080/]
// The key pair comes from WEBSERVICES_AWS_ACCESS_KEY_ID and WEBSERVICES_AWS_SECRET_KEY, as for the stand-in.
using System;
using AmazonProductAdvtApi;

namespace ItemSearchExample
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ItemSearchExample <artist> <album> [stand-in URL]");
                return 2;
            }
            string accessKeyId = Environment.GetEnvironmentVariable("WEBSERVICES_AWS_ACCESS_KEY_ID") ?? "YOUR_AWS_ACCESS_KEY_ID";
            string secretKey = Environment.GetEnvironmentVariable("WEBSERVICES_AWS_SECRET_KEY") ?? "YOUR_AWS_SECRET_KEY";

            var client = new AWSECommerceService();
            client.Destination = new Uri(new Uri(args.Length > 2 ? args[2] : "http://127.0.0.1:8080/"), "webservices.amazon.com/onca/soap?Service=AWSECommerceService");
            client.SetPolicy(new AmazonHmacAssertion(accessKeyId, secretKey).Policy());

            var request = new ItemSearchRequest { SearchIndex = "Music", Artist = args[0], Keywords = args[1], ResponseGroup = new[] { "Small", "Images" } };
            var search = new ItemSearch { AWSAccessKeyId = accessKeyId, AssociateTag = "associatetag", Request = new[] { request } };
            ItemSearchResponse response = client.ItemSearch(search);

            foreach (Item item in response.Items[0].Item ?? new Item[0])
            {
                Console.WriteLine(item.DetailPageURL);
                foreach (ItemImageSets sets in item.ImageSets ?? new ItemImageSets[0])
                {
                    foreach (ImageSet set in sets.ImageSet)
                    {
                        Print("Large", set.LargeImage);
                        Print("Medium", set.MediumImage);
                        Print("Tiny", set.TinyImage);
                        Print("Small", set.SmallImage);
                        Print("Thumbnail", set.ThumbnailImage);
                        Print("Swatch", set.SwatchImage);
                    }
                }
            }
            return 0;
        }

        static void Print(string name, Image image)
        {
            if (image != null)
            {
                Console.WriteLine("  {0,-9} {1}x{2} {3}", name, image.Width.Value, image.Height.Value, image.URL);
            }
        }
    }
}
