/*
 * Builds MSAL login windows (CustomWebViewMsalUI) over a given user data folder and records each
 * one in a locked list. Disposing the factory disposes every window it made, and any later create
 * call throws ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Presentation.Authentication;
using Microsoft.Extensions.Logging;

namespace Lorvomex.Authorization.Presentation.Services
{
    /// <summary>
    /// Creates the WebView2 login windows that MSAL shows for interactive sign-in.
    /// </summary>
    public class CustomWebUIFactory : ICustomWebUIFactory
    {
        private const string DefaultUserAgentName = "Lorvomex Authorization";

        private readonly IAzureB2CConfiguration _cloudConfig;
        private readonly ILoggerFactory _loggerFactory;
        /// <summary>
        /// Only Dispose empties this list, so a window disposed elsewhere stays listed until the
        /// factory goes.
        /// </summary>
        private readonly List<ICustomWebUiDisposable> _created = new List<ICustomWebUiDisposable>();
        private readonly object _lock = new object();
        private bool _disposed;

        public CustomWebUIFactory(IAzureB2CConfiguration cloudConfig, ILoggerFactory loggerFactory)
        {
            _cloudConfig = cloudConfig;
            _loggerFactory = loggerFactory ?? throw new ArgumentNullException(nameof(loggerFactory));
        }

        /// <summary>
        /// Each call gives a new login window object; the factory keeps it to dispose it with
        /// itself.
        /// </summary>
        public ICustomWebUiDisposable CreateCustomWebUI(string userDataFolder, string? userAgentName = null, string? domain = null)
        {
            if (_disposed) throw new ObjectDisposedException(nameof(CustomWebUIFactory));

            // A null userAgentName becomes DefaultUserAgentName; domain is passed through as
            // given, null included.
            var webUi = new CustomWebViewMsalUI(
                userDataFolder,
                _cloudConfig,
                userAgentName ?? DefaultUserAgentName,
                domain,
                _loggerFactory);

            lock (_lock)
            {
                _created.Add(webUi);
            }
            return webUi;
        }

        public void Dispose()
        {
            if (_disposed) return;
            // Set before the windows are disposed, so a repeated Dispose returns at once.
            _disposed = true;

            ICustomWebUiDisposable[] created;
            lock (_lock)
            {
                // Copying and clearing under the lock lets each window's Dispose run outside it.
                created = _created.ToArray();
                _created.Clear();
            }

            // Disposing twice is harmless: CustomWebViewMsalUI ignores repeated calls.
            foreach (var webUi in created)
            {
                webUi.Dispose();
            }
        }
    }
}
