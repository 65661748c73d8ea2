/*
 * Keeps a per-form key/value store of state and passes real value changes on to
 * CalculatingConditionsManagers through SetDictionaryData. Keys can be protected: protected keys
 * survive a clearing StoreValues, and registering a key as a user setting protects it. Batch
 * writes in StoreValues run inside an UpdateManagerScope over the same managers. As a
 * user-settings subscriber it saves the values of registered keys and restores boolean values,
 * calling each key's registered setter.
 */
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Formulas;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    class FormStateDictionaryManager : IUserSettingsSubscriber
    {
        readonly CalculatingConditionsManagers _calculatingConditionsManagers;

        /// <summary>
        /// _valuesDictionary holds the state, _userSettingsItems maps a key to the callback invoked
        /// when SetUserSettings restores it, and _protectedItems lists the keys that clearing
        /// keeps.
        /// </summary>
        readonly Dictionary<string, object> _valuesDictionary = new Dictionary<string, object>();
        readonly Dictionary<string, Action<object>> _userSettingsItems = new Dictionary<string, Action<object>>();
        readonly List<string> _protectedItems = new List<string>();

        internal FormStateDictionaryManager(CalculatingConditionsManagers calculatingConditionsManagers)
        {
            _calculatingConditionsManagers = calculatingConditionsManagers;
        }

        /// <summary>
        /// Adds or removes the key so that it appears at most once in _protectedItems.
        /// </summary>
        void ProtectItem(string key, bool isProtected)
        {
            if (_protectedItems.Contains(key))
            {
                if (!isProtected)
                {
                    _protectedItems.Remove(key);
                }
            }
            else
            {
                if (isProtected)
                {
                    _protectedItems.Add(key);
                }
            }
        }

        /// <summary>
        /// Existing values win: the initial value and its protection flag are stored only when the
        /// key is absent, and that store does not notify the calculating managers. The stored value
        /// is returned either way.
        /// </summary>
        internal object InitValue(string key, object initValue, bool isProtected)
        {
            if (!_valuesDictionary.ContainsKey(key))
            {
                SetValue(key, initValue, isProtected, false);
            }
            return _valuesDictionary[key];
        }

        /// <summary>
        /// A null isProtected keeps the key's current protection; only isValueChanged true passes
        /// the value to SetDictionaryData.
        /// </summary>
        internal void SetValue(string key, object val, bool? isProtected, bool isValueChanged)
        {
            _valuesDictionary[key] = val;            
            if (isProtected.HasValue)
            {
                ProtectItem(key, isProtected == true);
            }
            if (isValueChanged)
            {
                _calculatingConditionsManagers.SetDictionaryData(key, val);
            }
        }

        internal void StoreValues(Dictionary<string, object> values, bool dontUpdate, bool clear)
        {
            // With clear false and a null or empty values, nothing happens and no scope is opened.
            if (clear || (values != null && values.Any()))
            {
                using (new Helpers.UpdateManagerScope(_calculatingConditionsManagers, false, false, dontUpdate))
                {
                    if (clear)
                    {
                        // ToList takes a snapshot of the keys, so removing entries inside the loop
                        // does not disturb the enumeration.
                        foreach (string key in _valuesDictionary.Keys.Where(key => !_protectedItems.Contains(key)).ToList())
                        {
                            _valuesDictionary.Remove(key);
                        }
                    }
                    if (values != null)
                    {
                        // Changes are computed after clearing, so a cleared key that comes back
                        // counts as changed. Example: the store holds {a:1 protected, b:2};
                        // StoreValues({a:1, b:2}, clear true) removes b, then reports only b as
                        // changed.
                        Dictionary<string, object> changes = values.Where(x => !_valuesDictionary.ContainsKey(x.Key) || !Object.Equals(_valuesDictionary[x.Key], x.Value)).ToDictionary(x => x.Key, x => x.Value);
                        foreach (var item in values)
                        {
                            SetValue(item.Key, item.Value, null, changes.ContainsKey(item.Key));
                        }
                    }
                }
            }
        }

        internal bool TryGetValue(string key, out object value)
        {
            return _valuesDictionary.TryGetValue(key, out value);
        }

        /// <summary>
        /// With skipExisting true the caller's entries are kept; with false they are overwritten by
        /// stored values.
        /// </summary>
        internal void GetValues(Dictionary<string, object> dictionary, bool skipExisting=true)
        {
            foreach (KeyValuePair<string, object> item in _valuesDictionary)
            {
                if (!skipExisting || !dictionary.ContainsKey(item.Key))
                {
                    dictionary[item.Key] = item.Value;
                }
            }
        }

        /// <summary>
        /// Registering protects the key, so a clearing StoreValues never drops a saved setting.
        /// </summary>
        internal void RegisterSettingItem(string key, Action<object> valueSetter)
        {
            _userSettingsItems[key] = valueSetter;
            ProtectItem(key, true);
        }
        #region IUserSettingsSubscriber

        public bool UseUserSettings => _userSettingsItems.Any();

        public string UserSettingsSubscriberName => nameof(FormStateDictionaryManager);

        public Dictionary<string, object> GetUserSettings()
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            // Registered keys without a stored value are left out of the result.
            foreach (string key in _userSettingsItems.Where(x => _valuesDictionary.ContainsKey(x.Key)).Select(x => x.Key))
            {
                result.Add(key, _valuesDictionary[key]);
            }
            return result;
        }

        public void SetUserSettings(Dictionary<string, object> settings)
        {
            foreach (var item in settings)
            {
                // Only bool values are restored. They are written directly without notifying the
                // calculating managers, and unregistered keys are stored too but get no callback.
                if (item.Value is bool bVal)
                {
                    _valuesDictionary[item.Key] = bVal;
                    if (_userSettingsItems.ContainsKey(item.Key))
                    {
                        _userSettingsItems[item.Key](bVal);
                    }
                }
            }
        }

        public void ApplyUserSettings() { }
        #endregion
    }
}
