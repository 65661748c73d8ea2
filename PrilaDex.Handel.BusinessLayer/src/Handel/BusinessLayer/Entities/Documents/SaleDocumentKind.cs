namespace PrilaDex.Handel.BusinessLayer.Entities.Documents
{
    using Microsoft.SqlServer.Server;
    using System.ComponentModel.DataAnnotations;

    using PrilaDex.Common.Interfaces;
    using PrilaDex.Common.Interfaces.Attributes;
    using PrilaDex.Common.Interfaces.Entities;
    using PrilaDex.Handel.BusinessLayer.Interfaces;

    /// <summary>
    /// A document kind for sale documents. It has the same shape as the other ICartIndexKind
    /// classes, so a change to one of them usually has to be made to all of them to keep them in
    /// line.
    /// </summary>
    public class SaleDocumentKind : ICartIndexKind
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
