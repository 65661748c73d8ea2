/*
 * Reads the AdditionalInformation key once from IKsefAdditionalSettingsRepository into a short
 * field and exposes it as a bindable property. On SaveCommand it writes the current number back
 * under the same key and then locks the panel.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of AdditionalInformation: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsAdditionalInformationViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private short additionalInformation;
        private bool isReadOnly;

        public KsefAdditionalSettingsAdditionalInformationViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // Unlike the enum-based panels, the number is kept as a plain short with no cast, so
            // any stored value is shown and saved as is.
            additionalInformation = repository.GetValue(KsefAdditionalSettingsEnum.AdditionalInformation) ?? 0;
            // No can-execute delegate is passed, so the command stays enabled once the panel is
            // read-only.
            SaveCommand = new DelegateCommand(Save);
        }

        public short AdditionalInformation
        {
            get { return additionalInformation; }
            set
            {
                additionalInformation = value;
                OnPropertyChanged(nameof(AdditionalInformation));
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
            repository.SaveValue(KsefAdditionalSettingsEnum.AdditionalInformation, AdditionalInformation);
            // Runs only if SaveValue returns. If SaveValue throws, the panel stays editable, and
            // nothing here clears the flag later.
            IsReadOnly = true;
        }
    }
}
