/*
 * Lets a user view or edit incidental contractor or receiver data in a modal dialog, then passes
 * the confirmed data to a view model. Each method takes the dialog from the Unity container, fills
 * it from the given address DTO, applies the read-only flag and shows it through the shell
 * navigator with only bottom buttons. The two methods differ only in the window title and which
 * view model setter receives the result.
 */
using System.Windows.Controls;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Contractors.Views;
using PrilaDex.Handel.ApplicationLayer.Ports;
using PrilaDex.Handel.Interfaces.DTO.Contractors;
using PrilaDex.Handel.Interfaces.ViewModels.Documents;
using Unity;

namespace PrilaDex.Handel.ViewLayer.Adapters
{
    /// <summary>
    /// Adapter for <see cref="IIncidentalContractorNavigator"/>.
    /// </summary>
    public class IncidentalContractorNavigator : IIncidentalContractorNavigator
    {
        /// <summary>
        /// Shell navigator
        /// </summary>
        private readonly IShellNavigator shellNavigator;

        /// <summary>
        /// Unity Container
        /// </summary>
        private readonly IUnityContainer container;

        /// <summary>
        /// Constructor
        /// </summary>
        public IncidentalContractorNavigator(IShellNavigator shellNavigator, IUnityContainer container)
        {
            this.shellNavigator = shellNavigator;
            this.container = container;
        }

        /// <inheritdoc />
        public void ShowDialog(bool isReadOnly, IContractorAddressDataDTO contractorAddressDataDTO,
            IContractorDataViewModel viewModel)
        {
            // The dialog is taken from the container on each call, so Unity supplies its
            // dependencies; its data and read-only flag are set before showing, so it opens
            // already filled in.
            var modal = container.Resolve<EditIncidentalContractorDialog>();
            modal.SetContractorData(contractorAddressDataDTO);
            modal.IsReadOnly = isReadOnly;
            bool? result = shellNavigator.ShowDialog(modal, "Kontrahent incydentalny",
                WindowLayoutType.OnlyBottomButtons);
            // The result is a nullable bool, so false or null (cancelled or closed) leave the view
            // model untouched; only an explicit true writes the edited data back.
            if (result == true)
                viewModel.SetIncidentalContractor(modal.GetContractorData());
        }

        /// <inheritdoc />
        public void ShowDialogForIncidentalReceiver(bool isReadOnly, IContractorAddressDataDTO contractorAddressData,
            IDeliveryDataViewModel viewModel)
        {
            var modal = container.Resolve<EditIncidentalContractorDialog>();
            modal.SetContractorData(contractorAddressData);
            modal.IsReadOnly = isReadOnly;

            bool? result = shellNavigator.ShowDialog(modal, "Odbiorca incydentalny",
                WindowLayoutType.OnlyBottomButtons);

            // As in ShowDialog, only a confirmed dialog updates the delivery data view model's
            // receiver.
            if (result == true)
            {
                var contractor = modal.GetContractorData();
                viewModel.SetIncidentalReceiver(contractor);
            }
        }
    }
}
