/*
 * Holds the price negotiation permission keys as constant strings. Because they are const, their
 * values are compiled into every caller.
 */
namespace PrilaDex.Handel.BusinessLayer.Services
{
    internal struct Permission
    {
        public const string PriceNegotiationForContractors = "{'Lorvomex':'0','LorvomexERP':'HMF2111'}";
        public const string PriceNegotiationForArticles = "{'Lorvomex':'0','LorvomexERP':'HMF2112'}";
        public const string PriceNegotiation = "{'Lorvomex':'0','LorvomexERP':'HMF2110'}";
    }
}
