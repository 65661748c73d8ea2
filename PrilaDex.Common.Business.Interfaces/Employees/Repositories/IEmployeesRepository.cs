/*
 * Reads employees in their short form. One method returns an IQueryable for a WorkingContext,
 * which callers can still filter before it runs. The other returns a list for a bank account
 * number.
 */
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Application;
using PrilaDex.Common.Business.Interfaces.Employees.DTO;

namespace PrilaDex.Common.Business.Interfaces.Employees.Repositories
{
    public interface IEmployeesRepository
    {
        IQueryable<EmployeeShortDTO> GetEmployeeShortDTOs(WorkingContext workingContext);

        List<EmployeeShortDTO> GetEmployeeShortDTOsByBankAccount(string accountNumber);
    }
}
