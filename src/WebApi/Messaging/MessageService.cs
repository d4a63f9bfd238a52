namespace Microsoft.Windows.ICD.WebApi.Messaging
{
    /// <summary>
    /// Sends the program's messages through the local web server.
    /// </summary>
    public class MessageService
    {
        public static MessageService Instance { get; } = new MessageService();

        private MessageService()
        {
        }
    }
}
