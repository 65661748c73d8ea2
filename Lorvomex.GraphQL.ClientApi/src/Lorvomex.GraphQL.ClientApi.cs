/*
 * Defines seven GraphQL input objects for a query builder: filter inputs for decree and
 * available-application records, sort inputs for decree, address and app-stream records, and a
 * list filter over application profiles. Each public property's setter stores its wire field name
 * and value in a private InputPropertyInfo slot, and its getter returns the stored value cast back
 * to its parameter type. The explicit IGraphQlInputObject.GetPropertyValues yields only the slots
 * that have been assigned, in a fixed declaration order. Filter types nest through and/or lists of
 * their own type and through other filter types; sort types take a sort direction per field or a
 * nested sort object.
 */
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Filter input for decree records: every property is optional, and only those assigned are
    /// yielded by GetPropertyValues. And and Or take collections of this same type, so one filter
    /// can hold nested groups of filters to any depth.
    /// </summary>
    public class DecreeViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Slot for the And list; it counts as set only once the And setter has run and given it
        /// the wire name "and".
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        /// <summary>
        /// The slots from here on pair with the entity's fields; Id, CreatedBy, ModifiedBy,
        /// InvoiceDocumentId and ContractorId all take the UUID filter type.
        /// </summary>
        private InputPropertyInfo _id;
        private InputPropertyInfo _grossValue;
        private InputPropertyInfo _postingStatus;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        private InputPropertyInfo _invoiceTypeGroup;
        private InputPropertyInfo _invoiceNumber;
        private InputPropertyInfo _invoiceDocumentId;
        private InputPropertyInfo _contractorId;
        private InputPropertyInfo _contractor;
        private InputPropertyInfo _isAccepted;

        /// <summary>
        /// The Newtonsoft converter attribute makes JSON serialization of this property go through
        /// QueryBuilderParameterConverter for the list type rather than through default object
        /// handling.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<DecreeViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<DecreeViewModelFilterInput>> And
        {
            // Reads back whatever the setter stored; the cast succeeds because the setter only
            // ever stores a value of this exact parameter type.
            get { return (QueryBuilderParameter<ICollection<DecreeViewModelFilterInput>>)_and.Value; }
            // The setter replaces the whole slot instead of updating it, so assigning twice keeps
            // only the last value. Assigning null still sets Name to "and", so the field is still
            // yielded with a null Value, which keeps "never set" apart from "set to null".
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<DecreeViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<DecreeViewModelFilterInput>> Or
        {
            get { return (QueryBuilderParameter<ICollection<DecreeViewModelFilterInput>>)_or.Value; }
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value; }
            // The wire name is written in PascalCase here, unlike the lowercase "and" and "or";
            // these strings are the keys handed to the query builder, so changing one changes the
            // field name sent.
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<DecimalOperationFilterInput>))]
        public QueryBuilderParameter<DecimalOperationFilterInput> GrossValue
        {
            get { return (QueryBuilderParameter<DecimalOperationFilterInput>)_grossValue.Value; }
            set { _grossValue = new InputPropertyInfo { Name = "GrossValue", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<PostingStatusEnumOperationFilterInput>))]
        public QueryBuilderParameter<PostingStatusEnumOperationFilterInput> PostingStatus
        {
            get { return (QueryBuilderParameter<PostingStatusEnumOperationFilterInput>)_postingStatus.Value; }
            set { _postingStatus = new InputPropertyInfo { Name = "PostingStatus", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> CreatedBy
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> ModifiedBy
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoiceTypeGroupEnumOperationFilterInput>))]
        public QueryBuilderParameter<InvoiceTypeGroupEnumOperationFilterInput> InvoiceTypeGroup
        {
            get { return (QueryBuilderParameter<InvoiceTypeGroupEnumOperationFilterInput>)_invoiceTypeGroup.Value; }
            set { _invoiceTypeGroup = new InputPropertyInfo { Name = "InvoiceTypeGroup", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> InvoiceNumber
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_invoiceNumber.Value; }
            set { _invoiceNumber = new InputPropertyInfo { Name = "InvoiceNumber", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> InvoiceDocumentId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_invoiceDocumentId.Value; }
            set { _invoiceDocumentId = new InputPropertyInfo { Name = "InvoiceDocumentId", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> ContractorId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_contractorId.Value; }
            set { _contractorId = new InputPropertyInfo { Name = "ContractorId", Value = value }; }
        }

        /// <summary>
        /// Contractor takes a whole contractor filter object instead of an operation filter,
        /// letting a decree filter test fields of its related contractor.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ContractorViewModelFilterInput>))]
        public QueryBuilderParameter<ContractorViewModelFilterInput> Contractor
        {
            get { return (QueryBuilderParameter<ContractorViewModelFilterInput>)_contractor.Value; }
            set { _contractor = new InputPropertyInfo { Name = "Contractor", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsAccepted
        {
            get { return (QueryBuilderParameter<BooleanOperationFilterInput>)_isAccepted.Value; }
            set { _isAccepted = new InputPropertyInfo { Name = "IsAccepted", Value = value }; }
        }

        /// <summary>
        /// Emits the assigned slots as name/value pairs for the query builder. Name is the set
        /// marker: it is null until a setter runs and is never cleared afterwards. Example: setting
        /// IsAccepted first and GrossValue second yields two entries, GrossValue then IsAccepted,
        /// because the order follows the if-chain and not the order of assignment.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The logical operators come first, ahead of the field filters, in the yielded
            // sequence.
            if (_and.Name != null) { yield return _and; }
            if (_or.Name != null) { yield return _or; }
            if (_id.Name != null) { yield return _id; }
            if (_grossValue.Name != null) { yield return _grossValue; }
            if (_postingStatus.Name != null) { yield return _postingStatus; }
            if (_createdAt.Name != null) { yield return _createdAt; }
            if (_createdBy.Name != null) { yield return _createdBy; }
            if (_modifiedAt.Name != null) { yield return _modifiedAt; }
            if (_modifiedBy.Name != null) { yield return _modifiedBy; }
            if (_invoiceTypeGroup.Name != null) { yield return _invoiceTypeGroup; }
            if (_invoiceNumber.Name != null) { yield return _invoiceNumber; }
            if (_invoiceDocumentId.Name != null) { yield return _invoiceDocumentId; }
            if (_contractorId.Name != null) { yield return _contractorId; }
            if (_contractor.Name != null) { yield return _contractor; }
            // Once every slot is checked the iterator ends; on a fresh instance with nothing set
            // it yields no entries at all.
            if (_isAccepted.Name != null) { yield return _isAccepted; }
        }
    }


    /// <summary>
    /// Sort input for decree records: each assigned field carries a nullable SortEnumType
    /// direction, and Contractor carries a nested sort object. Unlike the filter it has no and/or
    /// slots.
    /// </summary>
    public class DecreeViewModelSortInput : IGraphQlInputObject
    {
        /// <summary>
        /// The slots follow the filter's field set without the logical operators, so the two types
        /// line up field for field.
        /// </summary>
        private InputPropertyInfo _id;
        private InputPropertyInfo _grossValue;
        private InputPropertyInfo _postingStatus;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        private InputPropertyInfo _invoiceTypeGroup;
        private InputPropertyInfo _invoiceNumber;
        private InputPropertyInfo _invoiceDocumentId;
        private InputPropertyInfo _contractorId;
        private InputPropertyInfo _contractor;
        private InputPropertyInfo _isAccepted;

        /// <summary>
        /// Every direction property is typed SortEnumType?, so a null value can be assigned; the
        /// slot is still marked set and yielded, just with a null Value.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Id
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> GrossValue
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_grossValue.Value; }
            set { _grossValue = new InputPropertyInfo { Name = "GrossValue", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> PostingStatus
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_postingStatus.Value; }
            set { _postingStatus = new InputPropertyInfo { Name = "PostingStatus", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedAt
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedBy
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedAt
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedBy
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> InvoiceTypeGroup
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_invoiceTypeGroup.Value; }
            set { _invoiceTypeGroup = new InputPropertyInfo { Name = "InvoiceTypeGroup", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> InvoiceNumber
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_invoiceNumber.Value; }
            set { _invoiceNumber = new InputPropertyInfo { Name = "InvoiceNumber", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> InvoiceDocumentId
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_invoiceDocumentId.Value; }
            set { _invoiceDocumentId = new InputPropertyInfo { Name = "InvoiceDocumentId", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ContractorId
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_contractorId.Value; }
            set { _contractorId = new InputPropertyInfo { Name = "ContractorId", Value = value }; }
        }

        /// <summary>
        /// The only non-direction property here: sorting by contractor goes through a
        /// ContractorViewModelSortInput whose own set fields choose the ordering keys.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ContractorViewModelSortInput>))]
        public QueryBuilderParameter<ContractorViewModelSortInput> Contractor
        {
            get { return (QueryBuilderParameter<ContractorViewModelSortInput>)_contractor.Value; }
            set { _contractor = new InputPropertyInfo { Name = "Contractor", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> IsAccepted
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_isAccepted.Value; }
            set { _isAccepted = new InputPropertyInfo { Name = "IsAccepted", Value = value }; }
        }

        /// <summary>
        /// Yields the assigned sort fields in declaration order; when several are set, the order of
        /// this sequence is the order the entries are handed on, not the order in which the setters
        /// were called.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Id is tested first, so if both Id and IsAccepted are set, Id comes out ahead.
            if (_id.Name != null) { yield return _id; }
            if (_grossValue.Name != null) { yield return _grossValue; }
            if (_postingStatus.Name != null) { yield return _postingStatus; }
            if (_createdAt.Name != null) { yield return _createdAt; }
            if (_createdBy.Name != null) { yield return _createdBy; }
            if (_modifiedAt.Name != null) { yield return _modifiedAt; }
            if (_modifiedBy.Name != null) { yield return _modifiedBy; }
            if (_invoiceTypeGroup.Name != null) { yield return _invoiceTypeGroup; }
            if (_invoiceNumber.Name != null) { yield return _invoiceNumber; }
            if (_invoiceDocumentId.Name != null) { yield return _invoiceDocumentId; }
            if (_contractorId.Name != null) { yield return _contractorId; }
            if (_contractor.Name != null) { yield return _contractor; }
            if (_isAccepted.Name != null) { yield return _isAccepted; }
        }
    }


    /// <summary>
    /// Sort input for address data; each of the five fields takes an optional sort direction, and
    /// the Description attributes carry the schema's field texts.
    /// </summary>
    [Description(@"Dane adresowe firmy")]
    public class AddressSortInput : IGraphQlInputObject
    {
        /// <summary>
        /// The address slots stay unset until their setters run, so a fresh instance contributes no
        /// sort keys.
        /// </summary>
        private InputPropertyInfo _addressLine;
        private InputPropertyInfo _zipCode;
        private InputPropertyInfo _city;
        private InputPropertyInfo _state;
        private InputPropertyInfo _country;


        [Description(@"Adres")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> AddressLine
        {
            // Same pattern as the other sort inputs: the getter casts the slot's Value back to the
            // nullable direction parameter.
            get { return (QueryBuilderParameter<SortEnumType?>)_addressLine.Value; }
            set { _addressLine = new InputPropertyInfo { Name = "AddressLine", Value = value }; }
        }

        [Description(@"Kod pocztowy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ZipCode
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_zipCode.Value; }
            set { _zipCode = new InputPropertyInfo { Name = "ZipCode", Value = value }; }
        }

        [Description(@"Miasto")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> City
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_city.Value; }
            set { _city = new InputPropertyInfo { Name = "City", Value = value }; }
        }

        [Description(@"Województwo")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> State
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_state.Value; }
            set { _state = new InputPropertyInfo { Name = "State", Value = value }; }
        }

        [Description(@"Kraj")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Country
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_country.Value; }
            set { _country = new InputPropertyInfo { Name = "Country", Value = value }; }
        }

        /// <summary>
        /// Yields the address fields that were set, in the order address line, zip code, city,
        /// state, country; setting only City and Country yields exactly those two, City first.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_addressLine.Name != null) { yield return _addressLine; }
            if (_zipCode.Name != null) { yield return _zipCode; }
            if (_city.Name != null) { yield return _city; }
            if (_state.Name != null) { yield return _state; }
            if (_country.Name != null) { yield return _country; }
        }
    }


    /// <summary>
    /// Sort input for app-stream records. Company nests a company sort object, while CompanyId,
    /// ProvisioningStatus and the audit fields take plain sort directions.
    /// </summary>
    public class AppStreamSortInput : IGraphQlInputObject
    {
        /// <summary>
        /// The slots hold the company fields first and then the record id and audit timestamps and
        /// users, matching the yield order below.
        /// </summary>
        private InputPropertyInfo _company;
        private InputPropertyInfo _companyId;
        private InputPropertyInfo _provisioningStatus;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;


        /// <summary>
        /// Company takes a CompanySortInput rather than a direction, so ordering by company fields
        /// is expressed inside that nested object.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<CompanySortInput>))]
        public QueryBuilderParameter<CompanySortInput> Company
        {
            get { return (QueryBuilderParameter<CompanySortInput>)_company.Value; }
            set { _company = new InputPropertyInfo { Name = "Company", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CompanyId
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_companyId.Value; }
            set { _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ProvisioningStatus
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_provisioningStatus.Value; }
            set { _provisioningStatus = new InputPropertyInfo { Name = "ProvisioningStatus", Value = value }; }
        }

        /// <summary>
        /// The Description attributes on Id and the audit fields give the schema's text for each
        /// field; they do not change what the setter stores or what is yielded.
        /// </summary>
        [Description(@"Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Id
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        [Description(@"Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedAt
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        [Description(@"E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedBy
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        [Description(@"Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedAt
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedBy
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        /// <summary>
        /// Yields set slots starting with Company and CompanyId, then ProvisioningStatus, then Id
        /// and the four audit fields; unset slots are skipped.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_company.Name != null) { yield return _company; }
            if (_companyId.Name != null) { yield return _companyId; }
            if (_provisioningStatus.Name != null) { yield return _provisioningStatus; }
            if (_id.Name != null) { yield return _id; }
            if (_createdAt.Name != null) { yield return _createdAt; }
            if (_createdBy.Name != null) { yield return _createdBy; }
            if (_modifiedAt.Name != null) { yield return _modifiedAt; }
            if (_modifiedBy.Name != null) { yield return _modifiedBy; }
        }
    }


    /// <summary>
    /// Filter input for available applications, with the same recursive shape as the decree filter:
    /// and/or lists of this type plus optional filters on Id, Name and Key.
    /// </summary>
    public class AvailableApplicationViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Five slots, each left unset until its setter is called.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _id;
        private InputPropertyInfo _name;
        private InputPropertyInfo _key;

        /// <summary>
        /// And holds a collection of filters of this same type, so a filter can hold nested groups,
        /// for example an Or list whose entries each test a different Key.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AvailableApplicationViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<AvailableApplicationViewModelFilterInput>> And
        {
            get { return (QueryBuilderParameter<ICollection<AvailableApplicationViewModelFilterInput>>)_and.Value; }
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AvailableApplicationViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<AvailableApplicationViewModelFilterInput>> Or
        {
            get { return (QueryBuilderParameter<ICollection<AvailableApplicationViewModelFilterInput>>)_or.Value; }
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        /// <summary>
        /// Name and Key both use the string operation filter; their wire names are "Name" and
        /// "Key".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_name.Value; }
            set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Key
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_key.Value; }
            set { _key = new InputPropertyInfo { Name = "Key", Value = value }; }
        }

        /// <summary>
        /// Logical operators are yielded first, then Id, Name and Key, and only those whose setters
        /// have run.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_and.Name != null) { yield return _and; }
            if (_or.Name != null) { yield return _or; }
            if (_id.Name != null) { yield return _id; }
            if (_name.Name != null) { yield return _name; }
            if (_key.Name != null) { yield return _key; }
        }
    }


    /// <summary>
    /// Filter over a list of application profiles: All, None and Some each hold one profile filter
    /// to apply to the list's elements, and Any takes a nullable boolean.
    /// </summary>
    public class ListFilterInputTypeOfAvailableApplicationProfileViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Four slots whose wire names are lowercase, written that way in the setters below.
        /// </summary>
        private InputPropertyInfo _all;
        private InputPropertyInfo _none;
        private InputPropertyInfo _some;
        private InputPropertyInfo _any;

        /// <summary>
        /// All, None and Some share the element filter type
        /// AvailableApplicationProfileViewModelFilterInput, so one profile filter definition serves
        /// all three quantifiers.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<AvailableApplicationProfileViewModelFilterInput>))]
        public QueryBuilderParameter<AvailableApplicationProfileViewModelFilterInput> All
        {
            get { return (QueryBuilderParameter<AvailableApplicationProfileViewModelFilterInput>)_all.Value; }
            set { _all = new InputPropertyInfo { Name = "all", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<AvailableApplicationProfileViewModelFilterInput>))]
        public QueryBuilderParameter<AvailableApplicationProfileViewModelFilterInput> None
        {
            get { return (QueryBuilderParameter<AvailableApplicationProfileViewModelFilterInput>)_none.Value; }
            set { _none = new InputPropertyInfo { Name = "none", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<AvailableApplicationProfileViewModelFilterInput>))]
        public QueryBuilderParameter<AvailableApplicationProfileViewModelFilterInput> Some
        {
            get { return (QueryBuilderParameter<AvailableApplicationProfileViewModelFilterInput>)_some.Value; }
            set { _some = new InputPropertyInfo { Name = "some", Value = value }; }
        }

        /// <summary>
        /// Any is a plain nullable boolean rather than a filter object; assigning null still marks
        /// the slot set and yields it with a null Value.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Any
        {
            get { return (QueryBuilderParameter<bool?>)_any.Value; }
            set { _any = new InputPropertyInfo { Name = "any", Value = value }; }
        }

        /// <summary>
        /// Yields the set quantifiers in the order all, none, some, any; setting Some and Any
        /// yields two entries, "some" then "any".
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_all.Name != null) { yield return _all; }
            if (_none.Name != null) { yield return _none; }
            if (_some.Name != null) { yield return _some; }
            if (_any.Name != null) { yield return _any; }
        }
    }
}
