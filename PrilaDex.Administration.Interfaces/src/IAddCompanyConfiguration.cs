/*
 * Configures the add-company flow with a set of allowed operation kinds and whether the
 * licensed-company option is shown.
 */
using System.Collections.Generic;

namespace PrilaDex.Administration.Interfaces
{
    public interface IAddCompanyConfiguration
    {
        HashSet<OperationType> AddCompanyAvailableOperations { get; }
        bool CompanyLicencedOptionVisible { get; set; }
    }
}
