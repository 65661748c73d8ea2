/*
 * Shows logout, authentication and configuration messages through the shell navigator, and asks
 * the user to confirm logout through a message box. Every public call runs its UI work on the WPF
 * application's dispatcher thread. The work runs inline when the caller is already on that thread;
 * otherwise it is queued with Dispatcher.InvokeAsync and awaited. Messages are fixed Polish
 * prefixes followed by the caller's text.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Styles.Generic.Services;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Services
{
    public class SessionNotificationService : ISessionNotificationService
    {
        private readonly IShellNavigator _shellNavigator;
        private readonly ISageMessageBoxService _messageBoxService;

        public SessionNotificationService(IShellNavigator shellNavigator, ISageMessageBoxService messageBoxService)
        {
            // Both dependencies are required, so a null one fails construction instead of a later
            // notification.
            _shellNavigator = shellNavigator ?? throw new ArgumentNullException(nameof(shellNavigator));
            _messageBoxService = messageBoxService ?? throw new ArgumentNullException(nameof(messageBoxService));
        }

        public async Task ShowLogoutSuccessAsync()
        {
            await ShowNotificationAsync("Pomyślnie wylogowano z Chmury Symfonii", NotificationLevel.Info);
        }

        public async Task ShowLogoutErrorAsync(string message)
        {
            await ShowNotificationAsync($"Błąd podczas wylogowania: {message}", NotificationLevel.Error);
        }

        public async Task ShowAuthenticationErrorAsync(string message)
        {
            await ShowNotificationAsync($"Błąd autoryzacji: {message}", NotificationLevel.Error);
        }

        public async Task ShowConfigurationErrorAsync(string message)
        {
            await ShowNotificationAsync($"Błąd konfiguracji: {message}", NotificationLevel.Error);
        }

        public async Task<bool> ConfirmLogoutAsync()
        {
            // CheckAccess is true only on the dispatcher's own thread, so the question is shown at
            // once there instead of being queued behind other dispatcher work.
            if (Application.Current?.Dispatcher.CheckAccess() == true)
            {
                var result = _messageBoxService.ShowQuestion(
                    "Czy na pewno chcesz się wylogować?",
                    MessageBoxResult.Yes);
                // Only a Yes answer confirms; any other result, such as No or closing the box,
                // returns false.
                return result == MessageBoxResult.Yes;
            }

            // From any other thread the question is queued on the dispatcher, and the awaited
            // DispatcherOperation yields the message box's result.
            var dispatcherResult = await Application.Current.Dispatcher.InvokeAsync(() =>
                _messageBoxService.ShowQuestion(
                    "Czy na pewno chcesz się wylogować?",
                    MessageBoxResult.Yes));
            return dispatcherResult == MessageBoxResult.Yes;
        }

        private async Task ShowNotificationAsync(string message, NotificationLevel level)
        {
            // Same thread check as ConfirmLogoutAsync: inline on the UI thread, otherwise
            // marshalled and awaited so the caller resumes after the message has been shown.
            if (Application.Current?.Dispatcher.CheckAccess() == true)
            {
                ShowNotificationInternal(message, level);
            }
            else
            {
                await Application.Current?.Dispatcher.InvokeAsync(() => ShowNotificationInternal(message, level));
            }
        }

        private void ShowNotificationInternal(string message, NotificationLevel level)
        {
            // Only Error maps to ShowError; Info, Warning and any other value use ShowInfo.
            switch (level)
            {
                case NotificationLevel.Info:
                    _shellNavigator.ShowInfo(message);
                    break;
                case NotificationLevel.Error:
                    _shellNavigator.ShowError(message);
                    break;
                case NotificationLevel.Warning:
                default:
                    _shellNavigator.ShowInfo(message); // Fallback to Info
                    break;
            }
        }

        /// <summary>
        /// Chooses which shell navigator method shows the text; no method here passes Warning.
        /// </summary>
        private enum NotificationLevel
        {
            Info,
            Error,
            Warning
        }

    }
}
