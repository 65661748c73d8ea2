using System.Linq;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Payroll.Application
{
    /// <summary>
    /// The payroll's data that customizations apply to: the data (root XPath) that has active
    /// customization definitions.
    /// </summary>
    public class PayrollCustomizationTypesProvider : ICustomizationTypesProvider
    {
        private readonly ICustomizationDefinitionsRepository customizationDefinitionsRepository;

        public PayrollCustomizationTypesProvider(ICustomizationDefinitionsRepository customizationDefinitionsRepository)
        {
            this.customizationDefinitionsRepository = customizationDefinitionsRepository;
        }

        public bool IsDataXPathSupported(string rootXPath)
        {
            return !string.IsNullOrEmpty(rootXPath) && customizationDefinitionsRepository.GetCustomizationDefinitions(rootXPath, true).Any();
        }
    }
}
