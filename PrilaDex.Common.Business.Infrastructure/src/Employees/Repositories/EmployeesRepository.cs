/*
 * Reads employee summaries from the Common database, either as a deferred query over the
 * EmployeeShortView mapping or by raw SQL matching a bank account number.
 */
using PrilaDex.Common.Application;
using PrilaDex.Common.Business.Infrastructure.DAL;
using PrilaDex.Common.Business.Interfaces.Employees.DTO;
using PrilaDex.Common.Business.Interfaces.Employees.Repositories;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.Employees.Repositories
{
	public class EmployeesRepository : IEmployeesRepository
	{
		/// <summary>
		/// Spaces are stripped from stored account numbers and the parameter follows a leading
		/// wildcard, so this is a suffix match: input "12 3456" becomes "123456" and matches any
		/// account ending in those digits.
		/// </summary>
		private const string GetEmployeeShortDTOsByBankAccountQuery =
			@"SELECT 
				esv.Id AS Id, 
				esv.Shortcut AS Shortcut, 
				esv.Name AS Name, 
				esv.Pesel AS Pesel, 
				esv.Position AS Position, 
				esv.Active as IsActive
			FROM SSCommon.STAccounts acc
			INNER JOIN SSCommon.STPersons per ON per.BankingInfoGuid = acc.BankingInfosGuid
			INNER JOIN SSCommon.STEmployees emp ON emp.PersonGuid = per.Guid
			INNER JOIN Common.EmployeeShortView esv ON esv.Id = emp.Id
			WHERE REPLACE(acc.AccountNo, ' ', '') LIKE '%' + @accountNumber";


		/// <summary>
		/// Zwraca dane będące odwzorowaniem widoku EmployeeShortView (Common) pobrane za pomocą WorkingContext.
		/// </summary>
		/// <returns> Kolekcja obiektów EmployeeShortDTO.</returns>
		public IQueryable<EmployeeShortDTO> GetEmployeeShortDTOs(WorkingContext workingContext)
		{
			// The context comes from workingContext and is not disposed here, since the returned
			// query runs only when the caller enumerates it; AsNoTracking leaves the results
			// untracked for saving.
			return workingContext.Resolve(() => new CommonDbContext())
				.Set<EmployeeShortDTO>()
				.AsNoTracking();
		}

		public List<EmployeeShortDTO> GetEmployeeShortDTOsByBankAccount(string accountNumber)
		{
			SqlParameter accountNumberSqlParameter = new SqlParameter(@"@accountNumber", System.Data.SqlDbType.VarChar);
			// A null accountNumber throws here, before any database call.
			accountNumberSqlParameter.Value = accountNumber.Replace(" ", "");

			using(CommonDbContext context = new CommonDbContext())
			{
				return context.Database.SqlQuery<EmployeeShortDTO>(GetEmployeeShortDTOsByBankAccountQuery, accountNumberSqlParameter).ToList();
			}
		}
	}
}
