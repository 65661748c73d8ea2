namespace PrilaDex.Subjects.Interfaces.Contractors.DTO
{
    /// <summary>
    /// The main bank account of a contractor (a row of the view of contractors' main accounts); the code reads none of its columns.
    /// </summary>
    public class ContractorMainBankAccountDTO
    {
        public int Id { get; set; }
    }
}
