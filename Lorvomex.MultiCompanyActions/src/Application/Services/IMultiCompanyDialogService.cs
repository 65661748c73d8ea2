/*
 * Declares the user prompts that the action sets depend on; GetCredentials takes a name, and its
 * isDb flag selects a database login or a company login.
 */
using Lorvomex.MultiCompanyActions.Business.Models.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using System;

namespace Lorvomex.MultiCompanyActions.Application.Services;

public interface IMultiCompanyDialogService
{
    bool DoCopyUserPolicy(string targetCompanyName);
    void GetAdminCredentials(EventHandler<EventArgsLoginChanged> companyLoginChangedHandler);
    ILoginDetails GetCredentials(string companyName, bool isDb);
}
