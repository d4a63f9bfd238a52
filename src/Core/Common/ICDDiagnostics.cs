/*
 * Appends timestamped, leveled lines to one log file per process under ICD/Logs in local
 * application data, and prunes old .log files there. The single instance is built on first use,
 * and its constructor creates the folder and fixes the file name for every later write.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Microsoft.Windows.ICD.Core.Common
{
    /// <summary>
    /// Writes the diagnostics log, one file a run under the user's local application data.
    /// </summary>
    public class ICDDiagnostics
    {
        private readonly object sync = new object();
        private readonly string logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ICD", "Logs");
        private readonly string logFile;

        private ICDDiagnostics()
        {
            Directory.CreateDirectory(logFolder);
            // The start time to the second plus the process id keeps apart two runs that start in
            // the same second.
            logFile = Path.Combine(logFolder, string.Format(CultureInfo.InvariantCulture, "ICD_{0:yyyyMMdd_HHmmss}_{1}.log", DateTime.Now, Process.GetCurrentProcess().Id));
        }

        public static ICDDiagnostics Instance { get; } = new ICDDiagnostics();

        public void LogInfo(string format, params object[] args)
        {
            Write("INFO", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public void LogError(string message)
        {
            Write("ERROR", message);
        }

        /// <summary>
        /// Deletes the log files last written more than 7 days ago.
        /// </summary>
        public void CleanLogs()
        {
            foreach (var file in Directory.GetFiles(logFolder, "*.log"))
            {
                // The cutoff is seven days before now: a file written eight days ago is deleted
                // and one written today is kept; any .log file here counts, not only ICD_ files.
                if (File.GetLastWriteTime(file) < DateTime.Now.AddDays(-7))
                {
                    File.Delete(file);
                }
            }
        }

        private void Write(string level, string text)
        {
            // The lock serializes appends from several threads to the one file.
            lock (sync)
            {
                File.AppendAllText(logFile, string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}{3}", DateTime.Now, level, text, Environment.NewLine));
            }
        }
    }
}
