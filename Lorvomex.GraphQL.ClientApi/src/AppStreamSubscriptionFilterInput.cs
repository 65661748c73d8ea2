/*
 * Holds the filter conditions for subscription records that are sent as a GraphQL input argument.
 * Each property setter stores its value, together with a fixed field name, in one of nineteen
 * private InputPropertyInfo fields; those fields are the only state. GetPropertyValues, reached
 * through IGraphQlInputObject, reads them back and yields only the ones that have been set, in
 * declaration order. Scalar columns delegate to per-type operation filters: CustomerNumber uses
 * IntOperationFilterInput, and LicenseStatus and LicenseType use the license enum filters.
 * AppStream nests a full AppStreamFilterInput, while And and Or hold lists of this same class for
 * recursive combination.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// A fresh instance has every field unassigned, so its GetPropertyValues sequence is empty
    /// until a property is set.
    /// </summary>
    public class AppStreamSubscriptionFilterInput : global::System.Object, IGraphQlInputObject
    {
        
        /// <summary>
        /// _and and _or hold child filters under the lowercase names "and" and "or". Their Value is
        /// a QueryBuilderParameter over a collection of this same class.
        /// </summary>
        private InputPropertyInfo _and;
        
        private InputPropertyInfo _or;
        
        /// <summary>
        /// Each field is written only by its own property setter. A Name that is still null marks
        /// the property as unset for GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _customerNumber;
        
        private InputPropertyInfo _customerEmail;
        
        private InputPropertyInfo _customerNip;
        
        private InputPropertyInfo _subscriptionNumber;
        
        private InputPropertyInfo _licenseStatus;
        
        private InputPropertyInfo _licenseType;
        
        private InputPropertyInfo _startDate;
        
        private InputPropertyInfo _expiredDate;
        
        private InputPropertyInfo _packageUserLimit;
        
        private InputPropertyInfo _appStream;
        
        private InputPropertyInfo _appStreamId;
        
        private InputPropertyInfo _appStreamSubscriptionApplications;
        
        private InputPropertyInfo _id;
        
        private InputPropertyInfo _createdAt;
        
        private InputPropertyInfo _createdBy;
        
        private InputPropertyInfo _modifiedAt;
        
        private InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// Json.NET applies this converter when the property itself is serialized, whereas
        /// GetPropertyValues hands out the raw InputPropertyInfo. Both paths read the same stored
        /// value.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AppStreamSubscriptionFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamSubscriptionFilterInput>> And
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamSubscriptionFilterInput>>)(this._and.Value));
            }
            set
            {
                // A list given here may contain filters that set their own And or Or. For example,
                // And holding A and B, where B sets Or with C and D, nests two levels. Nothing in
                // this class limits the depth.
                this._and = new InputPropertyInfo{
                        Name = "and",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AppStreamSubscriptionFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamSubscriptionFilterInput>> Or
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamSubscriptionFilterInput>>)(this._or.Value));
            }
            set
            {
                this._or = new InputPropertyInfo{
                        Name = "or",
                        Value = value};
            }
        }
        
        /// <summary>
        /// CustomerNumber is filtered through IntOperationFilterInput, so it can carry any mix of
        /// that filter's operators. That filter's In and Nin take collections of nullable ints.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<IntOperationFilterInput>))]
        public QueryBuilderParameter<IntOperationFilterInput> CustomerNumber
        {
            get
            {
                return ((QueryBuilderParameter<IntOperationFilterInput>)(this._customerNumber.Value));
            }
            set
            {
                this._customerNumber = new InputPropertyInfo{
                        Name = "CustomerNumber",
                        Value = value};
            }
        }
        
        /// <summary>
        /// CustomerEmail, CustomerNip and SubscriptionNumber are each a separate
        /// StringOperationFilterInput entry. Conditions on them are yielded side by side, each
        /// under its own name.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CustomerEmail
        {
            get
            {
                return ((QueryBuilderParameter<StringOperationFilterInput>)(this._customerEmail.Value));
            }
            set
            {
                this._customerEmail = new InputPropertyInfo{
                        Name = "CustomerEmail",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CustomerNip
        {
            get
            {
                return ((QueryBuilderParameter<StringOperationFilterInput>)(this._customerNip.Value));
            }
            set
            {
                this._customerNip = new InputPropertyInfo{
                        Name = "CustomerNip",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> SubscriptionNumber
        {
            get
            {
                return ((QueryBuilderParameter<StringOperationFilterInput>)(this._subscriptionNumber.Value));
            }
            set
            {
                this._subscriptionNumber = new InputPropertyInfo{
                        Name = "SubscriptionNumber",
                        Value = value};
            }
        }
        
        /// <summary>
        /// LicenseStatus and LicenseType use enum-specific filters that expose only eq, neq, in and
        /// nin, unlike the ordering operators of IntOperationFilterInput.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamLicenseStatusOperationFilterInput>))]
        public QueryBuilderParameter<AppStreamLicenseStatusOperationFilterInput> LicenseStatus
        {
            get
            {
                return ((QueryBuilderParameter<AppStreamLicenseStatusOperationFilterInput>)(this._licenseStatus.Value));
            }
            set
            {
                this._licenseStatus = new InputPropertyInfo{
                        Name = "LicenseStatus",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamLicenseTypeOperationFilterInput>))]
        public QueryBuilderParameter<AppStreamLicenseTypeOperationFilterInput> LicenseType
        {
            get
            {
                return ((QueryBuilderParameter<AppStreamLicenseTypeOperationFilterInput>)(this._licenseType.Value));
            }
            set
            {
                this._licenseType = new InputPropertyInfo{
                        Name = "LicenseType",
                        Value = value};
            }
        }
        
        /// <summary>
        /// StartDate and ExpiredDate are independent entries, each with its own
        /// DateTimeOperationFilterInput. Setting one has no effect on the other.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> StartDate
        {
            get
            {
                return ((QueryBuilderParameter<DateTimeOperationFilterInput>)(this._startDate.Value));
            }
            set
            {
                this._startDate = new InputPropertyInfo{
                        Name = "StartDate",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ExpiredDate
        {
            get
            {
                return ((QueryBuilderParameter<DateTimeOperationFilterInput>)(this._expiredDate.Value));
            }
            set
            {
                this._expiredDate = new InputPropertyInfo{
                        Name = "ExpiredDate",
                        Value = value};
            }
        }
        
        /// <summary>
        /// PackageUserLimit goes through ByteOperationFilterInput rather than
        /// IntOperationFilterInput. Values for it must be built as that filter type, or the
        /// getter's cast would not match.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ByteOperationFilterInput>))]
        public QueryBuilderParameter<ByteOperationFilterInput> PackageUserLimit
        {
            get
            {
                return ((QueryBuilderParameter<ByteOperationFilterInput>)(this._packageUserLimit.Value));
            }
            set
            {
                this._packageUserLimit = new InputPropertyInfo{
                        Name = "PackageUserLimit",
                        Value = value};
            }
        }
        
        /// <summary>
        /// AppStream nests a complete AppStreamFilterInput for the related record. AppStreamId
        /// below compares only the id through UuidOperationFilterInput. Both may be set together,
        /// and each is yielded under its own name.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamFilterInput>))]
        public QueryBuilderParameter<AppStreamFilterInput> AppStream
        {
            get
            {
                return ((QueryBuilderParameter<AppStreamFilterInput>)(this._appStream.Value));
            }
            set
            {
                this._appStream = new InputPropertyInfo{
                        Name = "AppStream",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> AppStreamId
        {
            get
            {
                return ((QueryBuilderParameter<UuidOperationFilterInput>)(this._appStreamId.Value));
            }
            set
            {
                this._appStreamId = new InputPropertyInfo{
                        Name = "AppStreamId",
                        Value = value};
            }
        }
        
        /// <summary>
        /// The related subscription applications are filtered through a list filter type, not a
        /// single nested filter.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfAppStreamSubscriptionApplicationFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfAppStreamSubscriptionApplicationFilterInput> AppStreamSubscriptionApplications
        {
            get
            {
                return ((QueryBuilderParameter<ListFilterInputTypeOfAppStreamSubscriptionApplicationFilterInput>)(this._appStreamSubscriptionApplications.Value));
            }
            set
            {
                this._appStreamSubscriptionApplications = new InputPropertyInfo{
                        Name = "AppStreamSubscriptionApplications",
                        Value = value};
            }
        }
        
        /// <summary>
        /// The Description attribute is metadata for ComponentModel readers; the getter and setter
        /// ignore it.
        /// </summary>
        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get
            {
                return ((QueryBuilderParameter<UuidOperationFilterInput>)(this._id.Value));
            }
            set
            {
                // Reassigning replaces the stored entry, so the last value wins. Assigning null
                // still marks the field as set, and GetPropertyValues yields it with a null Value.
                this._id = new InputPropertyInfo{
                        Name = "Id",
                        Value = value};
            }
        }
        
        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get
            {
                return ((QueryBuilderParameter<DateTimeOperationFilterInput>)(this._createdAt.Value));
            }
            set
            {
                this._createdAt = new InputPropertyInfo{
                        Name = "CreatedAt",
                        Value = value};
            }
        }
        
        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get
            {
                return ((QueryBuilderParameter<StringOperationFilterInput>)(this._createdBy.Value));
            }
            set
            {
                this._createdBy = new InputPropertyInfo{
                        Name = "CreatedBy",
                        Value = value};
            }
        }
        
        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get
            {
                return ((QueryBuilderParameter<DateTimeOperationFilterInput>)(this._modifiedAt.Value));
            }
            set
            {
                this._modifiedAt = new InputPropertyInfo{
                        Name = "ModifiedAt",
                        Value = value};
            }
        }
        
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get
            {
                return ((QueryBuilderParameter<StringOperationFilterInput>)(this._modifiedBy.Value));
            }
            set
            {
                this._modifiedBy = new InputPropertyInfo{
                        Name = "ModifiedBy",
                        Value = value};
            }
        }
        
        /// <summary>
        /// A lazy iterator behind an explicit interface implementation: it is callable only through
        /// IGraphQlInputObject, and the fields are read at enumeration time. The order comes from
        /// the checks below. Setting LicenseStatus and then CustomerNumber yields CustomerNumber
        /// first, then LicenseStatus, and no other entries.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // Testing Name instead of Value keeps explicitly assigned null values in the output
            // and leaves untouched fields out.
            if ((this._and.Name != null))
            {
                yield return this._and;
            }
            if ((this._or.Name != null))
            {
                yield return this._or;
            }
            if ((this._customerNumber.Name != null))
            {
                yield return this._customerNumber;
            }
            if ((this._customerEmail.Name != null))
            {
                yield return this._customerEmail;
            }
            if ((this._customerNip.Name != null))
            {
                yield return this._customerNip;
            }
            if ((this._subscriptionNumber.Name != null))
            {
                yield return this._subscriptionNumber;
            }
            if ((this._licenseStatus.Name != null))
            {
                yield return this._licenseStatus;
            }
            if ((this._licenseType.Name != null))
            {
                yield return this._licenseType;
            }
            if ((this._startDate.Name != null))
            {
                yield return this._startDate;
            }
            if ((this._expiredDate.Name != null))
            {
                yield return this._expiredDate;
            }
            if ((this._packageUserLimit.Name != null))
            {
                yield return this._packageUserLimit;
            }
            if ((this._appStream.Name != null))
            {
                yield return this._appStream;
            }
            if ((this._appStreamId.Name != null))
            {
                yield return this._appStreamId;
            }
            if ((this._appStreamSubscriptionApplications.Name != null))
            {
                yield return this._appStreamSubscriptionApplications;
            }
            if ((this._id.Name != null))
            {
                yield return this._id;
            }
            if ((this._createdAt.Name != null))
            {
                yield return this._createdAt;
            }
            if ((this._createdBy.Name != null))
            {
                yield return this._createdBy;
            }
            if ((this._modifiedAt.Name != null))
            {
                yield return this._modifiedAt;
            }
            // A new filter field needs the private field, a property whose setter fills Name, and
            // a matching check here. Without the check, the value is kept but never yielded.
            if ((this._modifiedBy.Name != null))
            {
                yield return this._modifiedBy;
            }
        }
    }
}
