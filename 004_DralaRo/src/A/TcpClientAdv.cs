/*
 * Keeps one TCP connection and wraps its network stream in an ASCII reader and writer for
 * line-based exchanges. Connect must run first, because SendLine, Write, ReadResponse and Close
 * all use the reader and writer it creates.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace A
{
	internal class TcpClientAdv
	{
		internal TcpClientAdv()
		{
			this.client = new TcpClient();
		}

		public bool Connected
		{
			get { return this.connected; }
		}

		/// <summary>
		/// Uses port 25, the well-known SMTP port.
		/// </summary>
		internal void Connect(string host)
		{
			this.Connect(host, 25);
		}

		internal void Connect(string host, int port)
		{
			if (host == null || host.Trim().Length == 0 || port <= 0)
			{
				throw new ArgumentException(FC.A(28198));
			}
			this.client.Connect(host, port);
			this.reader = new StreamReader(this.client.GetStream(), Encoding.ASCII);
			this.writer = new StreamWriter(this.client.GetStream(), Encoding.ASCII);
			this.connected = true;
		}

		internal void Close()
		{
			this.reader.Close();
			this.writer.Flush();
			this.writer.Close();
			this.reader = null;
			this.writer = null;
			this.client.Close();
			this.connected = false;
		}

		internal void SendLine(string line)
		{
			this.writer.WriteLine(line);
			this.writer.Flush();
		}

		/// <summary>
		/// Write does not flush, so the text is sent with the next SendLine or Close.
		/// </summary>
		internal void Write(char[] buffer, int index, int count)
		{
			this.writer.Write(buffer, index, count);
		}

		/// <summary>
		/// Reads lines until one whose fourth character equals FC.A(124), appending the later lines
		/// to message. It then parses the first three characters as the code, so a first line
		/// starting 250 gives 250, and end of stream before any line gives -1.
		/// </summary>
		internal void ReadResponse(out string message, out int responseCode)
		{
			string line = this.reader.ReadLine();
			message = line;
			int code = -1;
			while (line != null && !line.Substring(3, 1).Equals(FC.A(124)))
			{
				line = this.reader.ReadLine();
				if (line != null)
				{
					message = message + line + FC.A(7877);
				}
			}
			if (message != null)
			{
				code = int.Parse(message.Substring(0, 3));
			}
			responseCode = code;
		}

		private TcpClient client;

		private StreamReader reader;

		private StreamWriter writer;

		private bool connected;
	}
}
