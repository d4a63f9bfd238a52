/*
 * Handles console mode: only the single argument /? prints the usage to standard output with exit
 * code 0, and any other argument list, including an empty one, is reported as unknown on standard
 * error with exit code 1.
 */
using System;
using System.Globalization;
using System.Linq;
using Microsoft.Windows.ICD.Common.Exceptions;

namespace Microsoft.Windows.ICD.Core.CLI
{
    /// <summary>
    /// Runs the command given on the command line and returns its exit code.
    /// </summary>
    public static class ICDConsoleCommands
    {
        public static int Run()
        {
            var args = Environment.GetCommandLineArgs().Skip(1).ToArray();
            try
            {
                if (args.Length == 1 && args[0] == "/?")
                {
                    Console.Out.WriteLine(Strings.txtUsage);
                    return 0;
                }
                // The arguments are joined with spaces, so frobnicate gives Unknown command:
                // frobnicate; exceptions not derived from ICDExceptionBase pass through the catch
                // below.
                throw new ICDCommandLineException(string.Format(CultureInfo.InvariantCulture, Strings.errUnknownCommand, string.Join(" ", args)));
            }
            catch (ICDExceptionBase ex)
            {
                Console.Error.WriteLine(ex.UserMessage);
                Console.Error.WriteLine(Strings.txtUsage);
                return 1;
            }
        }
    }
}
