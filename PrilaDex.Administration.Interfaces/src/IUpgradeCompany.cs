/*
 * Upgrades a company from wizard data, also joining it when needed unless joinIfNeed is false.
 */
using PrilaDex.Administration.Interfaces.Models;

namespace PrilaDex.Administration.Interfaces
{
    public interface IUpgradeCompany
    {
        bool UpgradeCompany(IAddCompanyData data, bool joinIfNeed = true);
    }
}
