/*
 * Starts the built assembly as a separate Mono process with redirected output and checks exit
 * codes, printed text and the log folder. Each test object gets its own temporary folder, set as
 * XDG_DATA_HOME, which Mono uses for local application data, so the program's logs land under
 * dataFolder/ICD/Logs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Microsoft.Windows.ICD.Tests
{
    /// <summary>
    /// Runs the built ICD.exe under Mono in console mode.
    /// </summary>
    public class ConsoleModeTests
    {
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private Process Run(string arguments)
        {
            var startInfo = new ProcessStartInfo("mono", "\"" + typeof(Common.InvocationMode).Assembly.Location + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            startInfo.EnvironmentVariables["XDG_DATA_HOME"] = dataFolder;
            var process = Process.Start(startInfo);
            // Waiting for exit before returning means ExitCode is set when callers read it.
            process.WaitForExit();
            return process;
        }

        [Fact]
        public void HelpPrintsUsageLogsTheRunAndCleansOldLogs()
        {
            var logFolder = Directory.CreateDirectory(Path.Combine(dataFolder, "ICD", "Logs")).FullName;
            var oldLog = Path.Combine(logFolder, "old.log");
            var recentLog = Path.Combine(logFolder, "recent.log");
            File.WriteAllText(oldLog, "");
            // Eight days old is past the seven-day cutoff, so the run should delete this file and
            // keep recent.log.
            File.SetLastWriteTime(oldLog, DateTime.Now.AddDays(-8));
            File.WriteAllText(recentLog, "");

            var process = Run("/?");

            Assert.Equal(0, process.ExitCode);
            Assert.Contains("Usage: ICD.exe", process.StandardOutput.ReadToEnd());
            Assert.False(File.Exists(oldLog));
            Assert.True(File.Exists(recentLog));
            // Neither seeded file matches ICD_*.log, so Single requires that the run wrote exactly
            // one log file of its own.
            var runLog = File.ReadAllText(Directory.GetFiles(logFolder, "ICD_*.log").Single());
            Assert.Contains("ICD Started", runLog);
            Assert.Contains("ICD.exe /?", runLog);
        }

        [Fact]
        public void UnknownCommandFailsNamingIt()
        {
            var process = Run("frobnicate");

            Assert.Equal(1, process.ExitCode);
            Assert.Contains("Unknown command: frobnicate", process.StandardError.ReadToEnd());
        }
    }
}
