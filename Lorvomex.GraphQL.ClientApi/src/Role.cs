using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Rola
    /// </summary>
    [Description("Rola")]
    public class Role
    {
        /// <summary>
        /// Nazwa roli
        /// </summary>
        [Description("Nazwa roli")]
        public string Name{ get; set; }

        /// <summary>
        /// Nazwa systemu, którego dotyczy rola
        /// </summary>
        [Description("Nazwa systemu, którego dotyczy rola")]
        public string SystemType{ get; set; }

        /// <summary>
        /// Nazwa roli przezentowana w aplikacji
        /// </summary>
        [Description("Nazwa roli przezentowana w aplikacji")]
        public string BusinessName{ get; set; }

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
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy{ get; set; }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
        public System.DateTime? ModifiedAt{ get; set; }

        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy{ get; set; }
    }
}
