using System;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Diagnostics
{
    using System.ComponentModel;

    /// <summary>
    /// Wiersz tabeli
    /// </summary>
    [Serializable]
    public class PermissionWithFunctionalityStatusRow : LicenceFunctionalityStatusRow
    {
        /// <summary>
        /// Nuzwa operacji
        /// </summary>
        [DisplayName("Nazwa operacji")]
        public string OperationName { get; set; }

        /// <summary>
        /// Skrót operacji
        /// </summary>
        [DisplayName("Skrót operacji")]
        public string OperationShortcut { get; set; }

        /// <summary>
        /// Guid operacji
        /// </summary>
        [DisplayName("Guid operacji")]
        public Guid OperationGuid { get; set; }

        /// <summary>
        /// Moduł operacji
        /// </summary>
        [DisplayName("Moduł")]
        public string OperationModule { get; set; }

        /// <summary>
        /// Grupa operacji
        /// </summary>
        [DisplayName("Grupa operacji")]
        public string OperationGroup { get; set; }

        /// <summary>
        /// Dostępna funkcjonalność według licencji
        /// </summary>
        [DisplayName("Dostęp wg licencji")]
        public bool PermissionAvailable { get; set; }

        /// <summary>
        /// Efektywny dostęp do operacji zgodnie z licencjami i uprawnieniami.
        /// </summary>
        [DisplayName("Efektywny dostęp")]
        public bool OperationAccess { get; set; }
    }
}
