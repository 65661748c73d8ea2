/*
 * Reads the TaxpayerStatus setting once, in the constructor, exposes it as an enum with change
 * notification, and writes it back through SaveCommand. IsReadOnly starts false, since the field
 * is never initialised, and only Save changes it.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of TaxpayerStatus: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsTaxpayerStatusViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsTaxpayerStatusEnum taxpayerStatus;
        private bool isReadOnly;

        public KsefAdditionalSettingsTaxpayerStatusViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // Null becomes 0 before the cast; a stored 2 becomes enum value 2, even when the enum
            // has no member for it.
            taxpayerStatus = (KsefAdditionalSettingsTaxpayerStatusEnum)(repository.GetValue(KsefAdditionalSettingsEnum.TaxpayerStatus) ?? 0);
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsTaxpayerStatusEnum TaxpayerStatus
        {
            get { return taxpayerStatus; }
            set
            {
                taxpayerStatus = value;
                OnPropertyChanged(nameof(TaxpayerStatus));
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
            // Saves the enum's short value first and sets IsReadOnly second, so a failure in
            // SaveValue leaves the panel editable for another try.
            repository.SaveValue(KsefAdditionalSettingsEnum.TaxpayerStatus, (short)TaxpayerStatus);
            IsReadOnly = true;
        }
    }
}
