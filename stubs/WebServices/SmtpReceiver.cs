// Stand-in for the mail server that takes the program's error reports: an SMTP receiver on 127.0.0.1 that keeps each
// message it is given (sender, recipients and the message text).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WebServices
{
    public sealed class SmtpReceiver : IDisposable
    {
        public sealed class Mail
        {
            public string From;
            public List<string> To = new List<string>();
            public string Data;
        }

        readonly TcpListener listener;

        public readonly List<Mail> Received = new List<Mail>();

        public int Port { get; private set; }

        public SmtpReceiver(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Listen) { IsBackground = true }.Start();
        }

        void Listen()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Talk(client));
            }
        }

        void Talk(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                var mail = new Mail();
                writer.WriteLine("220 localhost SMTP ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = (line.Length > 4 ? line.Substring(0, 4) : line).ToUpperInvariant();
                    switch (verb)
                    {
                        case "EHLO":
                        case "HELO":
                            writer.WriteLine("250 localhost");
                            break;
                        case "MAIL":
                            mail.From = Address(line);
                            writer.WriteLine("250 OK");
                            break;
                        case "RCPT":
                            mail.To.Add(Address(line));
                            writer.WriteLine("250 OK");
                            break;
                        case "DATA":
                            writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            var data = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".")
                                data.AppendLine(line.StartsWith("..") ? line.Substring(1) : line);
                            mail.Data = data.ToString();
                            lock (Received)
                                Received.Add(mail);
                            mail = new Mail();
                            writer.WriteLine("250 OK queued");
                            break;
                        case "RSET":
                            mail = new Mail();
                            writer.WriteLine("250 OK");
                            break;
                        case "NOOP":
                            writer.WriteLine("250 OK");
                            break;
                        case "QUIT":
                            writer.WriteLine("221 Bye");
                            return;
                        default:
                            writer.WriteLine("502 Command not implemented");
                            break;
                    }
                }
            }
        }

        /// <summary>The address between the angle brackets of MAIL FROM:&lt;a@b&gt; or RCPT TO:&lt;a@b&gt;.</summary>
        static string Address(string line)
        {
            int open = line.IndexOf('<'), close = line.IndexOf('>');
            return open >= 0 && close > open ? line.Substring(open + 1, close - open - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
