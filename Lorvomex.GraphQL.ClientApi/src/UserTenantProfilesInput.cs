/*
 * Links a user email to a collection of profile ids for a GraphQL input object. Both properties
 * are optional QueryBuilderParameter values kept as named InputPropertyInfo entries, and
 * GetPropertyValues reports the email before the profile ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UserTenantProfilesInput : IGraphQlInputObject
    {
        private InputPropertyInfo _userEmail;

        /// <summary>Email użytkownka</summary>
        [Description("Email użytkownka")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> UserEmail
        {
            get
            {
                return (QueryBuilderParameter<string>)_userEmail.Value;
            }
            set
            {
                _userEmail = new InputPropertyInfo { Name = "UserEmail", Value = value };
            }
        }

        /// <summary>
        /// Elements are Guid?, so the collection may hold null ids. An empty collection is still
        /// reported, because only the setter call decides inclusion.
        /// </summary>
        private InputPropertyInfo _availableProfileIds;

        /// <summary>Lista Id profili</summary>
        [Description("Lista Id profili")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<Guid?>>))]
        public QueryBuilderParameter<ICollection<Guid?>> AvailableProfileIds
        {
            get
            {
                return (QueryBuilderParameter<ICollection<Guid?>>)_availableProfileIds.Value;
            }
            set
            {
                _availableProfileIds = new InputPropertyInfo { Name = "AvailableProfileIds", Value = value };
            }
        }

        /// <summary>
        /// Yields at most two entries, email first, and none if neither property was assigned.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_userEmail.Name != null)
            {
                yield return _userEmail;
            }

            if (_availableProfileIds.Name != null)
            {
                yield return _availableProfileIds;
            }
        }
    }
}
