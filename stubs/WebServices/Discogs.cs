// Stand-in for the Discogs API as its search service reads it (XML): database/search?release_title=...&artist=... lists
// the masters of the catalogue albums matching the title and the artist; masters/{id} gives the album's artist and its largest cover.
using System.Linq;
using System.Net;
using System.Security;
using System.Text;

namespace WebServices
{
    static class Discogs
    {
        [Route("api.discogs.com")]
        static void Api(HttpListenerContext context, string path)
        {
            var xml = new StringBuilder("<resp>");
            if (path.StartsWith("/masters/"))
            {
                Album album = Catalogue.Get(int.Parse(path.Substring("/masters/".Length)));
                if (album == null)
                {
                    Server.Write(context, 404, "text/xml", "<resp><error>The requested resource was not found.</error></resp>");
                    return;
                }
                var size = album.Sizes.First();
                xml.Append("<id>" + album.Id + "</id><title>" + SecurityElement.Escape(album.Title) + "</title>");
                xml.Append("<artist><artists><name>" + SecurityElement.Escape(album.Artist) + "</name></artists></artist>");
                xml.Append("<images><image><type>primary</type><uri href=\"" + SecurityElement.Escape(Server.CoverUrl(context.Request, album, size)) + "\" width=\"" + size.Width + "\" height=\"" + size.Height + "\"/></image></images>");
            }
            else
            {
                xml.Append("<results>");
                foreach (Album album in Catalogue.Search(context.Request.QueryString["release_title"] + " " + context.Request.QueryString["artist"]))
                {
                    xml.Append("<result><type>master</type><title>" + SecurityElement.Escape(album.Artist + " - " + album.Title) + "</title><master_url>https://api.discogs.com/masters/" + album.Id + "</master_url></result>");
                }
                xml.Append("</results>");
            }
            Server.Write(context, 200, "text/xml", xml + "</resp>");
        }
    }
}
