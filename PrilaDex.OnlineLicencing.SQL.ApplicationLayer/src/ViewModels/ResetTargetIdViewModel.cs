namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels
{
    using System;
    using PrilaDex.Common.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;

    /// <summary>
    /// Dialog do resetowania TargetId
    /// </summary>
    [DevExpress.Mvvm.DataAnnotations.POCOViewModel]
    public class ResetTargetIdViewModel : DevExpress.Mvvm.ViewModelBase
    {
        private readonly IResetTargetIdTool resetTargetIdTool;
        private readonly IShowMessage showMessage;
        private readonly IRegistrationDataRepository registrationDataRepository;

        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="ResetTargetIdViewModel" />.
        /// </summary>
        /// <param name="resetTargetIdTool">IResetTargetIdTool Asystent resetowania targetId</param>
        /// <param name="showMessage">IShowMessage Asystent wyświetlania okienek komunikatów</param>
        /// <param name="registrationDataRepository">IRegistrationDataRepository Asystent pozyskiwania historii rejestracji</param>
        public ResetTargetIdViewModel(
            IResetTargetIdTool resetTargetIdTool,
            IShowMessage showMessage,
            IRegistrationDataRepository registrationDataRepository)
        {
            this.resetTargetIdTool = resetTargetIdTool;
            this.showMessage = showMessage;
            this.registrationDataRepository = registrationDataRepository;

            this.WarningText = "Uwaga! Operacja resetowania TargetId jest nieodwracalna!";
            // The extra warning appears only when registered licence numbers exist, because a new
            // TargetId means registering different serial numbers.
            var registerData = registrationDataRepository.GetRegistrationData();
            if (registerData != null &&
                registerData.LicencesToRegister != null &&
                registerData.LicencesToRegister.Items.Count > 0)
            {
                this.WarningText = $"{this.WarningText}{Environment.NewLine}Do pracy w modułach na tej bazie konieczna będzie rejestracja innych numerów seryjnych.";
            }

            this.WarningText = $"{this.WarningText}{Environment.NewLine}";
            this.WarningText = $"{this.WarningText}{Environment.NewLine}Zmiany odniosą skutek po przelogowaniu użytkownika.";
        }

        /// <summary>
        /// Gets or sets informacja o tym czy zrobiono backup.
        /// </summary>
        public bool BackupConfirmed { get; set; }

        /// <summary>
        /// Gets or sets treść ostrzeżenia.
        /// </summary>
        public string WarningText { get; set; }

        /// <summary>
        /// Gets or sets wynik dialogu.
        /// </summary>
        public virtual bool? DialogResult { get; set; }

        /// <summary>
        /// Działania do wykonania po naciśnięciu przycisku "Tak".
        /// </summary>
        public void OnYes()
        {
            try
            {
                // DialogResult is set only after a successful reset, so on an error the dialog
                // stays open and shows the message.
                this.resetTargetIdTool.ResetTargetId();
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                this.showMessage.ShowError(ex.Message, this);
            }
        }
    }
}
