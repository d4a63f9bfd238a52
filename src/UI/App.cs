using System.Windows;

namespace Microsoft.Windows.ICD.UI
{
    /// <summary>
    /// The WPF application that runs the main window.
    /// </summary>
    public class App : Application
    {
    }
}
