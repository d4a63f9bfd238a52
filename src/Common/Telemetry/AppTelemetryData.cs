namespace Microsoft.Windows.ICD.Common.Telemetry
{
    /// <summary>
    /// Data sent with the launch event.
    /// </summary>
    public class AppTelemetryData
    {
        public AppTelemetryData(InvocationMode invocationMode)
        {
            InvocationMode = invocationMode;
        }

        public InvocationMode InvocationMode { get; }
    }
}
