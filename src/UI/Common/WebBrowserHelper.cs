using System;
using Microsoft.Win32;

namespace Microsoft.Windows.ICD.UI.Common
{
    /// <summary>
    /// Sets the feature controls so the program's browser controls render pages in the current (edge) mode.
    /// </summary>
    public static class WebBrowserHelper
    {
        private const string BrowserEmulationKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
        private const int EdgeMode = 11001;

        public static void EnableFeatureControls()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(BrowserEmulationKey))
            {
                key.SetValue(AppDomain.CurrentDomain.FriendlyName, EdgeMode, RegistryValueKind.DWord);
            }
        }
    }
}
