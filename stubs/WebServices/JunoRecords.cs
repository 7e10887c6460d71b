// Stand-in for Juno Records: the search page (www.junorecords.com/junor/dispatcher?act=search&str=...) lists one
// <article data-url="/products/..."> per catalogue album matching the query; the product page shows the album's small
// cover on the image host (aud.jrecbb.com/img/sm/...), which serves the smallest (sm) and the largest (xl) cover.
using System.Linq;
using System.Net;
using System.Text;

namespace WebServices
{
    static class JunoRecords
    {
        [Route("www.junorecords.com")]
        static void Page(HttpListenerContext context, string path)
        {
            var html = new StringBuilder("<html><body>");
            if (path.StartsWith("/products/"))
            {
                // /products/{slug}/{id}-01/
                Album album = Catalogue.Get(int.Parse(path.TrimEnd('/').Split('/').Last().Split('-')[0]));
                if (album == null)
                {
                    Server.Write(context, 404, "text/html", "<html><body>Not found</body></html>");
                    return;
                }
                html.Append("<div class=\"product-image\"><img src=\"https://aud.jrecbb.com/img/sm/" + album.Id + ".jpg\" alt=\"" + WebUtility.HtmlEncode(album.Artist + " - " + album.Title) + "\"></div>");
            }
            else
            {
                foreach (Album album in Catalogue.Search(context.Request.QueryString["str"]))
                {
                    string slug = string.Join("-", Album.Words(album.Artist + " " + album.Title));
                    html.Append("<article class=\"product\" data-url=\"/products/" + WebUtility.HtmlEncode(slug) + "/" + album.Id + "-01/\">" + WebUtility.HtmlEncode(album.Title) + "</article>\n");
                }
            }
            Server.Write(context, 200, "text/html", html + "</body></html>");
        }

        /// <summary>/img/sm/{id}.jpg and /img/xl/{id}.jpg: the album's smallest and largest cover.</summary>
        [Route("aud.jrecbb.com")]
        static void Image(HttpListenerContext context, string path)
        {
            string[] parts = path.Trim('/').Split('/');
            Album album = Catalogue.Get(int.Parse(System.IO.Path.GetFileNameWithoutExtension(parts[2])));
            if (album == null)
            {
                Server.Write(context, 404, "text/plain", "no such album");
                return;
            }
            var size = parts[1] == "xl" ? album.Sizes.First() : album.Sizes.Last();
            Server.Routes["covers"](context, "/" + album.Id + "/" + size.Width + "x" + size.Height + ".jpg");
        }
    }
}
