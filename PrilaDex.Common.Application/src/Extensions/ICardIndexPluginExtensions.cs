using PrilaDex.App.Interfaces.Events;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Application.Extensions
{
    public static class ICardIndexPluginExtensions
    {
        /// <summary>
        /// Tells the card index the plugin's present ActiveFilter; nothing is sent while the plugin
        /// has no signal manager.
        /// </summary>
        public static void PublishActiveFilterChanged(this ICardIndexPlugin plugin)
        {
            plugin.SignalManager?.Publish(new SideBarFilterChangedEvent(plugin, plugin.ActiveFilter));
        }
    }
}
