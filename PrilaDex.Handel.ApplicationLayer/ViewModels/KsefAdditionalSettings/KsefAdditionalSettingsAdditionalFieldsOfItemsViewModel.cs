/*
 * Holds six per-item KSeF settings. Each is read once in the constructor from
 * IKsefAdditionalSettingsRepository by its KsefAdditionalSettingsEnum key and cast from the stored
 * number into its own enum type. The properties expose these enums for binding, and each setter
 * raises PropertyChanged. SaveCommand runs Save, which casts each enum back to short and writes
 * the six keys one at a time in a fixed order before switching the panel to read-only. The fields
 * are copies taken at construction, and nothing here reads the repository again after that.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of PositionAdditionalFields_GTIN, PositionAdditionalFields_PKWiU, PositionAdditionalFields_CN, PositionAdditionalFields_PKOB, PositionAdditionalFields_Index, PositionAdditionalFields_ExciseTaxAmount: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsAdditionalFieldsOfItemsViewModel : ViewModelBase
    {
        /// <summary>
        /// The same repository instance is used for the six reads in the constructor and the six
        /// writes in Save.
        /// </summary>
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsAdditionalFieldsOfItems_GtinEnum positionAdditionalFields_GTIN;
        private KsefAdditionalSettingsAdditionalFieldsOfItems_PKWiUEnum positionAdditionalFields_PKWiU;
        private KsefAdditionalSettingsAdditionalFieldsOfItems_CNEnum positionAdditionalFields_CN;
        private KsefAdditionalSettingsAdditionalFieldsOfItems_PKOBEnum positionAdditionalFields_PKOB;
        private KsefAdditionalSettingsAdditionalFieldsOfItems_IndexEnum positionAdditionalFields_Index;
        private KsefAdditionalSettingsAdditionalFieldsOfItems_ExciseTaxAmountEnum positionAdditionalFields_ExciseTaxAmount;
        /// <summary>
        /// Defaults to false, so the panel is editable from construction until Save completes.
        /// </summary>
        private bool isReadOnly;

        public KsefAdditionalSettingsAdditionalFieldsOfItemsViewModel(IKsefAdditionalSettingsRepository repository)
        {
            // Fields are set directly, not through the properties, so no change notices fire while
            // the initial values load.
            this.repository = repository;
            // GetValue yields a nullable number, and ?? 0 turns a missing one into 0 before the
            // cast. For example, null becomes 0, which becomes the GTIN enum value with underlying
            // number 0, while a stored 2 becomes the value with number 2. C# does not check enum
            // casts, so a stored number with no named member is kept as that raw number.
            positionAdditionalFields_GTIN = (KsefAdditionalSettingsAdditionalFieldsOfItems_GtinEnum)(repository.GetValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_GTIN) ?? 0);
            positionAdditionalFields_PKWiU = (KsefAdditionalSettingsAdditionalFieldsOfItems_PKWiUEnum)(repository.GetValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_PKWiU) ?? 0);
            positionAdditionalFields_CN = (KsefAdditionalSettingsAdditionalFieldsOfItems_CNEnum)(repository.GetValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_CN) ?? 0);
            positionAdditionalFields_PKOB = (KsefAdditionalSettingsAdditionalFieldsOfItems_PKOBEnum)(repository.GetValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_PKOB) ?? 0);
            positionAdditionalFields_Index = (KsefAdditionalSettingsAdditionalFieldsOfItems_IndexEnum)(repository.GetValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_Index) ?? 0);
            positionAdditionalFields_ExciseTaxAmount = (KsefAdditionalSettingsAdditionalFieldsOfItems_ExciseTaxAmountEnum)(repository.GetValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_ExciseTaxAmount) ?? 0);
            // The command is created without a can-execute check, so it remains enabled after
            // IsReadOnly becomes true.
            SaveCommand = new DelegateCommand(Save);
        }

        /// <summary>
        /// Each of the six enum properties follows the same pattern: it stores the value and raises
        /// PropertyChanged, with no comparison to the old value.
        /// </summary>
        public KsefAdditionalSettingsAdditionalFieldsOfItems_GtinEnum PositionAdditionalFields_GTIN
        {
            get { return positionAdditionalFields_GTIN; }
            set
            {
                positionAdditionalFields_GTIN = value;
                OnPropertyChanged(nameof(PositionAdditionalFields_GTIN));
            }
        }

        public KsefAdditionalSettingsAdditionalFieldsOfItems_PKWiUEnum PositionAdditionalFields_PKWiU
        {
            get { return positionAdditionalFields_PKWiU; }
            set
            {
                positionAdditionalFields_PKWiU = value;
                OnPropertyChanged(nameof(PositionAdditionalFields_PKWiU));
            }
        }

        public KsefAdditionalSettingsAdditionalFieldsOfItems_CNEnum PositionAdditionalFields_CN
        {
            get { return positionAdditionalFields_CN; }
            set
            {
                positionAdditionalFields_CN = value;
                OnPropertyChanged(nameof(PositionAdditionalFields_CN));
            }
        }

        public KsefAdditionalSettingsAdditionalFieldsOfItems_PKOBEnum PositionAdditionalFields_PKOB
        {
            get { return positionAdditionalFields_PKOB; }
            set
            {
                positionAdditionalFields_PKOB = value;
                OnPropertyChanged(nameof(PositionAdditionalFields_PKOB));
            }
        }

        public KsefAdditionalSettingsAdditionalFieldsOfItems_IndexEnum PositionAdditionalFields_Index
        {
            get { return positionAdditionalFields_Index; }
            set
            {
                positionAdditionalFields_Index = value;
                OnPropertyChanged(nameof(PositionAdditionalFields_Index));
            }
        }

        public KsefAdditionalSettingsAdditionalFieldsOfItems_ExciseTaxAmountEnum PositionAdditionalFields_ExciseTaxAmount
        {
            get { return positionAdditionalFields_ExciseTaxAmount; }
            set
            {
                positionAdditionalFields_ExciseTaxAmount = value;
                OnPropertyChanged(nameof(PositionAdditionalFields_ExciseTaxAmount));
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

        /// <summary>
        /// Writes all six keys whether or not they were edited, each taken from the current
        /// property value.
        /// </summary>
        private void Save()
        {
            // Each key goes in its own call, GTIN first and excise tax last. If one call throws,
            // the keys before it have already been passed to the repository, those after it have
            // not, and IsReadOnly is not set. The short cast hands over the enum's underlying
            // number, the same number the constructor cast from, so a value round-trips unchanged
            // when it fits in a short.
            repository.SaveValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_GTIN, (short)PositionAdditionalFields_GTIN);
            repository.SaveValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_PKWiU, (short)PositionAdditionalFields_PKWiU);
            repository.SaveValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_CN, (short)PositionAdditionalFields_CN);
            repository.SaveValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_PKOB, (short)PositionAdditionalFields_PKOB);
            repository.SaveValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_Index, (short)PositionAdditionalFields_Index);
            repository.SaveValue(KsefAdditionalSettingsEnum.PositionAdditionalFields_ExciseTaxAmount, (short)PositionAdditionalFields_ExciseTaxAmount);
            // Reached only after all six SaveValue calls return. Nothing in this class sets
            // IsReadOnly back to false.
            IsReadOnly = true;
        }
    }
}
