/*
 * Reads the FA3StartDate setting once, in the constructor, exposes it to bindings as an enum, and
 * writes it back through SaveCommand. The command has no can-execute check, so setting IsReadOnly
 * does not by itself stop another save; the view's bindings decide what stays usable.
 */
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Enums;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The KSeF additional-settings panel of FA3StartDate: the stored values (0 when never saved),
    /// saved through IKsefAdditionalSettingsRepository. The panel is editable until a save
    /// succeeds; after it the panel is read-only.
    /// </summary>
    public class KsefAdditionalSettingsFA3StartDateViewModel : ViewModelBase
    {
        private readonly IKsefAdditionalSettingsRepository repository;
        private KsefAdditionalSettingsFA3StartDateEnum fA3StartDate;
        private bool isReadOnly;

        public KsefAdditionalSettingsFA3StartDateViewModel(IKsefAdditionalSettingsRepository repository)
        {
            this.repository = repository;
            // The stored short is cast to the enum: a stored 1 becomes enum value 1, and a missing
            // value gives 0.
            fA3StartDate = (KsefAdditionalSettingsFA3StartDateEnum)(repository.GetValue(KsefAdditionalSettingsEnum.FA3StartDate) ?? 0);
            SaveCommand = new DelegateCommand(Save);
        }

        public KsefAdditionalSettingsFA3StartDateEnum FA3StartDate
        {
            get { return fA3StartDate; }
            set
            {
                fA3StartDate = value;
                OnPropertyChanged(nameof(FA3StartDate));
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
            // Saved as the enum's short value, the same form read in the constructor; IsReadOnly
            // changes only once SaveValue has returned.
            repository.SaveValue(KsefAdditionalSettingsEnum.FA3StartDate, (short)FA3StartDate);
            IsReadOnly = true;
        }
    }
}
