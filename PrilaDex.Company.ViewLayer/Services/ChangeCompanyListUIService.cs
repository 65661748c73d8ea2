using System;
using PrilaDex.Company.Interfaces.Services;

namespace PrilaDex.Company.ViewLayer.Services
{
    /// <summary>
    /// The change of company from the company list. The company list window it opens is not in the repository.
    /// </summary>
    public class ChangeCompanyListUIService : IChangeCompanyListUIService
    {
        public void ChangeCompany(Action<string, string, string, string> openAction, Action closeAction)
        {
            throw new NotSupportedException("The company list window of the change of company is not in the repository.");
        }
    }
}
