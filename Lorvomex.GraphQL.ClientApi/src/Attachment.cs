using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Reprezentuje załącznik, czyli dokument przypisany do faktury z serwisu FileHub
    /// </summary>
    [Description("Reprezentuje załącznik, czyli dokument przypisany do faktury z serwisu FileHub")]
    public class Attachment
    {
        /// <summary>
        /// Id załącznika
        /// </summary>
        [Description("Id załącznika")]
        public System.Guid? Id{ get; set; }

        /// <summary>
        /// Id firmy
        /// </summary>
        [Description("Id firmy")]
        public System.Guid? CompanyId{ get; set; }

        /// <summary>
        /// Guid użytkownika tworzącego załącznik
        /// </summary>
        [Description("Guid użytkownika tworzącego załącznik")]
        public System.Guid? CreatedBy{ get; set; }

        /// <summary>
        /// Guid użytkownika ostatnio modyfikującego załącznik
        /// </summary>
        [Description("Guid użytkownika ostatnio modyfikującego załącznik")]
        public System.Guid? ModifiedBy{ get; set; }

        /// <summary>
        /// Email użytkownika tworzącego załącznik
        /// </summary>
        [Description("Email użytkownika tworzącego załącznik")]
        public string CreatedByEmail{ get; set; }

        /// <summary>
        /// Email użytkownika ostatnio modyfikującego załącznik
        /// </summary>
        [Description("Email użytkownika ostatnio modyfikującego załącznik")]
        public string ModifiedByEmail{ get; set; }

        /// <summary>
        /// Nazwa pliku
        /// </summary>
        [Description("Nazwa pliku")]
        public string FileName{ get; set; }

        /// <summary>
        /// Data utworzenia
        /// </summary>
        [Description("Data utworzenia")]
        public System.DateTime? CreatedAt{ get; set; }

        /// <summary>
        /// Data modyfikacji
        /// </summary>
        [Description("Data modyfikacji")]
        public System.DateTime? ModifiedAt{ get; set; }

        /// <summary>
        /// True - jeśli załącznik jest publiczny
        /// </summary>
        [Description("True - jeśli załącznik jest publiczny")]
        public bool? IsPublic{ get; set; }

        /// <summary>
        /// Rozmiar załącznika
        /// </summary>
        [Description("Rozmiar załącznika")]
        public Int64? Size{ get; set; }

        /// <summary>
        /// ID faktury nadany przez Lorvomex KSeF
        /// </summary>
        [Description("ID faktury nadany przez Lorvomex KSeF")]
        public System.Guid? InvoiceId{ get; set; }

        /// <summary>
        /// Żródło załącznika
        /// </summary>
        [Description("Żródło załącznika")]
        public global::Lorvomex.GraphQL.ClientApi.SourceSystem? SourceSystem{ get; set; }

        /// <summary>
        /// Status potwierdzenia załącznika
        /// </summary>
        [Description("Status potwierdzenia załącznika")]
        public global::Lorvomex.GraphQL.ClientApi.AttachmentConfirmationStatus? ConfirmationStatus{ get; set; }

        /// <summary>
        /// Typ potwierdzenia załacznika
        /// </summary>
        [Description("Typ potwierdzenia załacznika")]
        public global::Lorvomex.GraphQL.ClientApi.AttachmentConfirmationType? ConfirmationType{ get; set; }
    }
}
