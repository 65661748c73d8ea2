/*
 * A combo-box item that lists saved user layout settings and, when one is selected, restores that
 * layout through a registered layout provider and publishes its modifier parameters to the view
 * model. On construction it registers with every active layout subscriber among its ancestors, and
 * Register later supplies the provider and the related UI XPath. GetData loads the settings list,
 * and the form cache holds one copy per settings key. LoadData chooses which entry to select.
 * SetUserSettings and ModifyAttribute only record pending values, which ApplyUserSettings consumes
 * and then clears. Before any operation command runs, the item sends its own operation carrying
 * the current layout and merged parameters, and reloads the list when that operation returns true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class LabelWithLayoutManagerItem : LabelWithStringValueAndComboBoxEdit, ILayoutManager, IOperationCommandSubscriber
    {
        private readonly IMetadataViewModel _viewModel;
        private readonly IXmlCreationService _xmlCreationService;
        /// <summary>
        /// Typed mirror of ItemsSource, rebuilt only by the ItemsSource setter, and searched by
        /// every selection lookup.
        /// </summary>
        private readonly List<UserSettingsElement> _userSettings;
        private readonly string _parametersPanelTemplate;
        private readonly Parameter[] _modifierParameters;
        /// <summary>
        /// Filled on the first call to GetDefaultParameterValues and reused after that.
        /// </summary>
        private XDocument _defaultParameterValues;
        /// <summary>
        /// Pending selection and settings key from SetUserSettings and ModifyAttribute;
        /// ApplyUserSettings uses both and then resets them to null.
        /// </summary>
        private string _restoredValue;
        private string _restoredSettingsKeyName;

        private IFormCache _formCache
        {
            get
            {
                return _viewModel.Cache;
            }
        }

        public LabelWithLayoutManagerItem(string value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, Func<object, bool, object> itemsSourceFunc, IMetadataViewModel viewModel, IXmlCreationService xmlCreationService) : base(value, metadata, uiMetadata, parent, itemsSourceFunc)
        {
            Name = uiMetadata.Name;
            _viewModel = viewModel;
            _xmlCreationService = xmlCreationService;

            _userSettings = new List<UserSettingsElement>();
            _parametersPanelTemplate = uiMetadata.ParametersPanelTemplate;
            _modifierParameters = uiMetadata.ModifierParameters;

            InitializeLayoutManager();
        }

        public override bool IsReadOnly
        {
            get
            {
                // read-only is not allowed, as it changes current layout
                return false;
            }
        }

        public override string Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Only a real change triggers the restore, so assigning the same name again does
                // nothing; LoadData relies on this by clearing Value first.
                if (base.Value != value)
                {
                    base.Value = value;

                    // An empty name or one with no matching setting leaves the current layout and
                    // parameters untouched.
                    var currentItem = GetCurrentItem(value);
                    if (currentItem != null)
                    {
                        LayoutProvider?.RestoreLayout(currentItem.Value);

                        FetchParametersValues(value, currentItem);

                        _viewModel.AttributeModificationManager?.SetLayoutName(value, RelatedXPathUI);
                    }
                }
            }
        }

        private UserSettingsElement GetCurrentItem(string value)
        {
            // The match is case-insensitive on the DataRelation.Field property, so "Default"
            // selects an entry named "default".
            if (!string.IsNullOrEmpty(value) &&
                ItemsSource is IEnumerable<object>)
            {
                return _userSettings.FirstOrDefault(x =>
                    value.Equals(GetValue(x), System.StringComparison.InvariantCultureIgnoreCase));
            }

            return null;
        }

        /// <summary>
        /// Gets the value from the property specified by DataRelation.Field
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GetValue(UserSettingsElement item)
        {
            if (!string.IsNullOrEmpty(DataRelation?.Field))
            {
                // Uses reflection and returns null when the property is missing or does not hold a
                // string.
                var propInfo = item.GetType().GetProperty(DataRelation.Field);

                if (propInfo != null)
                {
                    return propInfo.GetValue(item) as string;
                }
            }

            return null;
        }

        /// <summary>
        /// For example, SettingsKeyName "Orders" gives "LabelWithLayoutManagerItem_Orders", so
        /// items with the same key share one cached list.
        /// </summary>
        private string SettingsCacheKey => $"LabelWithLayoutManagerItem_{SettingsKeyName}";

        private void GetData()
        {
            string settingsCacheKey = SettingsCacheKey;

            // On a cache miss the list is read synchronously by blocking on ReadDataAsync. The
            // result is cached, so later items and reloads skip the read until the key is cleared.
            if (_formCache.TryGetCacheValue(settingsCacheKey, out object itemsSource))
            {
                // Load combobox items form cache
                ItemsSource = itemsSource;
            }
            else
            {
                // Load combobox items
                ReadDataAsync(false).ConfigureAwait(true).GetAwaiter().GetResult();

                _formCache.AddCacheValue(settingsCacheKey, ItemsSource);
            }
        }
        
        private void LoadData(bool clearSelection)
        {
            // Selection priority is the restored value, then the current value (dropped when
            // clearSelection is true), then the last-used entry, then the first entry.
            string lastSelected = _restoredValue;

            if (string.IsNullOrEmpty(lastSelected))
            {
                lastSelected = clearSelection ? null : Value;
            }

            // Clearing first makes the final assignment count as a change, so the layout is
            // restored even when the same name is selected again.
            Value = null;

            GetData();

            if (!string.IsNullOrEmpty(lastSelected))
            {
                // restored setting could be deleted
                if (!_userSettings.Any(x => x.SettingName == lastSelected))
                {
                    lastSelected = null;
                }
            }

            // take last used on creation when nothing was selected
            if (string.IsNullOrEmpty(lastSelected) &&
                ItemsSource is IEnumerable<object>)
            {
                // For example, with entries A, B (LastUsed) and C, B is chosen; with no LastUsed
                // flag, A is chosen; with no entries, the value stays null.
                var lastUsedSetting = _userSettings.FirstOrDefault(x => x.LastUsed) ?? _userSettings.FirstOrDefault();

                if (lastUsedSetting != null)
                {
                    lastSelected = GetValue(lastUsedSetting);
                }
            }

            Value = lastSelected;
        }

        private void CreateDefault()
        {
            // Saves the current layout and parameters as a new setting, then clears the cache so
            // LoadData reads the list that now contains it.
            var operationArgs = PrepeareOperationArgs("Update");

            _viewModel.ExecuteOperation(operationArgs, true);

            _formCache.ClearCache(SettingsCacheKey);

            LoadData(false);
        }

        public string CurrentLayout { get { return Value; } }
        private ILayoutProvider LayoutProvider { get; set; }

        private string RelatedXPathUI { get; set; }

        private void InitializeLayoutManager()
        {
            // Every active subscriber in the chain gets this item, not just the nearest one.
            for (var item = Parent; item != null; item = item.Parent)
            {
                if (item is ILayoutSubscriber layoutSubscriber && layoutSubscriber.IsLayoutSubscriberActive)
                {
                    layoutSubscriber.Register(this);
                }
            }
        }

        public void Register(ILayoutProvider layoutProvider, string relatedXPathUI)
        {
            LayoutProvider = layoutProvider;
            RelatedXPathUI = relatedXPathUI;

            // Value may have been set before any provider existed, so the selected layout is
            // applied as soon as one registers.
            var selectedItem = GetCurrentItem(Value);
            if (selectedItem != null)
            {
                LayoutProvider?.RestoreLayout(selectedItem.Value);
            }
        }

        bool IOperationCommandSubscriber.BeforeExecute(ref ExecuteOperationArgs operationArgs)
        {
            // The incoming args supply only the operation name; the sent arguments are built from
            // this item's own state.
            var operationArgsCopy = PrepeareOperationArgs(operationArgs.OperationName);
            var result = _viewModel.ExecuteOperation(operationArgsCopy, true);

            // when user setting was deleted
            if (result != null  &&  ! result.IsError  &&  result.ResultData is bool success  &&  success)
            {
                _formCache.ClearCache(SettingsCacheKey);

                // Clearing the selection falls back to the last-used or first entry, because the
                // previous name may no longer exist.
                LoadData(true);
            }

            return false;
        }

        void IOperationCommandSubscriber.AfterExecute(OperationResult operationResult)
        {
        }

        public override Dictionary<string, object> GetUserSettings()
        {
            // Only the selected name is persisted; null is returned when nothing is selected.
            if (!string.IsNullOrEmpty(Value))
            {
                return new Dictionary<string, object>()
                {
                    { "Value", Value },
                };
            }

            return null;
        }

        public override void SetUserSettings(Dictionary<string, object> settings)
        {
            // The value is only recorded here; a non-string value is ignored. It takes effect when
            // ApplyUserSettings calls LoadData.
            if (settings.ContainsKey("Value"))
            {
                if (settings["Value"] is string val)
                {
                    _restoredValue = val;
                }
            }
        }

        public override void ApplyUserSettings()
        {
            // A changed key rebuilds the data relation before loading, so GetData reads and caches
            // the list for the new key.
            if (!string.IsNullOrEmpty(_restoredSettingsKeyName))
            {
                SettingsKeyName = _restoredSettingsKeyName;
                Metadata.DataRelation = PrepeareFilter(_viewModel.ModuleCode, SettingsKeyName);
                PrepareStaticFilterCriteria();
            }

            LoadData(false);

            if (!_userSettings.Any())
            {
                // create new default is empty
                CreateDefault();
            }

            _restoredSettingsKeyName = null;
            _restoredValue = null;
        }

        public static DataRelation PrepeareFilter(string moduleCode, string settingsKeyName)
        {
            // The result selects settings by SettingName. For example, moduleCode "M1" and key
            // "Orders" give the filters "App eq 'M1'" and "SettingKey eq 'Orders'".
            var dataRelation = new DataRelation();
            dataRelation.DataType = nameof(UserSettingsElement);
            dataRelation.Field = nameof(UserSettingsElement.SettingName);
            dataRelation.DisplayMember = nameof(UserSettingsElement.SettingName);
            dataRelation.Filters = new PrilaDex.Common.Metadata.API.Metadata.Filter[] {
                new PrilaDex.Common.Metadata.API.Metadata.Filter() { Value = $"App eq '{moduleCode}'" },
                new PrilaDex.Common.Metadata.API.Metadata.Filter() { Value = $"SettingKey eq '{settingsKeyName}'" }
            };

            return dataRelation;
        }

        private ExecuteOperationArgs PrepeareOperationArgs(string operationName)
        {
            // Wraps the currently selected setting, or null when none matches Value.
            var setting = new UserGridSettingsElement(_parametersPanelTemplate, GetCurrentItem(Value));
            var customParameters = setting.GetCustomParameters();

            var defaultParameterValues = GetDefaultParameterValues();

            // Template defaults are added only for elements missing from the stored parameters.
            // For example, stored {A=1} and defaults {A=0, B=2} give {A=1, B=2}.
            if (customParameters != null &&  defaultParameterValues != null)
            {
                foreach (var parameter in defaultParameterValues.Root.Elements())
                {
                    if (!customParameters.Root.HasElement(parameter.Name.LocalName))
                    {
                        customParameters.Root.Add(new XElement(parameter.Name, parameter.Value));
                    }
                }
            }

            // Null when no provider has registered.
            setting.Value = LayoutProvider?.GetCurrentLayout();
            // With no stored parameters, the template defaults are sent unchanged.
            setting.SetCustomParameters(customParameters ?? defaultParameterValues);

            var operationArgs = new ExecuteOperationArgs(XPathExtensions.JoinWithRoot(DataRelation.DataType)
                , operationName
                , setting);

            // add static filter
            operationArgs.AddParam("Filters", DataRelation.Filters);

            return operationArgs;
        }

        public override object ItemsSource
        {
            get
            {
                return base.ItemsSource;
            }
            set
            {
                if (base.ItemsSource != value)
                {
                    if (value is IEnumerable<object> enumerable)
                    {
                        // Only empty sequences or ones whose first element is a
                        // UserSettingsElement are accepted. Any other value, including a
                        // non-enumerable one, leaves both the base source and _userSettings
                        // unchanged.
                        if (!enumerable.Any() || enumerable.First() is UserSettingsElement)
                        {
                            base.ItemsSource = value;

                            _userSettings.Clear();

                            if (enumerable.Any())
                            {
                                _userSettings.AddRange(enumerable.Cast<UserSettingsElement>());
                            }
                        }
                    }
                }
            }
        }

        private bool ModifyAttribute_SettingsKeyName(object value)
        {
            string settingsKeyName = value?.ToString();
            // An equal key records nothing. The value is always accepted, and ApplyUserSettings
            // applies it later.
            if (!string.Equals(SettingsKeyName, settingsKeyName))
            {
                _restoredSettingsKeyName = settingsKeyName;
            }

            return true;
        }

        public override bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters)
        {
            if (string.Equals(attribute, "SettingsKeyName"))
            {
                return ModifyAttribute_SettingsKeyName(value);
            }

            return base.ModifyAttribute(attribute, value, parameters);
        }

        public override void PrepareAfterDataLoad(IFormDataProvider dataProvider, string xPath)
        {
            base.PrepareAfterDataLoad(dataProvider, xPath);

            // Parameters of the current selection are published again after the form data loads.
            var selectedValue = Value;
            var selectedItem = GetCurrentItem(selectedValue);

            if (selectedItem != null)
            {
                FetchParametersValues(selectedValue, selectedItem);
            }
        }

        private XDocument GetDefaultParameterValues()
        {
            // When there is no template, the service is never called and null is returned every
            // time.
            if (_defaultParameterValues == null &&  !string.IsNullOrEmpty(_parametersPanelTemplate))
            {
                _defaultParameterValues = _xmlCreationService.GetInitialData(_parametersPanelTemplate);
            }

            return _defaultParameterValues;
        }

        private void FetchParametersValues(string value, UserSettingsElement currentItem)
        {
            var setting = new UserGridSettingsElement(_parametersPanelTemplate, currentItem);
            var customParameters = setting.GetCustomParameters();

            // LayoutName is always published, even when no modifier parameters are defined.
            var modifiedParameters = new Dictionary<string, object>()
            {
                { "LayoutName", value },
            };

            if (_modifierParameters != null)
            {
                // fetch modifier parameters
                foreach (var p in _modifierParameters)
                {
                    // The element name is taken from the parameter's DataXPath and looked up
                    // directly under the parameters root.
                    var name = p.DataXPath.Name();
                    var val = customParameters?.Root.Element(name)?.Value;

                    // A missing or empty stored value falls back to the template default for the
                    // same element.
                    if (string.IsNullOrEmpty(val))
                    {
                        // use default value
                        val = GetDefaultParameterValues()?.Root.Element(name)?.Value;
                    }

                    // The parameter's DataType is resolved by name, and the text is converted to
                    // that type before publishing.
                    var type = System.Type.GetType(p.DataType);

                    modifiedParameters[p.Name] = XmlConverter.ToType(val, type);
                }
            }

            _viewModel.StoreDictionaryValues(modifiedParameters);
        }
    }
}
