/*
 * Reads the PercentDiscount setting once, in the constructor, holds it as an enum for bindings,
 * and saves it back when SaveCommand runs. Every setter raises PropertyChanged even when the new
 * value equals the old one, and edits stay in memory until Save is called.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of PercentDiscount: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsPercentDiscountViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsPercentDiscountEnum percentDiscount;
        private bool isReadOnly;

        public KsefAdditionalSettingsPercentDiscountViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // Null from GetValue becomes 0 before the cast; any stored short, such as 3, becomes
            // the enum value 3 whether or not the enum names it.
            percentDiscount = (KsefAdditionalSettingsPercentDiscountEnum)(repository.GetValue(KsefAdditionalSettingsEnum.PercentDiscount) ?? 0);
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsPercentDiscountEnum PercentDiscount
        {
            get { return percentDiscount; }
            set
            {
                percentDiscount = value;
                OnPropertyChanged(nameof(PercentDiscount));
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
            // Writes the enum's short value, then marks the panel read-only; if SaveValue throws,
            // IsReadOnly stays false.
            repository.SaveValue(KsefAdditionalSettingsEnum.PercentDiscount, (short)PercentDiscount);
            IsReadOnly = true;
        }
    }
}
