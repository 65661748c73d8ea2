using Prism.Events;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.Common.Application.ViewModels.CardIndex;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO.Departments;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// Card index "Oddziały KSeF": the rows of the KSeF departments queryable source with the command
    /// plugins and plugins registered for its rows. No table is named for its refresh notices.
    /// </summary>
    public class KSeFDepartmentsCardIndexViewModel : CardIndexViewModel
    {
        public KSeFDepartmentsCardIndexViewModel(ICardIndexQueryableSource<HmKSeFDepartmentsCardIndexDTO> source, ICommandPlugin<HmKSeFDepartmentsCardIndexDTO>[] commands,
            ICardIndexPlugin<HmKSeFDepartmentsCardIndexDTO>[] plugins, ICommonLayoutSettingsService commonLayoutSettingsService, IBasUpdateSubscription basUpdateSubscription,
            ICardIndexMenuOperationsRegister cardIndexMenuOperationsRegister, IEventAggregator eventAggregator, IApplicationInfo applicationInfo, ICardIndexFeaturesSwitch featuresSwitch)
            : base(source, commands, plugins, commonLayoutSettingsService, basUpdateSubscription, "Oddziały KSeF", null, cardIndexMenuOperationsRegister,
                  eventAggregator, applicationInfo, featuresSwitch)
        {
        }
    }
}
