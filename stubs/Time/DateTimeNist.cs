// Stand-in for the DateTimeNist helper: a daytime-protocol client (RFC 867, NIST format) that asks the server
// named by NIST_HOST / NIST_PORT (default 127.0.0.1 port 13) for the time; on any failure it returns 1999-01-01.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

public static class DateTimeNist
{
    const int TimeoutMs = 2000;
    static readonly DateTime Failed = new DateTime(1999, 1, 1);

    public static DateTime Now
    {
        get
        {
            try
            {
                string host = Environment.GetEnvironmentVariable("NIST_HOST");
                string port = Environment.GetEnvironmentVariable("NIST_PORT");
                return Ask(string.IsNullOrEmpty(host) ? "127.0.0.1" : host, string.IsNullOrEmpty(port) ? 13 : int.Parse(port));
            }
            catch (Exception)
            {
                return Failed;
            }
        }
    }

    // The server sends one line and closes, e.g. "57912 17-06-07 06:41:37 50 0 0 630.8 UTC(NIST) *".
    static DateTime Ask(string host, int port)
    {
        using (var client = new TcpClient())
        {
            if (!client.ConnectAsync(host, port).Wait(TimeoutMs))
            {
                return Failed;
            }
            client.ReceiveTimeout = TimeoutMs;
            var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                {
                    return Parse(line);
                }
            }
            return Failed;
        }
    }

    static DateTime Parse(string line)
    {
        string[] fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        DateTime utc;
        if (fields.Length < 3 || !line.Contains("UTC(NIST)")
            || !DateTime.TryParseExact(fields[1] + " " + fields[2], "yy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out utc))
        {
            return Failed;
        }
        return utc.ToLocalTime();
    }
}
