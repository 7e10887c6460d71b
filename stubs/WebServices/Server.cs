// Stand-in for the web services DralaRo talks to (see README): one HttpListener on 127.0.0.1 that routes a request
// by the first segment of its path, which is the real host name the code asked for
// (http://127.0.0.1:PORT/api.discogs.com/database/search?...), and answers from the catalogue.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WebServices
{
    public delegate void Handler(HttpListenerContext context, string path);

    /// <summary>Marks a static <see cref="Handler"/> method as the stand-in for the host it names.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class RouteAttribute : Attribute
    {
        public readonly string Host;

        public RouteAttribute(string host)
        {
            Host = host;
        }
    }

    public sealed class Server : IDisposable
    {
        /// <summary>First path segment (the real host name) → the stand-in that answers for it: every [Route] method.</summary>
        public static readonly Dictionary<string, Handler> Routes = typeof(Server).Assembly.GetTypes()
            .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .SelectMany(m => m.GetCustomAttributes(typeof(RouteAttribute), false).Cast<RouteAttribute>()
                .Select(r => new { r.Host, Handler = (Handler)Delegate.CreateDelegate(typeof(Handler), m) }))
            .ToDictionary(r => r.Host, r => r.Handler, StringComparer.OrdinalIgnoreCase);

        readonly HttpListener listener = new HttpListener();

        public int Port { get; private set; }

        /// <summary>http://127.0.0.1:PORT/</summary>
        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }

        public Server(int port = 0)
        {
            Port = port != 0 ? port : FreePort();
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>A port of 127.0.0.1 that no one listens on now.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>The URL on this stand-in of a cover of the catalogue's album.</summary>
        public static string CoverUrl(HttpListenerRequest request, Album album, Size size)
        {
            return "http://" + request.Url.Authority + "/covers/" + album.Id + "/" + size.Width + "x" + size.Height + ".jpg";
        }

        void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        static void Answer(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimStart('/');
                int slash = path.IndexOf('/');
                string host = slash < 0 ? path : path.Substring(0, slash);
                Handler handler;
                if (Routes.TryGetValue(host, out handler))
                {
                    handler(context, slash < 0 ? "" : path.Substring(slash));
                }
                else
                {
                    Write(context, 404, "text/plain", "no stand-in for " + host);
                }
            }
            catch (Exception ex)
            {
                try { Write(context, 500, "text/plain", ex.ToString()); } catch (Exception) { }
            }
        }

        public static void Write(HttpListenerContext context, int status, string contentType, string body)
        {
            Write(context, status, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(body));
        }

        public static void Write(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
        }

        /// <summary>/covers/{album id}/{width}x{height}.jpg: a blank placeholder of that size.</summary>
        [Route("covers")]
        static void ServeCover(HttpListenerContext context, string path)
        {
            string[] parts = path.Trim('/').Split('/');
            string[] wh = Path.GetFileNameWithoutExtension(parts[1]).Split('x');
            if (Catalogue.Get(int.Parse(parts[0])) == null)
            {
                Write(context, 404, "text/plain", "no such album");
                return;
            }
            using (var bitmap = new Bitmap(int.Parse(wh[0]), int.Parse(wh[1])))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.Gray);
                bitmap.Save(stream, ImageFormat.Jpeg);
                Write(context, 200, "image/jpeg", stream.ToArray());
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        static void Main(string[] args)
        {
            using (var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 8080))
            {
                Console.WriteLine("Web service stand-ins on " + server.BaseUrl + " (Enter stops)");
                Console.ReadLine();
            }
        }
    }
}
