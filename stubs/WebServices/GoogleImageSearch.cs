// Stand-in for Google's image search page (www.google.com/search?q=...&tbm=isch): the covers of the catalogue's
// albums that match the query, as the ["https:url",width,height] entries of the page's AF_initDataCallback data.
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
            foreach (Album album in Catalogue.Search(context.Request.QueryString["q"]))
            {
                foreach (var size in album.Sizes)
                {
                    // The page lists https addresses only; "https://covers/..." is what the routing maps to this stand-in.
                    data.Append("[\"https:/" + new System.Uri(Server.CoverUrl(context.Request, album, size)).AbsolutePath + "\"," + size.Width + "," + size.Height + "],");
                }
            }
            Server.Write(context, 200, "text/html", "<html><body><script>AF_initDataCallback({key: 'ds:1', hash: '2', data: [null," + data + "null]});</script></body></html>");
        }
    }
}
