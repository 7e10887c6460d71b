// Test helper: starts the web-service stand-ins (stubs/WebServices) in-process once, and sends the product's
// requests for a real host (https://host/path) to them (http://127.0.0.1:PORT/host/path) without changing its URLs.
using System;
using System.Net;
using WebServices;

namespace DralaRo.Tests
{
    public static class StubWeb
    {
        static readonly Lazy<Server> server = new Lazy<Server>(() => new Server());

        public static Server Server { get { return server.Value; } }

        public static void Route(params string[] hosts)
        {
            foreach (string host in hosts)
            {
                WebRequest.RegisterPrefix("http://" + host + "/", Creator.Instance);
                WebRequest.RegisterPrefix("https://" + host + "/", Creator.Instance);
            }
        }

        /// <summary>The request for https://host/path sent to baseUrl + host/path.</summary>
        public static WebRequest Redirect(string baseUrl, Uri uri)
        {
            return WebRequest.CreateDefault(new Uri(baseUrl + uri.Host + uri.PathAndQuery));
        }

        sealed class Creator : IWebRequestCreate
        {
            public static readonly Creator Instance = new Creator();

            public WebRequest Create(Uri uri)
            {
                return Redirect(Server.BaseUrl, uri);
            }
        }
    }
}
