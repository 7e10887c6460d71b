// Stand-in for the Amazon Product Advertising API (SOAP, 2011-08-01) at webservices.amazon.com/onca/soap and the other
// store locales' hosts: answers ItemSearch from the catalogue after checking the request's signature against its key
// pair, which it takes from the environment variables WEBSERVICES_AWS_ACCESS_KEY_ID and WEBSERVICES_AWS_SECRET_KEY
// (see README).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace WebServices
{
    public static class Amazon
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Aws = "http://security.amazonaws.com/doc/2007-01-01/";
        const string Service = "http://webservices.amazon.com/AWSECommerceService/2011-08-01";

        public static string AccessKeyId
        {
            get { return Environment.GetEnvironmentVariable("WEBSERVICES_AWS_ACCESS_KEY_ID") ?? "YOUR_AWS_ACCESS_KEY_ID"; }
        }

        public static string SecretKey
        {
            get { return Environment.GetEnvironmentVariable("WEBSERVICES_AWS_SECRET_KEY") ?? "YOUR_AWS_SECRET_KEY"; }
        }

        /// <summary>The image-set slots from the largest to the smallest: the catalogue's sizes fill them in this order.</summary>
        static readonly string[] Slots = { "LargeImage", "MediumImage", "TinyImage", "SmallImage", "ThumbnailImage", "SwatchImage" };

        /// <summary>The slots in the order the service's schema writes them.</summary>
        static readonly string[] SchemaOrder = { "SwatchImage", "SmallImage", "ThumbnailImage", "TinyImage", "MediumImage", "LargeImage" };

        /// <summary>Each store locale's host (AmazonLocale in the program) answers from the one catalogue.</summary>
        [Route("webservices.amazon.com"), Route("webservices.amazon.co.uk"), Route("webservices.amazon.de"), Route("webservices.amazon.fr")]
        [Route("webservices.amazon.co.jp"), Route("webservices.amazon.ca"), Route("webservices.amazon.cn"), Route("webservices.amazon.it")]
        static void ProductAdvertising(HttpListenerContext context, string path)
        {
            XDocument request = XDocument.Load(context.Request.InputStream);
            XElement header = request.Root.Element(XName.Get("Header", Soap));
            XElement operation = request.Root.Element(XName.Get("Body", Soap)).Elements().First();
            string accessKeyId = header == null ? null : (string)header.Element(XName.Get("AWSAccessKeyId", Aws));
            string timestamp = header == null ? null : (string)header.Element(XName.Get("Timestamp", Aws));
            string signature = header == null ? null : (string)header.Element(XName.Get("Signature", Aws));
            if (accessKeyId != AccessKeyId)
            {
                Fault(context, "aws:Client.InvalidClientTokenId", "No such access key id: this stand-in knows only the pair of its environment.");
            }
            else if (signature != Sign(operation.Name.LocalName + timestamp))
            {
                Fault(context, "aws:Client.SignatureDoesNotMatch", "The request's signature is not the HMAC-SHA256 of its operation and timestamp under this key pair's secret.");
            }
            else if (operation.Name != XName.Get("ItemSearch", Service))
            {
                Fault(context, "soap:Client", "This stand-in answers ItemSearch only, not " + operation.Name.LocalName + ".");
            }
            else
            {
                Write(context, 200, ItemSearch(context.Request, operation));
            }
        }

        static string Sign(string text)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(SecretKey)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>One Items per Request (its fields over the Shared ones): the catalogue's albums that hold every word
        /// of its Artist, Title and Keywords, when its SearchIndex is one that holds music.</summary>
        static XElement ItemSearch(HttpListenerRequest http, XElement operation)
        {
            XNamespace ns = Service;
            XElement shared = operation.Element(ns + "Shared");
            var response = new XElement(ns + "ItemSearchResponse");
            foreach (XElement request in operation.Elements(ns + "Request"))
            {
                Func<string, string> field = name => (string)request.Element(ns + name) ?? (shared == null ? null : (string)shared.Element(ns + name));
                string index = field("SearchIndex");
                var albums = index == "Music" || index == "MP3Downloads"
                    ? Catalogue.Search(field("Artist") + " " + field("Title") + " " + field("Keywords"))
                    : new List<Album>();
                var items = new XElement(ns + "Items",
                    new XElement(ns + "Request", new XElement(ns + "IsValid", "True")),
                    new XElement(ns + "TotalResults", albums.Count));
                foreach (Album album in albums)
                {
                    var images = new Dictionary<string, Size>();
                    for (int i = 0; i < album.Sizes.Count && i < Slots.Length; i++)
                    {
                        images[Slots[i]] = album.Sizes[i];
                    }
                    var imageSet = new XElement(ns + "ImageSet", new XAttribute("Category", "primary"));
                    foreach (string slot in SchemaOrder)
                    {
                        Size size;
                        if (images.TryGetValue(slot, out size))
                        {
                            imageSet.Add(new XElement(ns + slot,
                                new XElement(ns + "URL", Server.CoverUrl(http, album, size)),
                                new XElement(ns + "Height", new XAttribute("Units", "pixels"), size.Height),
                                new XElement(ns + "Width", new XAttribute("Units", "pixels"), size.Width)));
                        }
                    }
                    string asin = "B" + album.Id.ToString("D9");
                    items.Add(new XElement(ns + "Item",
                        new XElement(ns + "ASIN", asin),
                        new XElement(ns + "DetailPageURL", "http://" + http.Url.Authority + "/www.amazon.com/dp/" + asin),
                        new XElement(ns + "ImageSets", imageSet)));
                }
                response.Add(items);
            }
            return response;
        }

        static void Fault(HttpListenerContext context, string code, string message)
        {
            Write(context, 500, new XElement(XName.Get("Fault", Soap), new XElement("faultcode", code), new XElement("faultstring", message)));
        }

        static void Write(HttpListenerContext context, int status, XElement body)
        {
            var envelope = new XElement(XName.Get("Envelope", Soap),
                new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XAttribute(XNamespace.Xmlns + "aws", Aws),
                new XElement(XName.Get("Body", Soap), body));
            Server.Write(context, status, "text/xml", envelope.ToString(SaveOptions.DisableFormatting));
        }
    }
}
