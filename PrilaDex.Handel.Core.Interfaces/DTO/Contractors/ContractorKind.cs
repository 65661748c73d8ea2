/*
 * Carries one contractor kind as an ICartIndexKind: its Id and card name, plus the document base
 * type, type and series.
 */
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.Core.Interfaces.DTO.Contractors
{
    public class ContractorKind : ICartIndexKind
    {
        public int Id { get; set; }

        public string CardName { get; set; }

        public short DocumentBaseType { get; set; }

        public string DocumentType { get; set; }

        public string DocumentSeries { get; set; }
    }
}
