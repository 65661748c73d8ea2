/*
 * Loads the ContractorDepartmentNameForThirdParty key once from IKsefAdditionalSettingsRepository,
 * converting the stored number to KsefAdditionalSettingsContractorDepartmentNameForThirdPartyEnum.
 * The bound property lets the user change it, and SaveCommand writes the enum's number back under
 * the same key and then makes the panel read-only.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of ContractorDepartmentNameForThirdParty: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsContractorDepartmentNameForThirdPartyViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsContractorDepartmentNameForThirdPartyEnum contractorDepartmentNameForThirdParty;
        private bool isReadOnly;

        public KsefAdditionalSettingsContractorDepartmentNameForThirdPartyViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // ?? 0 runs before the cast, so a null result and a stored 0 both give the enum value
            // with underlying number 0. Any other stored number is cast as is, whether or not a
            // member is named for it.
            contractorDepartmentNameForThirdParty = (KsefAdditionalSettingsContractorDepartmentNameForThirdPartyEnum)(repository.GetValue(KsefAdditionalSettingsEnum.ContractorDepartmentNameForThirdParty) ?? 0);
            // The command has no can-execute delegate, so it stays enabled regardless of
            // IsReadOnly.
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsContractorDepartmentNameForThirdPartyEnum ContractorDepartmentNameForThirdParty
        {
            get { return contractorDepartmentNameForThirdParty; }
            set
            {
                contractorDepartmentNameForThirdParty = value;
                OnPropertyChanged(nameof(ContractorDepartmentNameForThirdParty));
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
            // The short cast sends the same underlying number the constructor read, so an unedited
            // value is written back unchanged. The write happens even when nothing was changed.
            repository.SaveValue(KsefAdditionalSettingsEnum.ContractorDepartmentNameForThirdParty, (short)ContractorDepartmentNameForThirdParty);
            // Reached only after SaveValue returns. Nothing in this class resets it to false.
            IsReadOnly = true;
        }
    }
}
