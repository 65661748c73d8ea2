using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Dane kontrahenta
    /// </summary>
    [Description("Dane kontrahenta")]
    public class ContractorsDto
    {
        /// <summary>
        /// Id firmy
        /// </summary>
        [Description("Id firmy")]
        public System.Guid? CompanyId{ get; set; }

        /// <summary>
        /// Numer NIP
        /// </summary>
        [Description("Numer NIP")]
        public string Identifier{ get; set; }

        /// <summary>
        /// Nazwa kontrahenta
        /// </summary>
        [Description("Nazwa kontrahenta")]
        public string Name{ get; set; }

        /// <summary>
        /// Typ kontrahenta jako dostawcy towaru/usługi
        /// </summary>
        [Description("Typ kontrahenta jako dostawcy towaru/usługi")]
        public int? SupplierType{ get; set; }

        /// <summary>
        /// Lista kont kontrahenta oraz wyniki sprawdzenia na białej liście
        /// </summary>
        [Description("Lista kont kontrahenta oraz wyniki sprawdzenia na białej liście")]
        public global::Lorvomex.GraphQL.ClientApi.WhiteListStatusDtoModel WhiteListStatus{ get; set; }

        /// <summary>
        /// Lista adresów email powiązanych z kontrahentem
        /// </summary>
        [Description("Lista adresów email powiązanych z kontrahentem")]
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsEmail> Emails{ get; set; }

        /// <summary>
        /// Lista telefonów powiązanych z kontrahentem
        /// </summary>
        [Description("Lista telefonów powiązanych z kontrahentem")]
        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsPhone> Phones{ get; set; }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
        public System.Guid? Id{ get; set; }

        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [Description("Data utworzenia rekordu")]
        public System.DateTime? CreatedAt{ get; set; }

        /// <summary>
        /// Email użytkownika, który utworzył rekord
        /// </summary>
        [Description("Email użytkownika, który utworzył rekord")]
        public string CreatedBy{ get; set; }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
        public System.DateTime? ModifiedAt{ get; set; }

        /// <summary>
        /// Email użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("Email użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy{ get; set; }
    }
}
