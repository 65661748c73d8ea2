using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Wpf;

namespace Lorvomex.Authorization.Presentation.Helpers
{
    /// <summary>
    /// Loads the browser extension shipped with the program into the profile of a WebView2 control.
    /// </summary>
    public static class WebView2ExtensionHelper
    {
        /// <summary>
        /// Folder of the unpacked extension (its manifest.json inside), beside the program.
        /// </summary>
        public static string ExtensionFolder { get; } =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebView2Extension");

        /// <summary>
        /// Adds the extension to the control's profile when the program ships one. Without an
        /// extension folder, or before CoreWebView2 exists, nothing is loaded. A profile that
        /// refuses the extension is left as it is: sign-in works without it.
        /// </summary>
        public static async Task EnsureExtensionLoadedAsync(WebView2 webView)
        {
            var profile = webView?.CoreWebView2?.Profile;
            if (profile == null)
            {
                return;
            }

            if (!File.Exists(Path.Combine(ExtensionFolder, "manifest.json")))
            {
                return;
            }

            try
            {
                await profile.AddBrowserExtensionAsync(ExtensionFolder);
            }
            catch (Exception)
            {
            }
        }
    }
}
