/*
 * Event data for SettingChanged: the setting that changed, plus its old and new values boxed as
 * objects, so one handler can serve settings of any type.
 */
namespace PrilaDex.Common.Interfaces.UserSettings
{
    public class SettingChangedEventArgs
    {
        public Setting ChangedSetting { get; set; }
        public object NewValue { get; set; }
        public object OldValue { get; set; }

        public SettingChangedEventArgs(object oldValue, object newValue, Setting changedSetting)
        {
            OldValue = oldValue;
            NewValue = newValue;
            ChangedSetting = changedSetting;
        }
    }
}
