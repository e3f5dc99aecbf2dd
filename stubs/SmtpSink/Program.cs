// Stand-in for a mail server in tests and tries: an SMTP listener on 127.0.0.1 that accepts
// every message and writes it, as received, to <folder>/<n>.eml. Nothing is relayed.
// Usage: mono SmtpSink.exe <port> <folder>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class SmtpSink
{
    static int count;

    static void Main(string[] args)
    {
        string folder = args[1];
        Directory.CreateDirectory(folder);
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client, folder)).Start();
        }
    }

    static void Serve(TcpClient client, string folder)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\r\n" };
            writer.WriteLine("220 localhost SMTP sink");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Any other command, RCPT and unknown ones included, is answered 250 with no check
                // of its address or order, where a real server refuses bad commands.
                string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                if (verb == "EHLO" || verb == "HELO") writer.WriteLine("250 localhost");
                else if (verb == "DATA")
                {
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    StringBuilder data = new StringBuilder();
                    while ((line = reader.ReadLine()) != null && line != ".")
                        data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                    int n = Interlocked.Increment(ref count);
                    File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + n + ".eml"), data.ToString());
                    writer.WriteLine("250 OK");
                }
                else if (verb == "QUIT") { writer.WriteLine("221 Bye"); break; }
                else writer.WriteLine("250 OK");
            }
        }
    }
}
