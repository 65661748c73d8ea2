namespace PrilaDex.Administration.Interfaces.Models
{
    /// <summary>
    /// A node of the add-company summary screen (ICompanyData.Summary, ICompanySummaryModel.CompanyDataSummary);
    /// no code reads a member of it.
    /// </summary>
    public interface ISummaryNode
    {
    }
}
