using PrilaDex.Administration.Interfaces.Services;
using Lorvomex.Common.Defs.Interfaces;

namespace PrilaDex.Administration.SQL.Module.Providers
{
    /// <summary>
    /// Forwards the attachments configuration menu of the CMN administration module to the UI
    /// service, which opens the configuration dialog.
    /// </summary>
    public class AttachmentsConfigUIServiceCMN : IAttachmentsConfigUIServiceCMN
    {
        private readonly IAttachmentsConfigUIService attachmentsConfigUIService;

        public AttachmentsConfigUIServiceCMN(IAttachmentsConfigUIService attachmentsConfigUIService)
        {
            this.attachmentsConfigUIService = attachmentsConfigUIService;
        }

        public void AttachmentsConfigShow()
        {
            attachmentsConfigUIService.OpenConfigWindow();
        }
    }
}
