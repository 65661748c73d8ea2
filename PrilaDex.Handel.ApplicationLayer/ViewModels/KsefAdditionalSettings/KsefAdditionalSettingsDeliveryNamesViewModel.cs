/*
 * Loads the Deliveries key once from IKsefAdditionalSettingsRepository as a
 * KsefAdditionalSettingsDeliveryNamesEnum value and exposes it for binding. SaveCommand writes it
 * back as a short under the same key and then locks the panel.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of Deliveries: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsDeliveryNamesViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsDeliveryNamesEnum deliveries;
        private bool isReadOnly;

        public KsefAdditionalSettingsDeliveryNamesViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // The key is Deliveries, matching the property name rather than the enum type's name.
            // A stored number is cast without validation, so one with no named member is kept as
            // is.
            deliveries = (KsefAdditionalSettingsDeliveryNamesEnum)(repository.GetValue(KsefAdditionalSettingsEnum.Deliveries) ?? 0);
            // Without a can-execute delegate, the command stays enabled after the panel becomes
            // read-only.
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsDeliveryNamesEnum Deliveries
        {
            get { return deliveries; }
            set
            {
                deliveries = value;
                OnPropertyChanged(nameof(Deliveries));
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
            // Uses the same Deliveries key as the constructor, so a saved value is what the next
            // instance of this panel loads.
            repository.SaveValue(KsefAdditionalSettingsEnum.Deliveries, (short)Deliveries);
            // Set only after SaveValue returns. Nothing here clears it again.
            IsReadOnly = true;
        }
    }
}
