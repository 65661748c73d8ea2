using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    /// <summary>
    /// Checks that the archive company id stored for a company belongs to the company of that NIP
    /// in the cloud (ArchCompanyIdVerifierService of Lorvomex.PL.Common.eArchive.Infrastructure).
    /// </summary>
    public interface IArchCompanyIdVerifierService
    {
        bool Verify(string nip, string archCompanyId);

        Task<bool> VerifyAsync(string nip, string archCompanyId);
    }
}
