using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Związek między użytkownikiem, tenantem i profilem w systemie PDP
    /// </summary>
    [Description("Związek między użytkownikiem, tenantem i profilem w systemie PDP")]
    public class UserTenantProfile
    {
        /// <summary>
        /// Profil
        /// </summary>
        [Description("Profil")]
		public AvailableProfile AvailableProfile { get; set; }
        /// <summary>
        /// ID profilu
        /// </summary>
        [Description("ID profilu")]
		public Guid? AvailableProfileId { get; set; }
        /// <summary>
        /// ID użytkownika
        /// </summary>
        [Description("ID użytkownika")]
		public Guid? UserId { get; set; }
        /// <summary>
        /// Użytkownik
        /// </summary>
        [Description("Użytkownik")]
		public User User { get; set; }
        /// <summary>
        /// ID konta
        /// </summary>
        [Description("ID konta")]
		public Guid? TenantId { get; set; }
        /// <summary>
        /// Konto
        /// </summary>
        [Description("Konto")]
		public TenantResponse Tenant { get; set; }
        /// <summary>
        /// ID aplikacji
        /// </summary>
        [Description("ID aplikacji")]
		public Guid? ApplicationId { get; set; }
        /// <summary>
        /// Aplikacja
        /// </summary>
        [Description("Aplikacja")]
		public Application Application { get; set; }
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
