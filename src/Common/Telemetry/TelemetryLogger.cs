/*
 * Gives each telemetry event a fixed name and an optional payload and writes it as an INFO line in
 * the shared diagnostics log. The launch event carries the invocation mode, and the exception
 * events carry only the exception's full type name.
 */
using System;
using Microsoft.Windows.ICD.Core.Common;

namespace Microsoft.Windows.ICD.Common.Telemetry
{
    /// <summary>
    /// Records telemetry events, each as one line in the diagnostics log.
    /// </summary>
    public class TelemetryLogger
    {
        public static TelemetryLogger Instance { get; } = new TelemetryLogger();

        public void LogWCDLaunchBegin(AppTelemetryData data) => Log("WCDLaunchBegin", data.InvocationMode);

        public void LogWCDLaunchSucceeded() => Log("WCDLaunchSucceeded");

        public void LogWCDClosed() => Log("WCDClosed");

        public void LogWCDMultipleUIInstance() => Log("WCDMultipleUIInstance");

        public void LogWCDUnhandledException(Exception exception) => Log("WCDUnhandledException", exception.GetType().FullName);

        public void LogException(Exception exception) => Log("Exception", exception.GetType().FullName);

        /// <summary>
        /// With no payload, string.Format renders the null argument as empty, so the line ends
        /// after the event name and a space.
        /// </summary>
        private static void Log(string eventName, object data = null)
        {
            ICDDiagnostics.Instance.LogInfo("Telemetry event {0} {1}", eventName, data);
        }
    }
}
