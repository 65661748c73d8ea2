using System;
using System.Configuration;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// The card index features switched on in the application's settings: an appSettings entry named
    /// after the switch, "true" or "false"; a switch that is not set is off.
    /// </summary>
    public class CardIndexFeaturesSwitch : ICardIndexFeaturesSwitch
    {
        public bool AdditionalFieldsAvailable => IsOn(nameof(AdditionalFieldsAvailable));

        public bool ViewLayoutManagementAvailable => IsOn(nameof(ViewLayoutManagementAvailable));

        public bool NewFormsCardIndexAvailable => IsOn(nameof(NewFormsCardIndexAvailable));

        public bool AllowNewFilterExcel => IsOn(nameof(AllowNewFilterExcel));

        public bool UseAlternativeView => IsOn(nameof(UseAlternativeView));

        private static bool IsOn(string name)
        {
            return bool.TryParse(ConfigurationManager.AppSettings[name], out bool value) && value;
        }
    }

    /// <summary>
    /// The view a card index opens in, from the application's settings: the appSettings entry
    /// "CardIndexView.&lt;name&gt;" holds New, Old, Both or Hidden; a card index without one opens in
    /// the new view.
    /// </summary>
    public class CardIndexViewSelector : ICardIndexViewSelector
    {
        public CardIndexViewVisibility GetViewVisibility(string cardIndexName)
        {
            return Enum.TryParse(ConfigurationManager.AppSettings["CardIndexView." + cardIndexName], true, out CardIndexViewVisibility visibility)
                ? visibility
                : CardIndexViewVisibility.New;
        }
    }
}
