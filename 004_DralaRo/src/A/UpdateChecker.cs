using System;
using System.IO;
using System.Net;
using System.Xml.Linq;

namespace A
{
    /// <summary>
    /// Reads the update feed, &lt;update&gt;&lt;version&gt;1.9.2.0&lt;/version&gt;&lt;url&gt;https://.../Setup.exe&lt;/url&gt;&lt;/update&gt;,
    /// and tells whether its version is newer than this program's, where to download it and
    /// where to save it.
    /// </summary>
    internal class UpdateChecker
    {
        public bool UpdateAvailable { get; private set; }

        public string UpdateURL { get; private set; }

        public string UpdateFilename { get; private set; }

        /// <summary>
        /// False when the feed could not be read. A check the user asked for (Help, Check for
        /// updates, passes false; the start-up check passes true) also tells when there is no
        /// update or the check failed.
        /// </summary>
        public bool GetUpdateInformation(string url, bool automaticCheck)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                request.Timeout = 25000;
                XElement feed;
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    feed = XElement.Load(stream);
                }
                Version latest = new Version((string)feed.Element("version"));
                UpdateURL = (string)feed.Element("url");
                UpdateFilename = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(UpdateURL).LocalPath));
                UpdateAvailable = latest > typeof(UpdateChecker).Assembly.GetName().Version;
                if (!UpdateAvailable && !automaticCheck)
                    Tell(DralaRo.Properties.Resources.updateNone, DralaRo.MessageBoxIconWPF.Information);
                return true;
            }
            catch (Exception ex)
            {
                H.LogError("While checking for updates: ", ex);
                if (!automaticCheck)
                    Tell(DralaRo.Properties.Resources.updateCheckFailed, DralaRo.MessageBoxIconWPF.Warning);
                return false;
            }
        }

        private static void Tell(string message, DralaRo.MessageBoxIconWPF icon)
        {
            DralaRo.MessageBoxWPF.Show(message, DralaRo.Properties.Resources.updateTitle, DralaRo.MessageBoxButtonsWPF.OK, icon);
        }
    }
}
