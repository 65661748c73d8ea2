using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;

namespace Lorvomex.Authorization.Presentation.Services
{
    /// <summary>
    /// Hands out one WebView2 environment per user data folder for the whole process. WebView2
    /// refuses a second environment with other options on the same folder, so every control that
    /// shares a folder (login window, authenticated views) must take its environment from here.
    /// </summary>
    public static class SharedWebView2EnvironmentManager
    {
        private static readonly object Sync = new object();
        private static readonly Dictionary<string, Task<CoreWebView2Environment>> Environments =
            new Dictionary<string, Task<CoreWebView2Environment>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Returns the environment of <paramref name="userDataFolder"/>, creating the folder and the
        /// environment on first use. A creation that failed is tried again on the next call.
        /// </summary>
        public static Task<CoreWebView2Environment> GetSharedEnvironmentAsync(string userDataFolder)
        {
            if (string.IsNullOrWhiteSpace(userDataFolder))
                throw new ArgumentException("User data folder cannot be null or empty", nameof(userDataFolder));

            var folder = Path.GetFullPath(userDataFolder);
            lock (Sync)
            {
                if (!Environments.TryGetValue(folder, out var environment) || environment.IsFaulted || environment.IsCanceled)
                {
                    Directory.CreateDirectory(folder);
                    // Extensions are enabled here because the option is fixed when the environment
                    // is created; WebView2ExtensionHelper loads them later into the profile.
                    var options = new CoreWebView2EnvironmentOptions { AreBrowserExtensionsEnabled = true };
                    environment = CoreWebView2Environment.CreateAsync(null, folder, options);
                    Environments[folder] = environment;
                }
                return environment;
            }
        }
    }
}
