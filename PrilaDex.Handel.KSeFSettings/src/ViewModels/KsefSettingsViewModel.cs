/*
 * Backs the KSeF send-settings screen at three levels: per department, per document type and
 * global. LoadData fills the department and document-type lists from IKsefSettingsService, selects
 * the first item of each and reads the global setting. That setting is a pair of an auto-send mode
 * and an integer, which the service unpacks into four recipient flags. SaveChanges reverses this.
 * It builds setting objects from every bound item's AutoSend, packs the four flags back into one
 * integer and saves all three levels. The screen starts read-only, Edit unlocks it, and Cancel
 * relocks it and reloads.
 */
using Prism.Commands;
using Prism.Events;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.Entities;
using PrilaDex.Handel.KSeFSettings.Interfaces;
using PrilaDex.Handel.KSeFSettings.Models;
using System.Collections.ObjectModel;
using System.Linq;

namespace PrilaDex.Handel.KSeFSettings.ViewModels
{
    public class KsefSettingsViewModel : ViewModelBase
    {
        private readonly IEventAggregator eventAggregator;
        private readonly IKsefSettingsService ksefSettingsService;

        private Department selectedDepartment;
        private DocumentType selectedDocumentType;
        private bool isReadOnly;

        private PrilaDex.HandelBusinessLayer.Enums.KsefAutoSendEnum globalAutoSend;
        private bool sendToCompanies;
        private bool sendToNaturalPersons;
        private bool sendToPersonsCompanies;
        private bool sendToUnregisteredContractors;

        /// <summary>
        /// Compared with SettingsType values in MainDescription. Any value other than Department or
        /// DocumentType shows the global description.
        /// </summary>
        private int selectedTab;

        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public KsefSettingsViewModel(IEventAggregator eventAggregator, IKsefSettingsService ksefSettingsService)
        {
            this.eventAggregator = eventAggregator;
            this.ksefSettingsService = ksefSettingsService;

            IsReadOnly = true;
            SaveCommand = new DelegateCommand(SaveChanges);
            EditCommand = new DelegateCommand(() => { IsReadOnly = false; });
            CancelCommand = new DelegateCommand(CancelChanges);

            LoadData();
            OnPropertyChanged(nameof(IsReadOnly));
        }

        private void LoadData()
        {
            // Each load builds new collections and replaces the objects the grid may have edited.
            // This is how Cancel throws away unsaved changes. Selection resets to the first item,
            // or null when a list is empty.
            Departments = new ObservableCollection<Department>(ksefSettingsService.GetDepartments());
            OnPropertyChanged(nameof(Departments));
            SelectedDepartment = Departments.Count > 0 ? Departments[0] : null;

            DocumentTypes = new ObservableCollection<DocumentType>(ksefSettingsService.GetDocumentTypes());
            OnPropertyChanged(nameof(DocumentTypes));
            SelectedDocumentType = DocumentTypes.Count > 0 ? DocumentTypes[0] : null;

            // Item1 is the global auto-send mode. Item2 is the packed integer of recipient groups
            // that the next call unpacks.
            var globalSetting = ksefSettingsService.GetKSeFGlobalAutoSend();
            GlobalAutoSend = globalSetting.Item1;
            // C# requires ref arguments to be definitely assigned, so the locals start as false
            // before the service overwrites them.
            bool sendToCompanies = false, sendToPersons = false, sendToBoth = false, sendToZNumber = false;
            ksefSettingsService.SendInvoicesTo_MapIntToBools(globalSetting.Item2, ref sendToCompanies, ref sendToPersons, ref sendToBoth, ref sendToZNumber);
            SendInvoicesToCompanies = sendToCompanies;
            SendInvoicesToNaturalPersons = sendToPersons;
            SendInvoicesToPersonsCompanies = sendToBoth;
            SendInvoicesToUnregisteredContractors = sendToZNumber;
        }

        public ObservableCollection<Department> Departments { get; set; }
        public ObservableCollection<DocumentType> DocumentTypes { get; set; }

