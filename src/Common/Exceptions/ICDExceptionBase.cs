using System;

namespace Microsoft.Windows.ICD.Common.Exceptions
{
    /// <summary>
    /// Base of the program's exceptions that may carry a message for the user.
    /// </summary>
    public abstract class ICDExceptionBase : Exception
    {
        protected ICDExceptionBase(string message, string userMessage) : base(message)
        {
            UserMessage = userMessage;
        }

        public string UserMessage { get; }

        public bool HasUserMessage => !string.IsNullOrEmpty(UserMessage);
    }
}
