using System;
using System.Runtime.InteropServices;

namespace Microsoft.Windows.ICD.UI.Common
{
    /// <summary>
    /// Helpers for the UI mode's windows.
    /// </summary>
    public static class UITools
    {
        private const int SW_HIDE = 0;

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Hides the console window that the program was started with.
        /// </summary>
        public static void HideConsole()
        {
            ShowWindow(GetConsoleWindow(), SW_HIDE);
        }
    }
}
