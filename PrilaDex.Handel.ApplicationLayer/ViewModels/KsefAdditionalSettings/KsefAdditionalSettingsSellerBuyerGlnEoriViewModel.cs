/*
 * Loads four KSeF settings (SellerGln, SellerEori, BuyerGlnFromCustomerField and
 * BuyerEoriFromCustomerField) from the repository in the constructor, exposes each as its own enum
 * property for bindings, and saves all four with one SaveCommand. The four values are independent
 * fields, and a change to one raises PropertyChanged only for that property. Save writes them one
 * after another and then sets IsReadOnly, so the panel locks only when all four writes have
 * returned.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of SellerGln, SellerEori, BuyerGlnFromCustomerField, BuyerEoriFromCustomerField: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsSellerBuyerGlnEoriViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsSellerGlnEnum sellerGln;
        private KsefAdditionalSettingsSellerEoriEnum sellerEori;
        private KsefAdditionalSettingsBuyerGlnFromCustomerFieldEnum buyerGlnFromCustomerField;
        private KsefAdditionalSettingsBuyerEoriFromCustomerFieldEnum buyerEoriFromCustomerField;
        private bool isReadOnly;

        public KsefAdditionalSettingsSellerBuyerGlnEoriViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // Each of the four reads is separate: a null for one setting gives 0 for that setting
            // only, while the others keep their stored values, so SellerGln null and SellerEori 1
            // give 0 and 1.
            sellerGln = (KsefAdditionalSettingsSellerGlnEnum)(repository.GetValue(KsefAdditionalSettingsEnum.SellerGln) ?? 0);
            sellerEori = (KsefAdditionalSettingsSellerEoriEnum)(repository.GetValue(KsefAdditionalSettingsEnum.SellerEori) ?? 0);
            buyerGlnFromCustomerField = (KsefAdditionalSettingsBuyerGlnFromCustomerFieldEnum)(repository.GetValue(KsefAdditionalSettingsEnum.BuyerGlnFromCustomerField) ?? 0);
            buyerEoriFromCustomerField = (KsefAdditionalSettingsBuyerEoriFromCustomerFieldEnum)(repository.GetValue(KsefAdditionalSettingsEnum.BuyerEoriFromCustomerField) ?? 0);
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsSellerGlnEnum SellerGln
        {
            get { return sellerGln; }
            set
            {
                sellerGln = value;
                OnPropertyChanged(nameof(SellerGln));
            }
        }

        public KsefAdditionalSettingsSellerEoriEnum SellerEori
        {
            get { return sellerEori; }
            set
            {
                sellerEori = value;
                OnPropertyChanged(nameof(SellerEori));
            }
        }

        public KsefAdditionalSettingsBuyerGlnFromCustomerFieldEnum BuyerGlnFromCustomerField
        {
            get { return buyerGlnFromCustomerField; }
            set
            {
                buyerGlnFromCustomerField = value;
                OnPropertyChanged(nameof(BuyerGlnFromCustomerField));
            }
        }

        public KsefAdditionalSettingsBuyerEoriFromCustomerFieldEnum BuyerEoriFromCustomerField
        {
            get { return buyerEoriFromCustomerField; }
            set
            {
                buyerEoriFromCustomerField = value;
                OnPropertyChanged(nameof(BuyerEoriFromCustomerField));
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

        /// <summary>
        /// One command covers all four settings; there is no way here to save just one of them.
        /// </summary>
        public DelegateCommand SaveCommand { get; }

        private void Save()
        {
            // The writes run in the order SellerGln, SellerEori, BuyerGln, BuyerEori, each enum
            // cast to short to match the read, with no grouping here; if the third write throws,
            // the first two are already stored, the last two are not, and IsReadOnly stays false.
            repository.SaveValue(KsefAdditionalSettingsEnum.SellerGln, (short)SellerGln);
            repository.SaveValue(KsefAdditionalSettingsEnum.SellerEori, (short)SellerEori);
            repository.SaveValue(KsefAdditionalSettingsEnum.BuyerGlnFromCustomerField, (short)BuyerGlnFromCustomerField);
            repository.SaveValue(KsefAdditionalSettingsEnum.BuyerEoriFromCustomerField, (short)BuyerEoriFromCustomerField);
            IsReadOnly = true;
        }
    }
}
