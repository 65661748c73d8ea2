using System.Collections.Generic;
using System.Linq;
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.Handel.ApplicationLayer.Services.EArchive
{
    /// <summary>
    /// Maps the sales (Handel) document types to the eArchive invoice kinds. Only the types whose kind
    /// their names make plain are mapped: the VAT invoice (FV..) is the basic invoice (VAT) and its
    /// correction (FK..) the correcting one (KOR), for sale (..S) and, when issued by the buyer, purchase
    /// (..Z). Any other type is not mapped and is not sent.
    /// </summary>
    public class HMeArchiveDictionaryMapper
    {
        private readonly Dictionary<DocumentTypeEnum, RodzajFaktury> documentTypeMapping = new Dictionary<DocumentTypeEnum, RodzajFaktury>
        {
            { DocumentTypeEnum.FVS, RodzajFaktury.VAT },
            { DocumentTypeEnum.FKS, RodzajFaktury.KOR },
            { DocumentTypeEnum.FVZ, RodzajFaktury.VAT },
            { DocumentTypeEnum.FKZ, RodzajFaktury.KOR }
        };

        /// <summary>
        /// The stored codes (DocumentTypeEnum values) of the document types that have an invoice kind.
        /// </summary>
        public List<int> GetDocumentTypeMappingKeys()
        {
            return documentTypeMapping.Keys.Select(x => (int)x).ToList();
        }
    }
}
