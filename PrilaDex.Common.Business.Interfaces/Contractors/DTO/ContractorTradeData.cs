namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// The trade data of a contractor: its discount and its receivables and liabilities.
    /// </summary>
    public class ContractorTradeData
    {
        public decimal DiscountPercent { get; set; }

        public decimal? Receivables { get; set; }

        public decimal? Liabilities { get; set; }
    }
}
