/*
 * Reads the UniquePositionIdentifier setting once, in the constructor, exposes it as an enum for
 * bindings, and writes it back through SaveCommand. Edits made through the property stay in memory
 * until Save runs; the command has no can-execute check, so IsReadOnly alone does not stop it from
 * being executed again.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of UniquePositionIdentifier: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsUniquePositionIdentifierViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsUniquePositionIdentifierEnum uniquePositionIdentifier;
        private bool isReadOnly;

        public KsefAdditionalSettingsUniquePositionIdentifierViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // GetValue yields a nullable short; null gives 0, and a stored 1 is cast to enum value
            // 1.
            uniquePositionIdentifier = (KsefAdditionalSettingsUniquePositionIdentifierEnum)(repository.GetValue(KsefAdditionalSettingsEnum.UniquePositionIdentifier) ?? 0);
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsUniquePositionIdentifierEnum UniquePositionIdentifier
        {
            get { return uniquePositionIdentifier; }
            set
            {
                uniquePositionIdentifier = value;
                OnPropertyChanged(nameof(UniquePositionIdentifier));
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
            // The enum is cast back to short, so a value read as 1 is written as 1; IsReadOnly is
            // set only after the write returns.
            repository.SaveValue(KsefAdditionalSettingsEnum.UniquePositionIdentifier, (short)UniquePositionIdentifier);
            IsReadOnly = true;
        }
    }
}
