using DevExpress.Mvvm;
using PrilaDex.Company.Interfaces.Repositories;
using PrilaDex.Company.Interfaces.Services;

namespace PrilaDex.Company.ApplicationLayer.ViewModel
{
    /// <summary>
    /// The model of the currency management view, made by the company module with the currency repository, the message
    /// box service and the exception log; the view is not in the repository and nothing reads a member of the model.
    /// </summary>
    public class CurrencyManagementViewModel
    {
        private readonly ICurrencyRepository currencyRepository;
        private readonly IMessageBoxService messageBoxService;
        private readonly IExceptionLogService exceptionLogService;

        public CurrencyManagementViewModel(ICurrencyRepository currencyRepository, IMessageBoxService messageBoxService, IExceptionLogService exceptionLogService)
        {
            this.currencyRepository = currencyRepository;
            this.messageBoxService = messageBoxService;
            this.exceptionLogService = exceptionLogService;
        }
    }
}
