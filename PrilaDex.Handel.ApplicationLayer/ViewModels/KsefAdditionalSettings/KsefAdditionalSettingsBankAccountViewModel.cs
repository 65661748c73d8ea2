/*
 * Reads the BankAccount key once from IKsefAdditionalSettingsRepository and casts the stored
 * number into KsefAdditionalSettingsBankAccountsEnum for binding. On SaveCommand it casts the
 * chosen value back to short and writes it under the same key before locking the panel.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of BankAccount: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsBankAccountViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsBankAccountsEnum bankAccount;
        private bool isReadOnly;

        public KsefAdditionalSettingsBankAccountViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // Enum casts are not validated, so a stored number with no named member is kept and
            // written back unchanged by Save.
            bankAccount = (KsefAdditionalSettingsBankAccountsEnum)(repository.GetValue(KsefAdditionalSettingsEnum.BankAccount) ?? 0);
            // No can-execute delegate is passed, so the command stays enabled after the panel
            // turns read-only.
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsBankAccountsEnum BankAccount
        {
            get { return bankAccount; }
            set
            {
                bankAccount = value;
                OnPropertyChanged(nameof(BankAccount));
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
            // Writes the value even when it was not edited. IsReadOnly is set only after this call
            // returns.
            repository.SaveValue(KsefAdditionalSettingsEnum.BankAccount, (short)BankAccount);
            IsReadOnly = true;
        }
    }
}
