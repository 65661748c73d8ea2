using System;
using PrilaDex.Administration.Interfaces.Services;
using PrilaDex.Administration.ViewLayer.Controls.AttachmentsConfig;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Administration.ViewLayer.Services
{
    /// <summary>
    /// Opens the attachments settings dialog; true when saved, false when cancelled, null when the
    /// window was closed without either.
    /// </summary>
    public class AttachmentsConfigUIService : IAttachmentsConfigUIService
    {
        private readonly IShellNavigator shellNavigator;
        private readonly IAttachmentsConfigSettingsService settingsService;
        private readonly IShowMessage showMessage;

        public AttachmentsConfigUIService(IShellNavigator shellNavigator, IAttachmentsConfigSettingsService settingsService, IShowMessage showMessage)
        {
            this.shellNavigator = shellNavigator;
            this.settingsService = settingsService;
            this.showMessage = showMessage;
        }

        public Nullable<Boolean> OpenConfigWindow()
        {
            return shellNavigator.ShowDialog(new AttachmentsConfigControl(settingsService, showMessage), "Konfiguracja parametrów załączników");
        }
    }
}
