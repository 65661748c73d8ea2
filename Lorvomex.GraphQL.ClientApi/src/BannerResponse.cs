using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Baner informacyjny wyświetlany użytkownikom systemu
    /// </summary>
    [Description("Baner informacyjny wyświetlany użytkownikom systemu")]
    public class BannerResponse
    {
        /// <summary>
        /// Nazwa baneru
        /// </summary>
        [Description("Nazwa baneru")]
		public string Name { get; set; }
        /// <summary>
        /// Tytuł baneru
        /// </summary>
        [Description("Tytuł baneru")]
		public string Title { get; set; }
        /// <summary>
        /// Opis/treść baneru
        /// </summary>
        [Description("Opis/treść baneru")]
		public string Description { get; set; }
        /// <summary>
        /// Typ baneru (Info, Warning, Alert)
        /// </summary>
        [Description("Typ baneru (Info, Warning, Alert)")]
		public BannerType? BannerType { get; set; }
        /// <summary>
        /// Data i czas rozpoczęcia wyświetlania baneru
        /// </summary>
        [Description("Data i czas rozpoczęcia wyświetlania baneru")]
		public DateTime? StartDateTime { get; set; }
        /// <summary>
        /// Data i czas zakończenia wyświetlania baneru (opcjonalne)
        /// </summary>
        [Description("Data i czas zakończenia wyświetlania baneru (opcjonalne)")]
		public DateTime? EndDateTime { get; set; }
        /// <summary>
        /// System docelowy, w którym baner ma być wyświetlany
        /// </summary>
        [Description("System docelowy, w którym baner ma być wyświetlany")]
		public DestinationSystem? DestinationSystem { get; set; }
        /// <summary>
        /// Flaga określająca czy baner jest w trybie roboczym
        /// </summary>
        [Description("Flaga określająca czy baner jest w trybie roboczym")]
		public bool? IsDraft { get; set; }
        /// <summary>
        /// Status baneru obliczany dynamicznie na podstawie IsDraft, StartDateTime i EndDateTime
        /// </summary>
        [Description("Status baneru obliczany dynamicznie na podstawie IsDraft, StartDateTime i EndDateTime")]
		public BannerStatus? Status { get; set; }
        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
		public Guid? Id { get; set; }
        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [Description("Data utworzenia rekordu")]
		public DateTime? CreatedAt { get; set; }
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
		public string CreatedBy { get; set; }
        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
		public DateTime? ModifiedAt { get; set; }
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
		public string ModifiedBy { get; set; }
    }
}
