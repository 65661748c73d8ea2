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
    }
}
