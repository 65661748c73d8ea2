/*
 * Loads the DocumentDescription key once from IKsefAdditionalSettingsRepository and casts it to
 * KsefAdditionalSettingsDocumentDescriptionEnum for the bound property. SaveCommand casts the
 * chosen value back to short, stores it under the same key and then locks the panel.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of DocumentDescription: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsDocumentDescriptionViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsDocumentDescriptionEnum documentDescription;
        private bool isReadOnly;

        public KsefAdditionalSettingsDocumentDescriptionViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // ?? 0 is applied before the cast, so a missing value maps to the enum value with
            // number 0. Other stored numbers are cast unchecked, for example 3 becomes the value
            // with number 3.
            documentDescription = (KsefAdditionalSettingsDocumentDescriptionEnum)(repository.GetValue(KsefAdditionalSettingsEnum.DocumentDescription) ?? 0);
            // The command has no can-execute check, so making the panel read-only does not disable
            // it on its own.
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsDocumentDescriptionEnum DocumentDescription
        {
            get { return documentDescription; }
            set
            {
                documentDescription = value;
                OnPropertyChanged(nameof(DocumentDescription));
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
            // The value is written whether or not the user changed it, and it round-trips as the
            // same number when it fits in a short.
            repository.SaveValue(KsefAdditionalSettingsEnum.DocumentDescription, (short)DocumentDescription);
            // Runs only after the write returns. An exception from SaveValue leaves the panel
            // editable, and nothing here resets the flag later.
            IsReadOnly = true;
        }
    }
}
