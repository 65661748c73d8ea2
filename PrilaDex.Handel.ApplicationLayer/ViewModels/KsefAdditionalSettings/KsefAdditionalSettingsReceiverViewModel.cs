/*
 * Reads the Receiver setting from the repository once at construction, exposes it as an enum with
 * change notification, and stores it again through SaveCommand. The repository is the only state
 * shared with other code, and later changes to the stored value are not picked up by this object.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of Receiver: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsReceiverViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsReceiverEnum receiver;
        private bool isReadOnly;

        public KsefAdditionalSettingsReceiverViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // A stored 1 is cast to enum value 1; null gives 0.
            receiver = (KsefAdditionalSettingsReceiverEnum)(repository.GetValue(KsefAdditionalSettingsEnum.Receiver) ?? 0);
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsReceiverEnum Receiver
        {
            get { return receiver; }
            set
            {
                receiver = value;
                OnPropertyChanged(nameof(Receiver));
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
            // The cast to short mirrors the read, so a round trip keeps the number; IsReadOnly is
            // set only after the write returns.
            repository.SaveValue(KsefAdditionalSettingsEnum.Receiver, (short)Receiver);
            IsReadOnly = true;
        }
    }
}
