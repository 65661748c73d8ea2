using System;

namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// Lets the user change the company from the company list: openAction opens the chosen company, closeAction closes the
    /// current one.
    /// </summary>
    public interface IChangeCompanyListUIService
    {
        void ChangeCompany(Action<string, string, string, string> openAction, Action closeAction);
    }
}
