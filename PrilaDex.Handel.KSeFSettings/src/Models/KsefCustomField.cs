/*
 * Holds one KSeF custom field: its id, symbol and name, whether it is active, its KSeF symbol and
 * its sending flag.
 */
namespace PrilaDex.Handel.KSeFSettings.Models
{
    using System;

    public class KsefCustomField
    {
        public Guid Id { get; set; }
        public string Symbol { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public string SymbolToKsef { get; set; }
        public bool IsSendToKsef { get; set; }
        public int ExistsInKsefTable { get; set; }
    }
}
