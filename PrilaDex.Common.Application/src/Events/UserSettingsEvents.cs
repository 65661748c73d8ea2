using PrilaDex.App.Interfaces;

namespace PrilaDex.Common.Application.Events
{
    /// <summary>
    /// Published by a card index when it is loaded; the grid restores its stored layout.
    /// </summary>
    public class RestoreUserSettingsEvent : SimpleEvent
    {
        public RestoreUserSettingsEvent(object source) : base(source)
        {
        }
    }

    /// <summary>
    /// Published by a card index when its frame closes; the grid stores its layout.
    /// </summary>
    public class StoreUserSettingsEvent : SimpleEvent
    {
        public StoreUserSettingsEvent(object source) : base(source)
        {
        }
    }
}
