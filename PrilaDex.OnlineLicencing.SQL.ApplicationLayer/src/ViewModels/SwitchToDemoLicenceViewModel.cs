namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels
{
    using System;
    using PrilaDex.Common.Interfaces;
    using PrilaDex.Company.Interfaces.Services;
    using PrilaDex.OnlineLicencing.Interfaces;

    /// <summary>
    /// Dialog do przełączania do demo
    /// </summary>
    [DevExpress.Mvvm.DataAnnotations.POCOViewModel]
    public class SwitchToDemoLicenceViewModel : DevExpress.Mvvm.ViewModelBase
    {
        private readonly ISwitchToDemoLicenceTool switchToDemoLicenceTool;
        private readonly IShowMessage showMessage;
        private readonly ICompanyDataService companyDataService;
        private bool backupConfirmed;

        /// <summary>
        /// Gets or sets informacja o tym czy zrobiono backup.
        /// </summary>
        public bool BackupConfirmed
        {
            get { return this.backupConfirmed; }
            set { this.backupConfirmed = value; }
        }

        /// <summary>
        /// Gets or sets wynik dialogu.
        /// </summary>
        public virtual bool? DialogResult { get; set; }

        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="SwitchToDemoLicenceViewModel" />.
        /// </summary>
        /// <param name="switchToDemoLicenceTool">ISwitchToDemoLicenceTool Asystent przełączania do demo</param>
        /// <param name="companyDataService">ICompanyDataService Asystent pozyskiwania danych firmy z bazy</param>
        /// <param name="showMessage">IShowMessage Asystent wyświetlania okienek komunikatów</param>
        public SwitchToDemoLicenceViewModel(
            ISwitchToDemoLicenceTool switchToDemoLicenceTool,
            ICompanyDataService companyDataService,    // Tylko do ustawienia nazwy firmy dla demka :(
            IShowMessage showMessage)
        {
            this.switchToDemoLicenceTool = switchToDemoLicenceTool;
            this.companyDataService = companyDataService;
            this.showMessage = showMessage;
        }

        /// <summary>
        /// Działania do wykonania po naciśnięciu przycisku "Tak".
        /// </summary>
        public void SwitchToDemoLicence()
        {
            try
            {
                // aktualizacja w bazie nazwy firmy i nip
                var companyData = this.companyDataService.GetCompanyData();
                // The company record is switched to the demo name and NIP before the licence
                // switch. If the switch then throws, the record keeps these values.
                companyData.Name = companyData.ShortName = "Demo";
                companyData.Nip = "00-000-000-00";
                this.companyDataService.ModifyCompanyData(companyData);

                this.switchToDemoLicenceTool.SwitchToDemoLicence();
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                this.showMessage.ShowError(ex.Message, this);
            }
        }
    }
}
