using Prism.Events;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.Common.Application.ViewModels.CardIndex;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO.History;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// Card index "Historia zmian": the rows of the change history queryable source with the command
    /// plugins (show history, show document/object, select all, reverse selection, refresh) and the
    /// filters side bar registered for its rows. No table is named for its refresh notices.
    /// </summary>
    public class ChangeHistoryCardIndexViewModel : CardIndexViewModel
    {
        public ChangeHistoryCardIndexViewModel(ICardIndexQueryableSource<ChangeHistoryCardIndexDTO> source, ICommandPlugin<ChangeHistoryCardIndexDTO>[] commands,
            ICardIndexPlugin<ChangeHistoryCardIndexDTO>[] plugins, ICommonLayoutSettingsService commonLayoutSettingsService, IBasUpdateSubscription basUpdateSubscription,
            ICardIndexMenuOperationsRegister cardIndexMenuOperationsRegister, IEventAggregator eventAggregator, IApplicationInfo applicationInfo, ICardIndexFeaturesSwitch featuresSwitch)
            : base(source, commands, plugins, commonLayoutSettingsService, basUpdateSubscription, "Historia zmian", null, cardIndexMenuOperationsRegister,
                  eventAggregator, applicationInfo, featuresSwitch)
        {
        }
    }
}
