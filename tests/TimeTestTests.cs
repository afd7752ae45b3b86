// The game's check of network time (TimeTest) as the start loads it: the time that a daytime server on this machine
// gives, or "Error!!" when nothing answers.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class TimeTestTests : GameTest
{
    [Fact]
    public void TheTextShowsTheDaytimeServersTimeOrErrorWhenNoneAnswers()
    {
        // Port 0 lets the system pick a free port, which reaches the scene through NIST_PORT.
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Environment.SetEnvironmentVariable("NIST_PORT", ((IPEndPoint)server.LocalEndpoint).Port.ToString());
        // Only one connection is accepted, so the second load finds nothing listening.
        Task.Run(() =>
        {
            using (TcpClient client = server.AcceptTcpClient())
            {
                byte[] line = Encoding.ASCII.GetBytes("\n61384 26-12-10 18:54:22 00 0 0 0.0 UTC(NIST) *\n");
                client.GetStream().Write(line, 0, line.Length);
            }
        });
        try
        {
            Load("TimeTest");
            // The expected text is the reply's date and time fields read as UTC and shown in local
            // time.
            Assert.Equal(new DateTime(2026, 12, 10, 18, 54, 22, DateTimeKind.Utc).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss"), Find<TextMesh>("TimeText").text);
            // With the listener gone, the next load's connection fails and must show "Error!!".
            server.Stop();
            Load("TimeTest");
            Assert.Equal("Error!!", Find<TextMesh>("TimeText").text);
        }
        finally
        {
            server.Stop();
            // Cleared so later tests don't reach the closed port.
            Environment.SetEnvironmentVariable("NIST_PORT", null);
        }
    }
}
