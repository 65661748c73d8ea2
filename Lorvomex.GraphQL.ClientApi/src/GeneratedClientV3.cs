/*
 * Builds GraphQL input objects for filtering and sorting user records, where each property is an
 * optional parameter that counts only once it has been assigned. Each property setter stores its
 * value together with a fixed name string in a private InputPropertyInfo field.
 * IGraphQlInputObject.GetPropertyValues then yields only the fields whose name has been filled in,
 * in a fixed order. The filter inputs combine And/Or lists of their own type with per-field
 * operation filters, and the sort inputs hold one nullable SortEnumType per field. Instances share
 * no state, and the only order the code needs is that properties are assigned before the values
 * are enumerated.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Diagnostics.CodeAnalysis;
    using static System.String;
    
    /// <summary>Użytkownik organizacji</summary>
    [System.ComponentModel.Description(@"Użytkownik organizacji")]
    public class UserSortInput : IGraphQlInputObject
    {
        /// <summary>
        /// Each private field pairs a name with a value, and only its property setter fills it in.
        /// GetPropertyValues relies on a filled-in Name to tell assigned fields from untouched
        /// ones.
        /// </summary>
        private InputPropertyInfo _email;
        private InputPropertyInfo _firstName;
        private InputPropertyInfo _lastName;
        private InputPropertyInfo _phoneNumber;
        private InputPropertyInfo _checkedUserDataDate;
        private InputPropertyInfo _mfaMethod;
        private InputPropertyInfo _mfaPhoneNumber;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// Every sort property wraps a nullable SortEnumType in QueryBuilderParameter. The
        /// JsonConverter attribute makes Newtonsoft serialize the property through
        /// QueryBuilderParameterConverter with the same type argument.
        /// </summary>
        [System.ComponentModel.Description(@"Adres email użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Email 
        { 
            // The getter casts the stored object back to the property type. Only this property's
            // setter writes to _email, so the stored value always has the declared type.
            get { return (QueryBuilderParameter<SortEnumType?>)_email.Value; }
            // The setter replaces the whole InputPropertyInfo instead of updating Value. Assigning
            // Email twice therefore keeps only the last value, and assigning null still marks the
            // field as set, with a null Value.
            set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
        }
        
        [System.ComponentModel.Description(@"Imię użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> FirstName 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_firstName.Value; }
            set { _firstName = new InputPropertyInfo { Name = "FirstName", Value = value }; }
        }
        
        [System.ComponentModel.Description(@"Nazwisko użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> LastName 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_lastName.Value; }
            set { _lastName = new InputPropertyInfo { Name = "LastName", Value = value }; }
        }
        
        [System.ComponentModel.Description(@"Numer telefonu użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> PhoneNumber 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_phoneNumber.Value; }
            set { _phoneNumber = new InputPropertyInfo { Name = "PhoneNumber", Value = value }; }
        }
        
        /// <summary>
        /// Follows the same store-and-name pattern as the other sort fields, just without a
        /// Description attribute.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CheckedUserDataDate 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_checkedUserDataDate.Value; }
            set { _checkedUserDataDate = new InputPropertyInfo { Name = "CheckedUserDataDate", Value = value }; }
        }
        
        [System.ComponentModel.Description(@"Metoda MFA")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> MfaMethod 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_mfaMethod.Value; }
            set { _mfaMethod = new InputPropertyInfo { Name = "MfaMethod", Value = value }; }
        }
        
        [System.ComponentModel.Description(@"Numer telefonu dla typu Sms MFA")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> MfaPhoneNumber 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_mfaPhoneNumber.Value; }
            set { _mfaPhoneNumber = new InputPropertyInfo { Name = "MfaPhoneNumber", Value = value }; }
        }
        
        [System.ComponentModel.Description(@"Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Id 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }
        
        /// <summary>
        /// CreatedAt and ModifiedAt carry a SortEnumType?, like the other sort fields, so their
        /// converter is typed on SortEnumType?. The property type and the converter's type
        /// argument must change together.
        /// </summary>
        [System.ComponentModel.Description(@"Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedAt 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }
        
        [System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedBy 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }
        
        [System.ComponentModel.Description(@"Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedAt 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }
        
        [System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedBy 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }
        
        /// <summary>
        /// Implemented explicitly, so it can only be called through an IGraphQlInputObject
        /// reference. As a yield iterator it reads the fields when it is enumerated, not when it is
        /// called, so values assigned in between are included. The order is fixed by this method,
        /// not by the order of assignment: setting Id and then Email yields Email first and Id
        /// second.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Only Name is tested, never Value, so a property explicitly set to null is still
            // yielded.
            if (_email.Name != null)
                yield return _email;
            
            if (_firstName.Name != null)
                yield return _firstName;
            
            if (_lastName.Name != null)
                yield return _lastName;
            
            if (_phoneNumber.Name != null)
                yield return _phoneNumber;
            
            if (_checkedUserDataDate.Name != null)
                yield return _checkedUserDataDate;
            
            if (_mfaMethod.Name != null)
                yield return _mfaMethod;
            
            if (_mfaPhoneNumber.Name != null)
                yield return _mfaPhoneNumber;
            
            if (_id.Name != null)
                yield return _id;
            
            if (_createdAt.Name != null)
                yield return _createdAt;
            
            if (_createdBy.Name != null)
                yield return _createdBy;
            
            if (_modifiedAt.Name != null)
                yield return _modifiedAt;
            
            // ModifiedBy comes last, so a caller that sets all twelve sort fields receives them in
            // the order the fields are declared.
            if (_modifiedBy.Name != null)
                yield return _modifiedBy;
        }
    }
    
    /// <summary>
    /// Filter input for user-company records. The And and Or lists hold further instances of this
    /// same class, so conditions can nest to any depth.
    /// </summary>
    public class UserTenantCompanyViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Same storage scheme as the sort input: a field counts as set only after its property
        /// setter has given it a Name.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _userId;
        private InputPropertyInfo _email;
        private InputPropertyInfo _companies;
        
        /// <summary>
        /// The element type is this class itself, so each list item brings its own
        /// GetPropertyValues. An And holding two filters, one on Email and one on UserId, carries
        /// two independent condition objects.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<UserTenantCompanyViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<UserTenantCompanyViewModelFilterInput>> And 
        { 
            get { return (QueryBuilderParameter<System.Collections.Generic.ICollection<UserTenantCompanyViewModelFilterInput>>)_and.Value; }
            // The name stored here is lowercase "and", while the other properties of this class
            // store names matching their property casing, such as "UserId". GetPropertyValues
            // reports whichever string is stored.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<UserTenantCompanyViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<UserTenantCompanyViewModelFilterInput>> Or 
        { 
            get { return (QueryBuilderParameter<System.Collections.Generic.ICollection<UserTenantCompanyViewModelFilterInput>>)_or.Value; }
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }
        
        /// <summary>
        /// UserId takes a UuidOperationFilterInput and Email a StringOperationFilterInput. These
        /// per-field operation objects, not plain values, describe the comparison.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> UserId 
        { 
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_userId.Value; }
            set { _userId = new InputPropertyInfo { Name = "UserId", Value = value }; }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Email 
        { 
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_email.Value; }
            set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
        }
        
        /// <summary>
        /// Companies takes a list filter over company details, so the condition applies to the
        /// nested collection rather than to a scalar field.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfCompanyDetailsViewModelFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfCompanyDetailsViewModelFilterInput> Companies 
        { 
            get { return (QueryBuilderParameter<ListFilterInputTypeOfCompanyDetailsViewModelFilterInput>)_companies.Value; }
            set { _companies = new InputPropertyInfo { Name = "Companies", Value = value }; }
        }
        
        /// <summary>
        /// Yields the logical combinators and and or before the field conditions. Untouched
        /// properties are left out, so an instance with nothing assigned yields an empty sequence.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_and.Name != null)
                yield return _and;
            
            if (_or.Name != null)
                yield return _or;
            
            if (_userId.Name != null)
                yield return _userId;
            
            if (_email.Name != null)
                yield return _email;
            
            // Companies is checked last, so it always follows UserId and Email whenever they are
            // set.
            if (_companies.Name != null)
                yield return _companies;
        }
    }
    
    /// <summary>
    /// Sort input with two fields, each a nullable SortEnumType stored the same way as in
    /// UserSortInput.
    /// </summary>
    public class UserTenantCompanyViewModelSortInput : IGraphQlInputObject
    {
        private InputPropertyInfo _userId;
        private InputPropertyInfo _email;
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> UserId 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_userId.Value; }
            // Reassigning UserId replaces the earlier entry, so the property appears at most once
            // in GetPropertyValues.
            set { _userId = new InputPropertyInfo { Name = "UserId", Value = value }; }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Email 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_email.Value; }
            set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
        }
        
        /// <summary>
        /// Yields UserId before Email whenever both are set, whatever order they were assigned in.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_userId.Name != null)
                yield return _userId;
            
            if (_email.Name != null)
                yield return _email;
        }
    }
    
    /// <summary>
    /// Built like UserTenantCompanyViewModelFilterInput, except that the fifth field filters user
    /// profiles instead of companies. And and Or nest instances of this class, not the company
    /// filter.
    /// </summary>
    public class UserTenantProfileViewModelFilterInput : IGraphQlInputObject
    {
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _userId;
        private InputPropertyInfo _email;
        private InputPropertyInfo _userProfiles;
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<UserTenantProfileViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<UserTenantProfileViewModelFilterInput>> And 
        { 
            get { return (QueryBuilderParameter<System.Collections.Generic.ICollection<UserTenantProfileViewModelFilterInput>>)_and.Value; }
            // Stores the lowercase name "and", like the company filter.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<UserTenantProfileViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<UserTenantProfileViewModelFilterInput>> Or 
        { 
            get { return (QueryBuilderParameter<System.Collections.Generic.ICollection<UserTenantProfileViewModelFilterInput>>)_or.Value; }
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> UserId 
        { 
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_userId.Value; }
            set { _userId = new InputPropertyInfo { Name = "UserId", Value = value }; }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Email 
        { 
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_email.Value; }
            set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
        }
        
        /// <summary>
        /// UserProfiles takes a list filter over application profile view models, so the condition
        /// matches against the nested profile collection.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfApplicationProfileViewModelFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfApplicationProfileViewModelFilterInput> UserProfiles 
        { 
            get { return (QueryBuilderParameter<ListFilterInputTypeOfApplicationProfileViewModelFilterInput>)_userProfiles.Value; }
            set { _userProfiles = new InputPropertyInfo { Name = "UserProfiles", Value = value }; }
        }
        
        /// <summary>
        /// Yields and, or, UserId, Email and then UserProfiles, skipping any whose setter never
        /// ran.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_and.Name != null)
                yield return _and;
            
            if (_or.Name != null)
                yield return _or;
            
            if (_userId.Name != null)
                yield return _userId;
            
            if (_email.Name != null)
                yield return _email;
            
            if (_userProfiles.Name != null)
                yield return _userProfiles;
        }
    }
    
    /// <summary>
    /// Two-field sort input, the same in shape as UserTenantCompanyViewModelSortInput.
    /// </summary>
    public class UserTenantProfileViewModelSortInput : IGraphQlInputObject
    {
        private InputPropertyInfo _userId;
        private InputPropertyInfo _email;
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> UserId 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_userId.Value; }
            set { _userId = new InputPropertyInfo { Name = "UserId", Value = value }; }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Email 
        { 
            get { return (QueryBuilderParameter<SortEnumType?>)_email.Value; }
            set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
        }
        
        /// <summary>
        /// Yields UserId and then Email, and yields nothing when neither has been assigned.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_userId.Name != null)
                yield return _userId;
            
            if (_email.Name != null)
                yield return _email;
        }
    }
}
