/*
 * Loads the company record by running the Retrieve_hm_Company script on the helper's shared
 * connection, passing "A", the table name CompanyMapper reads, and returns the CompanyModel the
 * mapper builds from that data set.
 */
using Lorvomex.PodatekCukrowy.Interfaces.Helpers;
using Lorvomex.PodatekCukrowy.Interfaces.Mappers;
using Lorvomex.PodatekCukrowy.Models;
using static Lorvomex.PodatekCukrowy.SQL.Base.Scripts;

namespace Lorvomex.PodatekCukrowy.DataAdapters
{
    public class CompanyDataAdapter
    {
        private readonly ISqlHelper sqlHelper;
        private readonly ICompanyMapper companyMapper;

        public CompanyDataAdapter(ISqlHelper sqlHelper, ICompanyMapper companyMapper)
        {
            this.sqlHelper = sqlHelper;
            this.companyMapper = companyMapper;
        }

        public CompanyModel GetCompany()
        {
            var result = sqlHelper.GetDataSetCommand(sqlHelper.SqlConnection, default, Retrieve_hm_Company, "A");
            return companyMapper.Map(result);
        }
    }
}
