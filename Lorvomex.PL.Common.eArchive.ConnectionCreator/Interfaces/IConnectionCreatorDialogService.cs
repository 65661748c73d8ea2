using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.API.DTO;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces
{
    /// <summary>
    /// The windows of the connection wizards.
    /// </summary>
    public interface IConnectionCreatorDialogService
    {
        /// <summary>
        /// The organization the user picks for the company; null when cancelled.
        /// </summary>
        CompanyOperationResult SelectOrganization(string companyName, IEnumerable<CompanyOperationResult> organizations);

        /// <summary>
        /// The new organization's data, starting from the company's NIP and name; null when cancelled.
        /// </summary>
        CreateOrganizationOperationArgs AskOrganizationData(string nip, string companyName);

        bool AskQuestion(string message);

        void ShowMessage(string message);
    }
}
