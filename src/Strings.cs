/*
 * Holds the user-facing texts as constants. errUnknownCommand has a {0} slot that the console
 * command code fills with the joined arguments, and txtUsage breaks lines with \n whatever the
 * platform newline; the console tests match parts of both texts.
 */
namespace Microsoft.Windows.ICD
{
    /// <summary>
    /// Texts shown to the user.
    /// </summary>
    internal static class Strings
    {
        public const string errCannotRunElevated = "This program cannot be run as administrator.";
        public const string errWebServerStartFailed = "The local web server could not be started.";
        public const string errMultipleUIInstance = "The program is already running.";
        public const string txtUnhandledException = "An unexpected error occurred. See the log for details.";
        public const string errUnknownCommand = "Unknown command: {0}";
        public const string txtUsage = "Usage: ICD.exe [/?]\n  /?  Show this help.\nWith no arguments the main window opens.";
    }
}
