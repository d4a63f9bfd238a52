namespace Microsoft.Windows.ICD.Common.Exceptions
{
    /// <summary>
    /// Thrown for a command line that cannot be run.
    /// </summary>
    public class ICDCommandLineException : ICDExceptionBase
    {
        public ICDCommandLineException(string userMessage) : base(userMessage, userMessage)
        {
        }
    }
}