        public Department SelectedDepartment
        {
            get => selectedDepartment;
            set
            {
                selectedDepartment = value;
                OnPropertyChanged(nameof(SelectedDepartment));
                // MainDescription embeds the selected department's Shortcut, so it must be
                // re-raised whenever the selection changes.
                OnPropertyChanged(nameof(MainDescription));
            }
        }

        public DocumentType SelectedDocumentType
        {
            get => selectedDocumentType;
            set
            {
                selectedDocumentType = value;
                // Re-raises MainDescription for the same reason, since it also embeds the document
                // type Code.
                OnPropertyChanged(nameof(SelectedDocumentType));
                OnPropertyChanged(nameof(MainDescription));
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
        public PrilaDex.HandelBusinessLayer.Enums.KsefAutoSendEnum GlobalAutoSend
        { get => globalAutoSend; set { globalAutoSend = value; OnPropertyChanged(nameof(GlobalAutoSend)); } }

        public bool SendInvoicesToCompanies
        { get => sendToCompanies; set { sendToCompanies = value; OnPropertyChanged(nameof(SendInvoicesToCompanies)); } }
        public bool SendInvoicesToNaturalPersons
        { get => sendToNaturalPersons; set { sendToNaturalPersons = value; OnPropertyChanged(nameof(SendInvoicesToNaturalPersons)); } }
        public bool SendInvoicesToPersonsCompanies
        { get => sendToPersonsCompanies; set { sendToPersonsCompanies = value; OnPropertyChanged(nameof(SendInvoicesToPersonsCompanies)); } }
        public bool SendInvoicesToUnregisteredContractors
        { get => sendToUnregisteredContractors; set { sendToUnregisteredContractors = value; OnPropertyChanged(nameof(SendInvoicesToUnregisteredContractors)); } }

        public int SelectedTab
        {
            get => selectedTab;
            set
            {
                // Unlike the custom-fields screen, the value is stored as given. MainDescription
                // is refreshed because its text depends on the tab.
                selectedTab = value;
                OnPropertyChanged(nameof(SelectedTab));
                OnPropertyChanged(nameof(MainDescription));
            }
        }

        public string MainDescription
        {
            get
            {
                // With no selection, the null-conditional yields null and concatenation treats it
                // as empty. Example: the Department tab with SelectedDepartment null shows just
                // the prefix text.
                switch (SelectedTab)
                {
                    case (int)SettingsType.Department: return "Ustawienia wysyłki dla działu " + SelectedDepartment?.Shortcut;
                    case (int)SettingsType.DocumentType: return "Ustawienia wysyłki dla typu " + SelectedDocumentType?.Code;
                    default: return "Ustawienia wysyłki globalne";
                }
            }
        }

        private void SaveChanges()
        {
            // Every department is sent, whether or not it changed, using the AutoSend value edited
            // on the bound Department object.
            var departmentSettings = Departments.Select(a => new DepartmentKsefSetting { DepartmentId = a.Id, AutoSend = a.AutoSend }).ToList();
            ksefSettingsService.SaveDepartmentsKsefSettings(departmentSettings);

            var docTypeSettings = DocumentTypes.Select(a => new DocumentTypeKsefSetting { DocumentTypeId = a.Id, AutoSend = a.AutoSend }).ToList();
            ksefSettingsService.SaveDocumentTypesKsefSettings(docTypeSettings);

            // The four flags are packed into one integer by the service, the reverse of
            // SendInvoicesTo_MapIntToBools in LoadData.
            int sendInvoicesTo = ksefSettingsService.SendInvoicesTo_MapBoolsToInt(SendInvoicesToCompanies, SendInvoicesToNaturalPersons, SendInvoicesToPersonsCompanies, SendInvoicesToUnregisteredContractors);
            ksefSettingsService.SaveKSeFGlobalAutoSend(GlobalAutoSend, sendInvoicesTo);

            // The lock is set only after all three saves return. An exception in any of them
            // leaves the screen editable.
            IsReadOnly = true;
        }

        private void CancelChanges()
        {
            IsReadOnly = true;
            // Reloading replaces every collection and flag with stored values, dropping edits made
            // since Edit.
            LoadData();
        }
    }
}
