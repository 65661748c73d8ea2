/*
 * Loads the ClientNumber setting once from IKsefAdditionalSettingsRepository as a
 * KsefAdditionalSettingsClientNumberEnum value. The user edits it through the bound property, and
 * Save writes it back as a short under the same key before the panel turns read-only.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of ClientNumber: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsClientNumberViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsClientNumberEnum clientNumber;
        private bool isReadOnly;

        public KsefAdditionalSettingsClientNumberViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // The field is assigned directly, so no PropertyChanged fires during construction. A
            // stored number is cast without validation, for example 1 becomes the enum value whose
            // underlying number is 1.
            clientNumber = (KsefAdditionalSettingsClientNumberEnum)(repository.GetValue(KsefAdditionalSettingsEnum.ClientNumber) ?? 0);
            // Created with no can-execute check, so read-only state alone does not stop the
            // command from running Save again.
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsClientNumberEnum ClientNumber
        {
            get { return clientNumber; }
            set
            {
                clientNumber = value;
                OnPropertyChanged(nameof(ClientNumber));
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
            repository.SaveValue(KsefAdditionalSettingsEnum.ClientNumber, (short)ClientNumber);
            // Set only once SaveValue returns. An exception from the repository leaves the panel
            // editable.
            IsReadOnly = true;
        }
    }
}
