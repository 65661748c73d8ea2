/*
 * Three steps can each end the wizard with null: the yes/no question, the data dialog and the
 * cloud call. For the connection wizard, a null means the company is reported as skipped.
 */
using System;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Infrastructure;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator
{
    /// <summary>
    /// Asks whether to create an organization, takes its data from the user and creates it in the
    /// cloud. A refusal of the cloud is shown
    /// to the user.
    /// </summary>
    public class CreateOrganizationWizard : ICreateOrganizationWizard
    {
        private readonly IOrganizationController organizationController;
        private readonly IConnectionCreatorDialogService dialogService;

        public CreateOrganizationWizard(IOrganizationController organizationController, IConnectionCreatorDialogService dialogService)
        {
            this.organizationController = organizationController;
            this.dialogService = dialogService;
        }

        public CreateOrganizationResponseDTO ShowWizard(string nip, string companyName)
        {
            // A no here returns before any dialog or cloud call.
            if (!dialogService.AskQuestion($"Brak organizacji w chmurze dla firmy {companyName}. Czy założyć organizację?"))
            {
                return null;
            }

            var args = dialogService.AskOrganizationData(nip, companyName);
            // Null means the user cancelled the data dialog.
            if (args == null)
            {
                return null;
            }

            try
            {
                // A cloud refusal arrives here as LorvomexCloudResponseException, carrying the
                // cloud's error texts.
                return DispatcherWait.Wait(organizationController.CreateOrganizationAsync(args));
            }
            catch (Exception e)
            {
                // Any failure, a refusal or not, is shown by its message and turned into null, so
                // the caller never gets the exception.
                dialogService.ShowMessage(e.Message);
                return null;
            }
        }
    }
}
