// Stand-in for the AlbumArtExchange feed (www.albumart.org/webservices/ffxml.php?fullstring=...): one <image> per
// cover of each catalogue album matching the query, with its artist, direct link, size and type.
using System.Net;
using System.Security;
using System.Text;

namespace WebServices
{
    static class AlbumArtExchange
    {
        [Route("www.albumart.org")]
        static void Feed(HttpListenerContext context, string path)
        {
            var xml = new StringBuilder("<results>");
            foreach (Album album in Catalogue.Search(context.Request.QueryString["fullstring"]))
            {
                foreach (var size in album.Sizes)
                {
                    string url = SecurityElement.Escape(Server.CoverUrl(context.Request, album, size));
                    xml.Append("<image><imagedesc>" + url + "</imagedesc><artist>" + SecurityElement.Escape(album.Artist) + "</artist>"
                        + "<album>" + SecurityElement.Escape(album.Title) + "</album><imagedirectlink>" + url + "</imagedirectlink>"
                        + "<filedetails><imagewidth>" + size.Width + "</imagewidth><imageheight>" + size.Height + "</imageheight></filedetails>"
                        + "<imagetype>jpg</imagetype></image>");
                }
            }
            Server.Write(context, 200, "text/xml", xml + "</results>");
        }
    }
}
