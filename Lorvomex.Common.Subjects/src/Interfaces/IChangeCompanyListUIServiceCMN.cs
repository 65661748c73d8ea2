/*
 * Company-switch UI service that receives two callbacks: an open action taking four strings and a
 * close action.
 */
using System;

namespace Lorvomex.Common.Subjects.Interfaces
{
    public interface IChangeCompanyListUIServiceCMN
    {
        void ChangeCompany(Action<string, string, string, string> openAction, Action closeAction);
    }
}
