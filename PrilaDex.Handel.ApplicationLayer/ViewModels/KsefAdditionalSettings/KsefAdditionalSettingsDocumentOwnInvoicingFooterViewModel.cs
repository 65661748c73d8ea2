/*
 * Reads the OwnInvoicingFooter setting from the repository once, in the constructor, exposes it to
 * bindings as an enum, and writes it back through SaveCommand. Save is the only writer to the
 * repository and the only place IsReadOnly is set; nothing here sets it back to false.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of OwnInvoicingFooter: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsDocumentOwnInvoicingFooterViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsDocumentOwnInvoicingFooterEnum ownInvoicingFooter;
        private bool isReadOnly;

        public KsefAdditionalSettingsDocumentOwnInvoicingFooterViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // GetValue gives a nullable short: a stored 2 becomes the enum value 2, and null
            // becomes 0 before the cast.
            ownInvoicingFooter = (KsefAdditionalSettingsDocumentOwnInvoicingFooterEnum)(repository.GetValue(KsefAdditionalSettingsEnum.OwnInvoicingFooter) ?? 0);
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsDocumentOwnInvoicingFooterEnum OwnInvoicingFooter
        {
            get { return ownInvoicingFooter; }
            set
            {
                ownInvoicingFooter = value;
                OnPropertyChanged(nameof(OwnInvoicingFooter));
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
            // Casting back to short keeps the stored form, so enum value 2 is saved as 2;
            // IsReadOnly follows SaveValue, so a throwing save leaves the panel editable.
            repository.SaveValue(KsefAdditionalSettingsEnum.OwnInvoicingFooter, (short)OwnInvoicingFooter);
            IsReadOnly = true;
        }
    }
}
