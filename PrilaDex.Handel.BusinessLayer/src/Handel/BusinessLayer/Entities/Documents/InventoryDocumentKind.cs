namespace PrilaDex.Handel.BusinessLayer.Entities.Documents
{
    using PrilaDex.Common.Interfaces;
    using PrilaDex.Common.Interfaces.Attributes;
    using PrilaDex.Common.Interfaces.Entities;
    using PrilaDex.Handel.BusinessLayer.Interfaces;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// A document kind for inventory documents, exposed through ICartIndexKind. It has the same
    /// five properties as the other kind classes in this namespace, so code that works through the
    /// interface treats every kind the same way.
    /// </summary>
    public class InventoryDocumentKind : ICartIndexKind
    {

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nazwa rodzaju
        /// </summary>
        public string CardName { get; set; }

        /// <summary>
        /// Bazowy typ dokumentu
        /// </summary>
        public short DocumentBaseType { get; set; }

        /// <summary>
        /// Typ dokumentu
        /// </summary>
        public string DocumentType { get; set; }

        /// <summary>
        /// Seria dokumentu
        /// </summary>
        public string DocumentSeries { get; set; }
    }
}
