/*
 * Adds an ArchCompanyId and a read-only ConnectedWithSystems text to company info.
 */
namespace PrilaDex.Administration.Interfaces
{
    public interface ICompanyInfoArchCompanyIdExt : ICompanyInfo
    {
        string ArchCompanyId { get; set; }

		string ConnectedWithSystems { get; }
    }
}
