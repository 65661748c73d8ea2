/*
 * Reads the RelatedDocuments setting once, in the constructor, holds it as an enum for bindings,
 * and writes it back through SaveCommand. Because the constructor calls GetValue directly, a null
 * repository fails at construction rather than at save time.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of RelatedDocuments: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsRelatedDocumentsViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsRelatedDocumentsEnum relatedDocuments;
        private bool isReadOnly;

        public KsefAdditionalSettingsRelatedDocumentsViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // GetValue returns a nullable short; null becomes 0, and a stored value such as 2
            // becomes enum value 2.
            relatedDocuments = (KsefAdditionalSettingsRelatedDocumentsEnum)(repository.GetValue(KsefAdditionalSettingsEnum.RelatedDocuments) ?? 0);
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsRelatedDocumentsEnum RelatedDocuments
        {
            get { return relatedDocuments; }
            set
            {
                relatedDocuments = value;
                OnPropertyChanged(nameof(RelatedDocuments));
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
            // Written as the enum's short value, then IsReadOnly is raised; a throwing SaveValue
            // leaves the panel editable, and nothing in this class sets IsReadOnly back to false.
            repository.SaveValue(KsefAdditionalSettingsEnum.RelatedDocuments, (short)RelatedDocuments);
            IsReadOnly = true;
        }
    }
}
