using System;
using System.Globalization;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Windows.ICD.Common;
using Microsoft.Windows.ICD.Common.Exceptions;
using Microsoft.Windows.ICD.Common.Telemetry;
using Microsoft.Windows.ICD.Core;
using Microsoft.Windows.ICD.Core.CLI;
using Microsoft.Windows.ICD.Core.Common;
using Microsoft.Windows.ICD.UI;
using Microsoft.Windows.ICD.UI.Common;
using Microsoft.Windows.ICD.WebApi;
using Microsoft.Windows.ICD.WebApi.Messaging;
using Microsoft.Windows.ICD.WebApi.Server;

namespace Microsoft.Windows.ICD
{
    /// <summary>
    /// Application entry point class for Instant customization
    /// </summary>
    class ICDMain
    {
        [STAThread]
        static int Main(string[] args)
        {
            var retVal = 0;

            ICDDiagnostics.Instance.LogInfo("ICD Started");
            ICDDiagnostics.Instance.CleanLogs();
            // Registered before either mode starts, so errors in both UI and console startup are
            // logged and shown.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;


            if (args.Length == 0)
            {
                // If no arguments are given, launch the WCD in UI mode
                TelemetryLogger.Instance.LogWCDLaunchBegin(new AppTelemetryData(Common.InvocationMode.UI));
                LaunchInUIMode();
            }
            else
            {
                // Otherwise, launch the WCD in CLI mode
                TelemetryLogger.Instance.LogWCDLaunchBegin(new AppTelemetryData(Common.InvocationMode.Console));
                retVal = LaunchInConsoleMode();
            }

            // Zero in UI mode; in console mode it is the exit code from the command runner.
            return retVal;
        }

        /// <summary>
        /// Launches the ICD in UI mode.
        /// </summary>
        private static void LaunchInUIMode()
        {
            WebBrowserHelper.EnableFeatureControls();

            // Hide the console window before showing the UI
            UITools.HideConsole();

            WorkspaceContext.Instance.ICDUIService = new ICDUIService();

            var app = new App();
            var ICD = new UI.ICD();
            ICD.Dispatcher.UnhandledException += ICD_UnhandledException;

            // SUSPC.exe should not be run as elevated.
            var processName = AppDomain.CurrentDomain.FriendlyName;
            // Checked before the mutex is taken, so an elevated run of this process name shows the
            // error and returns without claiming the single-instance slot.
            if (processName.Equals("SUSPC.exe") && IsAdmin())
            {
                WorkspaceContext.Instance.ICDUIService.ShowErrorMessage(Strings.errCannotRunElevated);
                return;
            }

            // Only allow one UI instance to run at a time
            // Reference: https://msdn.microsoft.com/en-us/library/1e38b3t2(v=vs.110).aspx
            // Mutex object name is suffixed using GUID to eliminate name conflict with other applications
            var mutex = new Mutex(true, @"Global\ICDUIMutex_{beb45475-a9ef-4e1d-8db6-6acc4988ebf1}", out var firstInstance);
            using (mutex)
            {
                // Only the process that created the named mutex starts the web server and runs the
                // UI; a second copy just reports the running instance and exits. The mutex is
                // disposed when the using block ends, after app.Run returns.
                if (firstInstance)
                {
                    TelemetryLogger.Instance.LogWCDLaunchSucceeded();
                    try
                    {
                        WebApiServer.StartServer();
                        // StartServer may return without throwing and still leave the server down,
                        // so the flag is checked and the failure is turned into an exception to
                        // reach the same error path.
                        if (!ICDConfig.Instance.WebServerStarted)
                        {
                            throw new Exception(Strings.errWebServerStartFailed);
                        }
                    }
                    catch (Exception ex)
                    {
                        TelemetryLogger.Instance.LogException(ex);
                        // The error is shown but startup continues: the UI still opens, only
                        // without the message service below.
                        WorkspaceContext.Instance.ICDUIService.ShowErrorMessage(Strings.errWebServerStartFailed, true);
                    }

                    // Init ICD message service.
                    // Web server is shared by different instance, but the message service is singleton, so only the first instance could send message.
                    if (ICDConfig.Instance.WebServerStarted)
                    {
                        WorkspaceContext.Instance.ICDMessageService = MessageService.Instance;
                    }

                    // Runs after the message service is assigned, so initialization sees it when
                    // the server started and sees no service when it did not.
                    WorkspaceContext.Instance.Initialize();
                    app.Run(ICD);
                    TelemetryLogger.Instance.LogWCDClosed();
                }
                else
                {
                    TelemetryLogger.Instance.LogWCDMultipleUIInstance();

                    WorkspaceContext.Instance.ICDUIService.ShowErrorMessage(Strings.errMultipleUIInstance);
                }
            }
        }

        /// <summary>
        /// ICD Run in console mode.
        /// </summary>
        /// <returns></returns>
        private static int LaunchInConsoleMode()
        {
            TelemetryLogger.Instance.LogWCDLaunchSucceeded();

            // Log the command line input and current directory for debugging purpose
            ICDDiagnostics.Instance.LogInfo("Command line input: {0}", Environment.CommandLine);
            ICDDiagnostics.Instance.LogInfo("Current directory: {0}", Environment.CurrentDirectory);

            var retVal = ICDConsoleCommands.Run();

            TelemetryLogger.Instance.LogWCDClosed();

            return retVal;
        }

        /// <summary>
        /// This is the global Unhandled Error Handler.
        /// Any Unhandled exception will popup an error message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; the cast then yields null and
            // HandleException logs only the generic text.
            HandleException(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// Handles exceptions from ICD UI thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ICD_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            HandleException(e.Exception);
            // Marking the exception handled keeps the dispatcher running, so a UI-thread error
            // shows a message instead of ending the application.
            e.Handled = true;
        }

        private static void HandleException(Exception exception)
        {
            String message = Strings.txtUnhandledException;
            if (exception != null)
            {
                TelemetryLogger.Instance.LogWCDUnhandledException(exception);

                ICDDiagnostics.Instance.LogError(string.Format(CultureInfo.InvariantCulture, 
                    "{0}{1}{2}{3}\n", exception.MessageTrace(), Environment.NewLine, exception.StackTrace, Environment.NewLine));
                // A user message is shown only when the exception type carries one; otherwise the
                // generic unhandled-exception text stays.
                if (exception is ICDExceptionBase icdException && icdException.HasUserMessage)
                {
                    message = icdException.UserMessage;
                }
            }
            else
            {
                ICDDiagnostics.Instance.LogError(message);
            }

            // Only UI mode sets the UI service; in console mode the message goes to standard error.
            if (WorkspaceContext.Instance.ICDUIService == null)
            {
                Console.Error.WriteLine(message);
            }
            else
            {
                WorkspaceContext.Instance.ICDUIService.ShowErrorMessage(message, true);
            }
        }

        /// <summary>
        /// Indicates whether ICD is running with Administrator privileges
        /// </summary>
        /// <returns>bool</returns>
        private static Boolean IsAdmin()
        {
            // Principal policy is set before the role check, since the Administrator role test
            // needs a Windows principal.
            AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                return true;
            }
            return false;
        }
    }
}
