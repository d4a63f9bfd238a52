namespace Microsoft.Windows.ICD.WebApi
{
    /// <summary>
    /// Settings and state of the local web server.
    /// </summary>
    public class ICDConfig
    {
        public static ICDConfig Instance { get; } = new ICDConfig();

        public bool WebServerStarted { get; set; }

        public int WebServerPort { get; set; } = 52017;
    }
}
