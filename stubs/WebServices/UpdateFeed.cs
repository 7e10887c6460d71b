// Stand-in for the program's update server (updates.example): its feed, .../update.xml, names the newest release it
// holds and where to download that release's setup file, which it also serves.
using System;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace WebServices
{
    public static class UpdateFeed
    {
        /// <summary>The newest release this server holds.</summary>
        public static Version Latest = new Version(2, 0, 0, 0);

        static string SetupName
        {
            get { return "DralaRoSetup-" + Latest + ".exe"; }
        }

        [Route("updates.example")]
        static void Serve(HttpListenerContext context, string path)
        {
            string folder = path.Substring(0, path.LastIndexOf('/') + 1);
            if (path.EndsWith("/update.xml"))
            {
                var feed = new XElement("update",
                    new XElement("version", Latest.ToString()),
                    new XElement("url", "https://updates.example" + folder + SetupName));
                Server.Write(context, 200, "text/xml", feed.ToString());
            }
            else if (path == folder + SetupName)
            {
                Server.Write(context, 200, "application/octet-stream", Encoding.ASCII.GetBytes("setup of release " + Latest));
            }
            else
            {
                Server.Write(context, 404, "text/plain", "no such file");
            }
        }
    }
}
