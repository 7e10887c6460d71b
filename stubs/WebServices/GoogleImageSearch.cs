// Stand-in for Google's image search page (www.google.com/search?q=...&start=...&tbm=isch): the covers of the catalogue's
// albums that match the query, as the ["https:url",width,height] entries of the page's AF_initDataCallback data.
using System.Linq;
using System.Net;
using System.Text;

namespace WebServices
{
    static class GoogleImageSearch
    {
        [Route("www.google.com")]
        static void Search(HttpListenerContext context, string path)
        {
            var data = new StringBuilder();
            var covers = Catalogue.Search(context.Request.QueryString["q"]).SelectMany(album => album.Sizes.Select(size => new { album, size }));
            // start: the number of results that the earlier pages held.
            foreach (var cover in covers.Skip(int.Parse(context.Request.QueryString["start"] ?? "0")))
            {
                // The page lists https addresses only; "https://covers/..." is what the routing maps to this stand-in.
                data.Append("[\"https:/" + new System.Uri(Server.CoverUrl(context.Request, cover.album, cover.size)).AbsolutePath + "\"," + cover.size.Width + "," + cover.size.Height + "],");
            }
            Server.Write(context, 200, "text/html", "<html><body><script>AF_initDataCallback({key: 'ds:1', hash: '2', data: [null," + data + "null]});</script></body></html>");
        }
    }
}
