using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using Microsoft.Windows.ICD.Common;
using Microsoft.Windows.ICD.Core.Common;

namespace Microsoft.Windows.ICD.WebApi.Server
{
    /// <summary>
    /// The local web server. When its port is taken, the error is logged and WebServerStarted stays false.
    /// </summary>
    public static class WebApiServer
    {
        private static HttpListener listener;

        public static void StartServer()
        {
            var config = ICDConfig.Instance;
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://localhost:{0}/", config.WebServerPort));
            try
            {
                listener.Start();
                config.WebServerStarted = true;
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is SocketException)
            {
                ICDDiagnostics.Instance.LogError(ex.MessageTrace());
            }
        }
    }
}
