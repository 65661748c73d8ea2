/*
 * Holds one optional user email for a GraphQL input object and reports it through
 * IGraphQlInputObject only once it has been assigned, so an untouched instance yields nothing. The
 * value is a QueryBuilderParameter<string>, which Newtonsoft serializes through the converter
 * named in the attribute.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>Input dla mutacji GrantAccessToAllCompanies</summary>
    [Description("Input dla mutacji GrantAccessToAllCompanies")]
    public class AccessToAllCompaniesInput : IGraphQlInputObject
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
                // Assigning null still gives the entry a Name, so a null email is reported rather
                // than left out.
                _userEmail = new InputPropertyInfo { Name = "UserEmail", Value = value };
            }
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_userEmail.Name != null)
            {
                yield return _userEmail;
            }
        }
    }
}
