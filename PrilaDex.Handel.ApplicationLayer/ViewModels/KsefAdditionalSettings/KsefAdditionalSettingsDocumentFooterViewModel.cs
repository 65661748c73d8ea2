/*
 * Loads the DocumentFooter key once from IKsefAdditionalSettingsRepository as a
 * KsefAdditionalSettingsSaleDocumentFooterEnum value for binding. SaveCommand writes the selected
 * value back, cast to short, under the same key before making the panel read-only.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of DocumentFooter: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsDocumentFooterViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsSaleDocumentFooterEnum documentFooter;
        private bool isReadOnly;

        public KsefAdditionalSettingsDocumentFooterViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // The key is DocumentFooter, while the enum type is named for a sale document footer.
            // The stored number is cast unchecked, so a value with no named member is kept as is.
            documentFooter = (KsefAdditionalSettingsSaleDocumentFooterEnum)(repository.GetValue(KsefAdditionalSettingsEnum.DocumentFooter) ?? 0);
            // No can-execute delegate is given, so the command stays enabled once IsReadOnly is
            // true.
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsSaleDocumentFooterEnum DocumentFooter
        {
            get { return documentFooter; }
            set
            {
                documentFooter = value;
                OnPropertyChanged(nameof(DocumentFooter));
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
            // Writes the value even when it is unchanged. The short cast sends the same underlying
            // number the constructor read.
            repository.SaveValue(KsefAdditionalSettingsEnum.DocumentFooter, (short)DocumentFooter);
            // Reached only if SaveValue returns. Nothing in this class sets the flag back to
            // false.
            IsReadOnly = true;
        }
    }
}
