using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Shared-access settings for fetching invoices. Status and UserId are both nullable, so a set
    /// status does not imply a known user.
    /// </summary>
    public class SharedAccess
    {
        /// <summary>
        /// Stan usługi współdzielenia dostępu do pobierania faktur
        /// </summary>
        [Description("Stan usługi współdzielenia dostępu do pobierania faktur")]
        public bool? Status{ get; set; }

        /// <summary>
        /// Adres email użytkownika który ostatni modyfikował działanie usługi
        /// </summary>
        [Description("Adres email użytkownika który ostatni modyfikował działanie usługi")]
        public string LastModifiedBy{ get; set; }

        /// <summary>
        /// Data ostatniej modyfikacji
        /// </summary>
        [Description("Data ostatniej modyfikacji")]
        public System.DateTime? LastModifiedDate{ get; set; }

        /// <summary>
        /// Id użytkownika który udostępnia dostęp do pobierania faktur
        /// </summary>
        [Description("Id użytkownika który udostępnia dostęp do pobierania faktur")]
        public System.Guid? UserId{ get; set; }
    }
}
