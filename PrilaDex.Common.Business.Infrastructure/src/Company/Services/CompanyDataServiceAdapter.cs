/*
 * Serves company data through the metadata API's company service interface. It asks the wrapped
 * company service, reached through the Compnay alias, and converts the result with
 * MetadataConvert.
 */
using PrilaDex.Common.Business.Infrastructure.Extensions;
using Compnay = PrilaDex.Company.Interfaces.Services.ICompanyDataService;
namespace PrilaDex.Common.Business.Infrastructure.Company.Services
{
    public class CompanyDataServiceAdapter : PrilaDex.Common.Metadata.API.Services.ICompanyDataService
    {
        private readonly Compnay companyDataService;

        public CompanyDataServiceAdapter(Compnay companyDataService)
        {
            this.companyDataService = companyDataService;
        }

        public PrilaDex.Common.Metadata.API.DTO.Company.CompanyData GetCompanyData()
        {
            return companyDataService.GetCompanyData().MetadataConvert();
        }
    }
}
