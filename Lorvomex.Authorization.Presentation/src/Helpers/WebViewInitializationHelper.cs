using System;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;

namespace Lorvomex.Authorization.Presentation.Helpers
{
    /// <summary>
    /// Starts CoreWebView2 of a WPF WebView2 control on a given environment, the same way for every
    /// control of this library.
    /// </summary>
    public static class WebViewInitializationHelper
    {
        /// <summary>
        /// Initializes <paramref name="webView"/> with <paramref name="environment"/> on the control's
        /// own thread and returns once CoreWebView2 exists. A failed start (for example while the
        /// browser process of the shared folder is still starting) is tried again after
        /// <paramref name="delayBetweenAttempts"/> milliseconds, up to <paramref name="maxAttempts"/>
        /// attempts; the last failure is thrown.
        /// </summary>
        public static async Task EnsureCoreWebView2InitializedAsync(
            WebView2 webView,
            CoreWebView2Environment environment,
            int maxAttempts = 3,
            int delayBetweenAttempts = 100)
        {
            if (webView == null) throw new ArgumentNullException(nameof(webView));

            // WebView2 may only be touched on the thread that owns it.
            if (!webView.Dispatcher.CheckAccess())
            {
                await await webView.Dispatcher.InvokeAsync(
                    () => EnsureCoreWebView2InitializedAsync(webView, environment, maxAttempts, delayBetweenAttempts));
                return;
            }

            if (webView.CoreWebView2 != null)
            {
                return;
            }

            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    await webView.EnsureCoreWebView2Async(environment);
                    return;
                }
                catch (Exception) when (attempt < maxAttempts)
                {
                    await Task.Delay(delayBetweenAttempts);
                }
            }
        }
    }
}
