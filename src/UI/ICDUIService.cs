using System.Windows;

namespace Microsoft.Windows.ICD.UI
{
    /// <summary>
    /// Shows messages to the user in UI mode.
    /// </summary>
    public class ICDUIService
    {
        public void ShowErrorMessage(string message, bool isError = false)
        {
            MessageBox.Show(message, string.Empty, MessageBoxButton.OK, isError ? MessageBoxImage.Error : MessageBoxImage.Warning);
        }
    }
}
