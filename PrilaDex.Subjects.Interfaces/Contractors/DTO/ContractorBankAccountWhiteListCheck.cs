namespace PrilaDex.Subjects.Interfaces.Contractors.DTO
{
    /// <summary>
    /// A check of a contractor's bank account against the tax office's white list; the code reads none of its columns.
    /// </summary>
    public class ContractorBankAccountWhiteListCheck
    {
        public int Id { get; set; }
    }
}
