using System.Collections.Generic;
using PrilaDex.Administration.Interfaces;

namespace PrilaDex.Administration.ApplicationLayer
{
    /// <summary>
    /// What the add-company wizard offers. Registered once for the application, so a module can
    /// narrow the operations or hide the licence option for everyone who opens the wizard; at the
    /// start every operation is offered and the licence option is shown.
    /// </summary>
    public class AddCompanyConfiguration : IAddCompanyConfiguration
    {
        public AddCompanyConfiguration()
        {
            AddCompanyAvailableOperations = new HashSet<OperationType>
            {
                OperationType.New,
                OperationType.Add,
                OperationType.Restore,
                OperationType.Demo
            };
            CompanyLicencedOptionVisible = true;
        }

        public HashSet<OperationType> AddCompanyAvailableOperations { get; }

        public bool CompanyLicencedOptionVisible { get; set; }
    }
}
