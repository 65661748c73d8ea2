/*
 * Carries a setting identifier, an active flag and a free-form string of parameters for an
 * auto-posting setting change. Every setter wraps its value in an InputPropertyInfo tagged with
 * the property's own name. GetPropertyValues walks the three fields in a fixed order and yields
 * only the filled ones. This way the input object holds just the values the caller assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AutoPostingSettingChangeInput : IGraphQlInputObject
    {
        private InputPropertyInfo _settingId;
        private InputPropertyInfo _isActive;
        private InputPropertyInfo _params;

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> SettingId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_settingId.Value;
            }
            set
            {
                _settingId = new InputPropertyInfo { Name = "SettingId", Value = value };
            }
        }

        /// <summary>
        /// When Json.NET serializes this class, the nullable bool goes through
        /// QueryBuilderParameterConverter&lt;bool?&gt; instead of default handling.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> IsActive
        {
            get
            {
                return (QueryBuilderParameter<bool?>)_isActive.Value;
            }
            set
            {
                // A second assignment replaces the whole entry, so the last value written wins.
                // Writing null still marks IsActive as set.
                _isActive = new InputPropertyInfo { Name = "IsActive", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Params
        {
            get
            {
                return (QueryBuilderParameter<string>)_params.Value;
            }
            set
            {
                _params = new InputPropertyInfo { Name = "Params", Value = value };
            }
        }

        /// <summary>
        /// If only Params and SettingId were assigned, this yields SettingId first and Params
        /// second, because the order comes from these checks and not from the order of assignment.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_settingId.Name != null)
                yield return _settingId;
            if (_isActive.Name != null)
                yield return _isActive;
            if (_params.Name != null)
                yield return _params;
        }
    }
}
