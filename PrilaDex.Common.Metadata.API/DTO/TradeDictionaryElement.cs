using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// An element of a trade dictionary (one kept by the trade module, named by its shortcut).
    /// </summary>
    [Serializable]
    public class TradeDictionaryElement : DictionaryElement
    {
        public bool IsVatRegister { get; set; }

        public int DocumentTypeId { get; set; }

        /// <summary>The payment form a register is bound to, if any.</summary>
        public int? PaymentFormId { get; set; }

        /// <summary>The register type of a register or of a payment form.</summary>
        public int RegistryType { get; set; }

        /// <summary>Whether the current user may use the register.</summary>
        public bool UserHasAccess { get; set; }

        /// <summary>Whether a payment form is the client's.</summary>
        public bool Client { get; set; }

        /// <summary>The payment term of a payment form, in days.</summary>
        public int Days { get; set; }

        /// <summary>The sale kind of a price type: 1 gross, 2 net.</summary>
        public int SaleKindId { get; set; }

        /// <summary>The parent element of an element in a tree (a contractor catalog's parent).</summary>
        public int? Position { get; set; }
    }
}
