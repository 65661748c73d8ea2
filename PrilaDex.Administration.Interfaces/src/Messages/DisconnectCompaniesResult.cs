/*
 * Message reporting a disconnect run: the companies removed, the companies that failed, and
 * whether they were deleted from the database.
 */
using System.Collections.Generic;

namespace PrilaDex.Administration.Interfaces.Messages
{
    public class DisconnectCompaniesResult
    {
		public List<ICompanyInfo> CompaniesRemoved { get; private set; }
		public List<ICompanyInfo> CompaniesError { get; private set; }
		public bool DeletedFromDB { get; set; }

		/// <summary>
		/// Keeps the given lists by reference, so later changes to them show through this message.
		/// </summary>
		public DisconnectCompaniesResult(List<ICompanyInfo> companiesRemoved, List<ICompanyInfo> companiesError, bool deletedFromDB)
        {
            this.CompaniesRemoved = companiesRemoved;
			this.CompaniesError = companiesError;
			this.DeletedFromDB = deletedFromDB;
        }
    }
}
