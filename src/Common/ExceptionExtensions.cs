/*
 * Turns an exception and its InnerException chain into log text: one line per exception, outermost
 * first, each as the full type name, a colon and the message, joined with the platform newline.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.Windows.ICD.Common
{
    /// <summary>
    /// Writes exceptions for the log.
    /// </summary>
    public static class ExceptionExtensions
    {
        public static string MessageTrace(this Exception exception)
        {
            var lines = new List<string>();
            for (var current = exception; current != null; current = current.InnerException)
            {
                lines.Add(current.GetType().FullName + ": " + current.Message);
            }
            return string.Join(Environment.NewLine, lines);
        }
    }
}
