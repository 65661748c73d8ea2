/*
 * Loads the DeliveryAddress key once from IKsefAdditionalSettingsRepository as a
 * KsefAdditionalSettingsDeliveryAddressEnum value for binding. SaveCommand writes the selected
 * value back, cast to short, under the same key and then switches the panel to read-only.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of DeliveryAddress: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsDeliveryAddressViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsDeliveryAddressEnum deliveryAddress;
        private bool isReadOnly;

        public KsefAdditionalSettingsDeliveryAddressViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // The field is set directly so construction raises no change notice. The enum cast
            // does not check the number, so an unnamed stored value survives unchanged until Save
            // writes it back.
            deliveryAddress = (KsefAdditionalSettingsDeliveryAddressEnum)(repository.GetValue(KsefAdditionalSettingsEnum.DeliveryAddress) ?? 0);
            // No can-execute check is given, so the command remains enabled while the panel is
            // read-only.
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsDeliveryAddressEnum DeliveryAddress
        {
            get { return deliveryAddress; }
            set
            {
                deliveryAddress = value;
                OnPropertyChanged(nameof(DeliveryAddress));
            }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                isReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        public DelegateCommand SaveCommand { get; }

        private void Save()
        {
            // Writes the current value whether or not it was edited. If this call throws, the next
            // line is skipped and the panel stays editable.
            repository.SaveValue(KsefAdditionalSettingsEnum.DeliveryAddress, (short)DeliveryAddress);
            IsReadOnly = true;
        }
    }
}
