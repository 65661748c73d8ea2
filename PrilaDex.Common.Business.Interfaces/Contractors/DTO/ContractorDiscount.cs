namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// The discount (percent) given to a contractor.
    /// </summary>
    public class ContractorDiscount
    {
        public int ContractorId { get; set; }

        public decimal Discount { get; set; }
    }
}
