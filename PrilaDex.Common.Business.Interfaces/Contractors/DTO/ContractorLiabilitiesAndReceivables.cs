namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// What a contractor owes (receivables) and is owed (liabilities).
    /// </summary>
    public class ContractorLiabilitiesAndReceivables
    {
        public int ContractorId { get; set; }

        public decimal? Receivables { get; set; }

        public decimal? Liabilities { get; set; }
    }
}
