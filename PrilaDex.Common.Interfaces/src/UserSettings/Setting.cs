/*
 * Typed user-setting value with a fallback default, plus the untyped abstract base that lets one
 * container hold settings of mixed types. Reading Value returns the default until something is
 * assigned. Every assignment, even of an equal value, marks the setting as set and raises
 * SettingChanged with the old and new values. SetValue converts any object to the setting's type,
 * so untyped input can be stored.
 */
using System;
using System.Xml.Serialization;

namespace PrilaDex.Common.Interfaces.UserSettings
{
    /// <summary>
    /// Represents UserSettings of <see cref="PrilaDex.Common.Interfaces.UserSettings.Section"/> or <see cref="PrilaDex.Common.Interfaces.UserSettings.Category"/>
    /// </summary>
    public class Setting<TSetting> : Setting
    {
        /// <summary>
        /// Used by Default&lt;T&gt; in the settings containers to give a property its starting
        /// value.
        /// </summary>
        public Setting(TSetting defaultValue) : base()
        {
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Needed for Activator.CreateInstance in InitialiseSettings. The default becomes
        /// default(TSetting): false for bool, 0 for int, null for reference types.
        /// </summary>
        public Setting()
        {
            defaultValue = default(TSetting);
        }

        [XmlIgnore]
        public override Type SettingType { get { return typeof(TSetting); } }

        public TSetting Value
        {
            get
            {
                if (!hasSetValue) return defaultValue;

                return value;
            }
            set
            {
                // The old value is read through the getter, so the first assignment reports the
                // default as OldValue. Example: after new Setting<bool>(true), setting Value =
                // false raises OldValue true and NewValue false.
                var oldValue = Value;
                this.value = value;
                hasSetValue = true;
                // Raised after the fields are updated, so handlers that read Value already see the
                // new one.
                OnSettingChanged(new SettingChangedEventArgs(oldValue, this.value, this));
            }
        }

        private TSetting value;
        private TSetting defaultValue;

        public override object GetValue()
        {
            return Value;
        }

        public override void SetValue(object newValue)
        {
            try
            {
                // Convert.ChangeType turns convertible input into TSetting, for example the string
                // "1" into int 1. Input that cannot be converted, such as a non-numeric string for
                // int, throws.
                Value = (TSetting)Convert.ChangeType(newValue, typeof(TSetting));
            }
            catch (Exception ex)
            {
                // The rethrown message names the value, its runtime type and the target type, and
                // the original exception is kept as InnerException.
                throw new Exception(String.Format("Cannot set value {0} of type {1} to setting of type {2}", newValue, newValue?.GetType(), typeof(TSetting)), ex);
            }
        }

        /// <summary>
        /// Lets a setting be used wherever TSetting is expected; a null setting reference throws
        /// NullReferenceException when dereferenced.
        /// </summary>
        public static implicit operator TSetting(Setting<TSetting> setting)
        {
            return setting.Value;
        }
    }

    /// <summary>
    /// Represents UserSettings of <see cref="PrilaDex.Common.Interfaces.UserSettings.Section"/> or <see cref="PrilaDex.Common.Interfaces.UserSettings.Category"/>
    /// </summary>
    public abstract class Setting
    {
        public abstract object GetValue();
        public abstract void SetValue(object newValue);

        /// <summary>
        /// Name of entity used to recognize this setting
        /// </summary>
        protected string name;
        protected bool hasSetValue;
        protected bool isInitialised;

        /// <summary>
        /// String displayed on UI form as description for this setting
        /// </summary>
        [XmlIgnore]
        public string DisplayName { get; private set; }

        [XmlIgnore]
        public abstract Type SettingType { get; }

        /// <summary>
        /// Internal, so only the containers in this assembly give a setting its property name and
        /// display name.
        /// </summary>
        internal void Initialise(string settingName, string settingDisplayName)
        {
            name = settingName;
            DisplayName = settingDisplayName;
            isInitialised = true;
        }

        /// <summary>
        /// Subscribers receive only the event args, which carry the setting itself in
        /// ChangedSetting.
        /// </summary>
        public event Action<SettingChangedEventArgs> SettingChanged;
        protected virtual void OnSettingChanged(SettingChangedEventArgs eventArgs)
        {
            SettingChanged?.Invoke(eventArgs);
        }
    }
}
