/*
 * Backs the edit screen for KSeF custom fields, with separate lists for document headers and
 * positions. It loads both lists from IKsefCustomFieldsUIService during construction and starts
 * read-only. Edit unlocks the lists, Save writes both back and locks them again, and Cancel locks
 * them and reloads from the database. The grid edits the loaded KsefCustomField objects in place,
 * so Save sends whatever is in them, and Cancel discards it by replacing the collections.
 */
using Prism.Commands;
using Prism.Events;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.KSeFSettings.Interfaces;
using PrilaDex.Handel.KSeFSettings.Models;
using System.Collections.ObjectModel;
using System.Linq;

namespace PrilaDex.Handel.KSeFSettings.ViewModels
{
    public class KsefCustomFieldsListViewModel : ViewModelBase
    {
        private readonly IEventAggregator eventAggregator;
        private readonly IKsefCustomFieldsUIService ksefustomFieldsUIService;

        /// <summary>
        /// This flag is the source of truth for which tab is shown. selectedTab is always derived
        /// from it.
        /// </summary>
        private bool isHeader;
        private KsefCustomField selectedHeader;
        private KsefCustomField selectedPosition;
        private bool isReadOnly;

        private int selectedTab;

        public DelegateCommand RefreshCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public KsefCustomFieldsListViewModel(IEventAggregator eventAggregator, IKsefCustomFieldsUIService ksefustomFieldsUIService)
        {
            this.eventAggregator = eventAggregator;
            this.ksefustomFieldsUIService = ksefustomFieldsUIService;

            IsReadOnly = true;
            IsHeader = true;
            RefreshCommand = new DelegateCommand(LoadData);
            SaveCommand = new DelegateCommand(SaveChanges);
            EditCommand = new DelegateCommand(() => { IsReadOnly = false; });
            CancelCommand = new DelegateCommand(CancelChanges);


            // Loading in the constructor queries the database as soon as the view model is
            // resolved.
            LoadData();
            OnPropertyChanged(nameof(IsReadOnly));
        }

        /// <summary>
        /// Headers and Positions have plain auto setters, so each replacement must be announced by
        /// hand. Otherwise the view keeps showing the old collection. Selection resets to the first
        /// item, or null when a list is empty.
        /// </summary>
        private void LoadData()
        {
            Headers = new ObservableCollection<KsefCustomField>(ksefustomFieldsUIService.GetHeaderActiveCustomFields());
            OnPropertyChanged(nameof(Headers));
            SelectedHeader = Headers.Count > 0 ? Headers[0] : null;

            Positions = new ObservableCollection<KsefCustomField>(ksefustomFieldsUIService.GetPositionActiveCustomFields());
            OnPropertyChanged(nameof(Positions));
            SelectedPosition = Positions.Count > 0 ? Positions[0] : null;
        }

        public bool IsHeader
        {
            get => isHeader;
            set
            {
                isHeader = value;
                // Keeps selectedTab in step with isHeader through the SettingsType values before
                // SelectedTab is notified.
                selectedTab = isHeader ? (int)SettingsType.Header : (int)SettingsType.Position;
                OnPropertyChanged(nameof(SelectedHeader));
                OnPropertyChanged(nameof(SelectedPosition));
                OnPropertyChanged(nameof(MainDescription));
                OnPropertyChanged(nameof(SelectedTab));
            }
        }

        public ObservableCollection<KsefCustomField> Headers { get; set; }
        public ObservableCollection<KsefCustomField> Positions { get; set; }

        public KsefCustomField SelectedHeader
        {
            get => selectedHeader;
            set
            {
                selectedHeader = value;
                OnPropertyChanged(nameof(SelectedHeader));
            }
        }

        public KsefCustomField SelectedPosition
        {
            get => selectedPosition;
            set
            {
                selectedPosition = value;
                OnPropertyChanged(nameof(SelectedPosition));
            }
        }

        public bool IsReadOnly
        {
            get => isReadOnly;
            set
            {
                isReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }
        public int SelectedTab
        {
            get => selectedTab;
            set
            {
                // The assigned value is discarded, and the tab is recomputed from isHeader. Only
                // IsHeader can actually change it.
                selectedTab = isHeader ? (int)SettingsType.Header : (int)SettingsType.Position;
                OnPropertyChanged(nameof(SelectedTab));
            }
        }

        public string MainDescription => "Pola własne KSeF";

        /// <summary>
        /// Headers are saved before positions, each field as its own merge. If a save throws,
        /// IsReadOnly stays false and the screen remains in edit mode.
        /// </summary>
        private void SaveChanges()
        {
            ksefustomFieldsUIService.SaveKsefCustomFields(Headers.ToList());
            ksefustomFieldsUIService.SaveKsefCustomFields(Positions.ToList());
            IsReadOnly = true;
        }

        /// <summary>
        /// The lock is set before the reload, so the fresh lists appear read-only.
        /// </summary>
        private void CancelChanges()
        {
            IsReadOnly = true;
            LoadData();
        }
    }
}
