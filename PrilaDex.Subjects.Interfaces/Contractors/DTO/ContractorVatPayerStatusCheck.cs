namespace PrilaDex.Subjects.Interfaces.Contractors.DTO
{
    /// <summary>
    /// A check of a contractor's VAT payer status against the tax office's white list; the code reads none of its columns.
    /// </summary>
    public class ContractorVatPayerStatusCheck
    {
        public int Id { get; set; }
    }
}
