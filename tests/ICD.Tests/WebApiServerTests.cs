/*
 * Checks both outcomes of starting the shared web server: a failed start leaves WebServerStarted
 * false, and a later start on the freed port sets it true.
 */
using System.Net;
using System.Net.Sockets;
using Microsoft.Windows.ICD.WebApi;
using Microsoft.Windows.ICD.WebApi.Server;
using Xunit;

namespace Microsoft.Windows.ICD.Tests
{
    /// <summary>
    /// Starts the local web server on a taken port, then on a free one.
    /// </summary>
    public class WebApiServerTests
    {
        [Fact]
        public void ReportsATakenPortAndStartsOnAFreeOne()
        {
            // Port 0 lets the system pick a free loopback port, which the TcpListener keeps busy
            // until Stop.
            var holder = new TcpListener(IPAddress.Loopback, 0);
            holder.Start();
            var port = ((IPEndPoint)holder.LocalEndpoint).Port;
            ICDConfig.Instance.WebServerPort = port;

            WebApiServer.StartServer();
            Assert.False(ICDConfig.Instance.WebServerStarted);

            holder.Stop();
            WebApiServer.StartServer();
            Assert.True(ICDConfig.Instance.WebServerStarted);
            new TcpClient().Connect(IPAddress.Loopback, port);
        }
    }
}
