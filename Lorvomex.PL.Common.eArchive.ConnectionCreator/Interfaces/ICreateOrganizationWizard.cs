using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces
{
    /// <summary>
    /// Asks the user for a new organization's data and creates it in the cloud; null when the user
    /// gives up or the cloud refuses.
    /// </summary>
    public interface ICreateOrganizationWizard
    {
        CreateOrganizationResponseDTO ShowWizard(string nip, string companyName);
    }
}
