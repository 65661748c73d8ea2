/*
 * Reads the DocumentSupplierType setting from the repository once, in the constructor, exposes it
 * to bindings as a raw short, and writes it back through SaveCommand. Save is the only writer and
 * the only place IsReadOnly is set; nothing here clears it.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of DocumentSupplierType: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsDocumentSupplierTypeViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private short documentSupplierType;
        private bool isReadOnly;

        public KsefAdditionalSettingsDocumentSupplierTypeViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // Unlike the enum-backed panels, no cast is needed: the nullable short from GetValue
            // is taken as is, with null giving 0.
            documentSupplierType = repository.GetValue(KsefAdditionalSettingsEnum.DocumentSupplierType) ?? 0;
            SaveCommand = new DelegateCommand(Save);
        }

        public short DocumentSupplierType
        {
            get { return documentSupplierType; }
            set
            {
                documentSupplierType = value;
                OnPropertyChanged(nameof(DocumentSupplierType));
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
            // The short goes back unchanged; IsReadOnly is set only after SaveValue returns, so a
            // throwing save leaves the panel editable.
            repository.SaveValue(KsefAdditionalSettingsEnum.DocumentSupplierType, DocumentSupplierType);
            IsReadOnly = true;
        }
    }
}
