using System.Windows;

namespace Microsoft.Windows.ICD.UI
{
    /// <summary>
    /// The main window.
    /// </summary>
    public class ICD : Window
    {
    }
}
