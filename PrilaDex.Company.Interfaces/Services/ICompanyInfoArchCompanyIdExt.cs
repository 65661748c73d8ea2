namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// Adds the archive company id and the systems the company is connected with.
    /// </summary>
    public interface ICompanyInfoArchCompanyIdExt : ICompanyInfo
    {
        string ArchCompanyId { get; set; }

        string ConnectedWithSystems { get; }
    }
}
