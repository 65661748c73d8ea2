/*
 * Defines GraphQL input objects for query arguments: one sort input whose fields take a sort
 * direction or a nested sort input, and five filter inputs built from operators such as eq, in or
 * gt, or from nested filter objects. Each class keeps one InputPropertyInfo per field. A property
 * setter stores the value together with a fixed wire name, and the getter casts the stored Value
 * back to its QueryBuilderParameter type. The explicit IGraphQlInputObject.GetPropertyValues then
 * reports only the fields a setter has filled, always in declaration order. Callers therefore
 * assign properties first and enumerate afterwards, and the And/Or fields let a filter hold
 * further filters of its own type, forming trees of conditions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Net.Http;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi {
    /// <summary>
    /// Holds the sort order for a query. Most fields take a nullable SortEnumType, while
    /// FinancialYear and VatRegister take whole sort inputs of other types, so the ordering can
    /// reach into related objects. Only assigned fields are reported, so an instance with nothing
    /// set yields an empty sequence from GetPropertyValues.
    /// </summary>
    public class DocumentTypeSortInput : IGraphQlInputObject
    {
        /// <summary>
        /// Each backing field pairs a wire name with its value. A field no setter has touched keeps
        /// its default, and GetPropertyValues skips it because its Name is null. Assigning a
        /// property twice replaces the whole entry, so only the latest value is reported.
        /// </summary>
        private InputPropertyInfo _name;
        private InputPropertyInfo _symbol;
        private InputPropertyInfo _financialYearId;
        private InputPropertyInfo _character;
        private InputPropertyInfo _transactionKind;
        private InputPropertyInfo _companyId;
        private InputPropertyInfo _sourceId;
        private InputPropertyInfo _vatRegisterId;
        private InputPropertyInfo _isActive;
        /// <summary>
        /// Unlike the scalar fields around it, this entry holds a FinancialYearSortInput rather
        /// than a SortEnumType, so one sort input can contain another.
        /// </summary>
        private InputPropertyInfo _financialYear;
        private InputPropertyInfo _vatRegister;
        private InputPropertyInfo _id;

        /// <summary>
        /// The attribute makes Newtonsoft.Json use QueryBuilderParameterConverter for this property
        /// whenever the object goes through JsonSerializer. Every property in this document carries
        /// such an attribute, typed to match the property.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Name { get => (QueryBuilderParameter<SortEnumType?>)_name.Value; set => _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Symbol { get => (QueryBuilderParameter<SortEnumType?>)_symbol.Value; set => _symbol = new InputPropertyInfo { Name = "Symbol", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> FinancialYearId { get => (QueryBuilderParameter<SortEnumType?>)_financialYearId.Value; set => _financialYearId = new InputPropertyInfo { Name = "FinancialYearId", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Character { get => (QueryBuilderParameter<SortEnumType?>)_character.Value; set => _character = new InputPropertyInfo { Name = "Character", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> TransactionKind { get => (QueryBuilderParameter<SortEnumType?>)_transactionKind.Value; set => _transactionKind = new InputPropertyInfo { Name = "TransactionKind", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CompanyId { get => (QueryBuilderParameter<SortEnumType?>)_companyId.Value; set => _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> SourceId { get => (QueryBuilderParameter<SortEnumType?>)_sourceId.Value; set => _sourceId = new InputPropertyInfo { Name = "SourceId", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> VatRegisterId { get => (QueryBuilderParameter<SortEnumType?>)_vatRegisterId.Value; set => _vatRegisterId = new InputPropertyInfo { Name = "VatRegisterId", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> IsActive { get => (QueryBuilderParameter<SortEnumType?>)_isActive.Value; set => _isActive = new InputPropertyInfo { Name = "IsActive", Value = value }; }
        /// <summary>
        /// Nested sort: the value is another sort input object instead of a direction, and the
        /// setter stores it under the name FinancialYear just like the scalar fields.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<FinancialYearSortInput>))]
        public QueryBuilderParameter<FinancialYearSortInput> FinancialYear { get => (QueryBuilderParameter<FinancialYearSortInput>)_financialYear.Value; set => _financialYear = new InputPropertyInfo { Name = "FinancialYear", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<VatRegisterSortInput>))]
        public QueryBuilderParameter<VatRegisterSortInput> VatRegister { get => (QueryBuilderParameter<VatRegisterSortInput>)_vatRegister.Value; set => _vatRegister = new InputPropertyInfo { Name = "VatRegister", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Id { get => (QueryBuilderParameter<SortEnumType?>)_id.Value; set => _id = new InputPropertyInfo { Name = "Id", Value = value }; }

        /// <summary>
        /// Explicit interface implementation, so it is reached only through an IGraphQlInputObject
        /// reference. Being an iterator, it reads the fields lazily, each time the sequence is
        /// enumerated, so a property changed after the call but before enumeration shows its new
        /// value. Each check relies on a filled field having a non-null Name, which every setter
        /// supplies as a string literal.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The yield order is fixed by these lines, not by the order of assignment. For
            // example, setting Id and then Name yields the Name entry first and the Id entry last.
            // Assigning null to a property still writes a non-null Name, so that field is reported
            // with a null Value, unlike a field never assigned.
            if (_name.Name != null) yield return _name;
            if (_symbol.Name != null) yield return _symbol;
            if (_financialYearId.Name != null) yield return _financialYearId;
            if (_character.Name != null) yield return _character;
            if (_transactionKind.Name != null) yield return _transactionKind;
            if (_companyId.Name != null) yield return _companyId;
            if (_sourceId.Name != null) yield return _sourceId;
            if (_vatRegisterId.Name != null) yield return _vatRegisterId;
            if (_isActive.Name != null) yield return _isActive;
            if (_financialYear.Name != null) yield return _financialYear;
            if (_vatRegister.Name != null) yield return _vatRegister;
            if (_id.Name != null) yield return _id;
        }
    }

    /// <summary>
    /// Filter on a single InvoiceTypeGroupEnum value using four operators: eq and neq compare with
    /// one value, while in and nin test membership in a collection.
    /// </summary>
    public class InvoiceTypeGroupEnumOperationFilterInput : IGraphQlInputObject
    {
        private InputPropertyInfo _eq;
        private InputPropertyInfo _neq;
        private InputPropertyInfo _in;
        private InputPropertyInfo _nin;

        /// <summary>
        /// The wire names of the operators are lowercase ("eq", "neq", "in", "nin"), whereas the
        /// sort and object fields keep PascalCase names such as "Name". The string in each setter,
        /// not the property name, is what GetPropertyValues reports.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoiceTypeGroupEnum?>))]
        public QueryBuilderParameter<InvoiceTypeGroupEnum?> Eq { get => (QueryBuilderParameter<InvoiceTypeGroupEnum?>)_eq.Value; set => _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoiceTypeGroupEnum?>))]
        public QueryBuilderParameter<InvoiceTypeGroupEnum?> Neq { get => (QueryBuilderParameter<InvoiceTypeGroupEnum?>)_neq.Value; set => _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        /// <summary>
        /// The collection element type is the non-nullable InvoiceTypeGroupEnum, although Eq and
        /// Neq take a nullable value, so a null cannot be placed inside the in-list through this
        /// property's type.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<InvoiceTypeGroupEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceTypeGroupEnum>> In { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceTypeGroupEnum>>)_in.Value; set => _in = new InputPropertyInfo { Name = "in", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<InvoiceTypeGroupEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceTypeGroupEnum>> Nin { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceTypeGroupEnum>>)_nin.Value; set => _nin = new InputPropertyInfo { Name = "nin", Value = value }; }

        /// <summary>
        /// Yields at most four entries, in the order eq, neq, in and nin, skipping any operator
        /// whose setter was never called.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_eq.Name != null) yield return _eq;
            if (_neq.Name != null) yield return _neq;
            if (_in.Name != null) yield return _in;
            if (_nin.Name != null) yield return _nin;
        }
    }

    /// <summary>
    /// Numeric filter with twelve operators: equality (eq, neq), membership (in, nin) and four
    /// comparisons, each paired with a negated form that starts with n (gt/ngt, gte/ngte, lt/nlt,
    /// lte/nlte).
    /// </summary>
    public class DecimalOperationFilterInput : IGraphQlInputObject
    {
        private InputPropertyInfo _eq;
        private InputPropertyInfo _neq;
        private InputPropertyInfo _in;
        private InputPropertyInfo _nin;
        /// <summary>
        /// The comparison fields come in pairs, and each pair is assigned and reported on its own,
        /// so the object can carry both gt and ngt at once. How such a combination is treated is
        /// left to whatever reads the reported entries.
        /// </summary>
        private InputPropertyInfo _gt;
        private InputPropertyInfo _ngt;
        private InputPropertyInfo _gte;
        private InputPropertyInfo _ngte;
        private InputPropertyInfo _lt;
        private InputPropertyInfo _nlt;
        private InputPropertyInfo _lte;
        private InputPropertyInfo _nlte;

        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Eq { get => (QueryBuilderParameter<decimal?>)_eq.Value; set => _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Neq { get => (QueryBuilderParameter<decimal?>)_neq.Value; set => _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        /// <summary>
        /// Unlike the enum filters, the in-list here has nullable decimal elements, so the
        /// collection type itself admits null entries.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<decimal?>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<decimal?>> In { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<decimal?>>)_in.Value; set => _in = new InputPropertyInfo { Name = "in", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<decimal?>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<decimal?>> Nin { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<decimal?>>)_nin.Value; set => _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        /// <summary>
        /// As with every setter here, assigning Gt builds a new InputPropertyInfo named "gt" and
        /// drops any earlier Gt value.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Gt { get => (QueryBuilderParameter<decimal?>)_gt.Value; set => _gt = new InputPropertyInfo { Name = "gt", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Ngt { get => (QueryBuilderParameter<decimal?>)_ngt.Value; set => _ngt = new InputPropertyInfo { Name = "ngt", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Gte { get => (QueryBuilderParameter<decimal?>)_gte.Value; set => _gte = new InputPropertyInfo { Name = "gte", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Ngte { get => (QueryBuilderParameter<decimal?>)_ngte.Value; set => _ngte = new InputPropertyInfo { Name = "ngte", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Lt { get => (QueryBuilderParameter<decimal?>)_lt.Value; set => _lt = new InputPropertyInfo { Name = "lt", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Nlt { get => (QueryBuilderParameter<decimal?>)_nlt.Value; set => _nlt = new InputPropertyInfo { Name = "nlt", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Lte { get => (QueryBuilderParameter<decimal?>)_lte.Value; set => _lte = new InputPropertyInfo { Name = "lte", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Nlte { get => (QueryBuilderParameter<decimal?>)_nlte.Value; set => _nlte = new InputPropertyInfo { Name = "nlte", Value = value }; }

        /// <summary>
        /// Reports the filled operators in the fixed order eq, neq, in, nin, gt, ngt, gte, ngte,
        /// lt, nlt, lte, nlte.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_eq.Name != null) yield return _eq;
            if (_neq.Name != null) yield return _neq;
            if (_in.Name != null) yield return _in;
            if (_nin.Name != null) yield return _nin;
            // For example, if Lt is assigned first and Gte second, enumeration still yields the
            // gte entry before the lt entry, because these checks run in declaration order. With
            // no operator assigned the sequence is empty.
            if (_gt.Name != null) yield return _gt;
            if (_ngt.Name != null) yield return _ngt;
            if (_gte.Name != null) yield return _gte;
            if (_ngte.Name != null) yield return _ngte;
            if (_lt.Name != null) yield return _lt;
            if (_nlt.Name != null) yield return _nlt;
            if (_lte.Name != null) yield return _lte;
            if (_nlte.Name != null) yield return _nlte;
        }
    }

    /// <summary>
    /// Filter on one PostingStatusEnum value. It has the same four operators and layout as the
    /// invoice type group filter: nullable single values for eq and neq, and non-nullable
    /// collections for in and nin.
    /// </summary>
    public class PostingStatusEnumOperationFilterInput : IGraphQlInputObject
    {
        private InputPropertyInfo _eq;
        private InputPropertyInfo _neq;
        private InputPropertyInfo _in;
        private InputPropertyInfo _nin;

        /// <summary>
        /// Stores the value under the lowercase wire name "eq", matching the other operator filters
        /// in this document.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<PostingStatusEnum?>))]
        public QueryBuilderParameter<PostingStatusEnum?> Eq { get => (QueryBuilderParameter<PostingStatusEnum?>)_eq.Value; set => _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<PostingStatusEnum?>))]
        public QueryBuilderParameter<PostingStatusEnum?> Neq { get => (QueryBuilderParameter<PostingStatusEnum?>)_neq.Value; set => _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<PostingStatusEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<PostingStatusEnum>> In { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<PostingStatusEnum>>)_in.Value; set => _in = new InputPropertyInfo { Name = "in", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<PostingStatusEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<PostingStatusEnum>> Nin { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<PostingStatusEnum>>)_nin.Value; set => _nin = new InputPropertyInfo { Name = "nin", Value = value }; }

        /// <summary>
        /// Yields at most four entries, in the order eq, neq, in and nin, each only if its setter
        /// ran.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_eq.Name != null) yield return _eq;
            if (_neq.Name != null) yield return _neq;
            if (_in.Name != null) yield return _in;
            if (_nin.Name != null) yield return _nin;
        }
    }

    /// <summary>
    /// Filter over environment records. Its fields combine recursive logical groups (and, or),
    /// per-field operator filters such as the Uuid, string, boolean and two status-like operation
    /// filters, a list filter for roles, and nested filters for a tenant and a company.
    /// </summary>
    public class EnvironmentViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// The and/or entries hold collections of this same filter type, which is how conditions
        /// nest to any depth. The two groups are separate fields and can both be set on one object.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _environmentId;
        private InputPropertyInfo _name;
        private InputPropertyInfo _type;
        private InputPropertyInfo _status;
        private InputPropertyInfo _roles;
        private InputPropertyInfo _tenant;
        private InputPropertyInfo _company;
        private InputPropertyInfo _isDemo;

        /// <summary>
        /// Self-referencing collection: each element is a full EnvironmentViewModelFilterInput, and
        /// its own GetPropertyValues reports that element's assigned fields, so a tree of filters
        /// is built from plain object graphs.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<EnvironmentViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentViewModelFilterInput>> And { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentViewModelFilterInput>>)_and.Value; set => _and = new InputPropertyInfo { Name = "and", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<EnvironmentViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentViewModelFilterInput>> Or { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentViewModelFilterInput>>)_or.Value; set => _or = new InputPropertyInfo { Name = "or", Value = value }; }
        /// <summary>
        /// Scalar-looking fields take an operator object rather than a raw value; for example,
        /// EnvironmentId accepts a UuidOperationFilterInput that carries the actual comparison.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> EnvironmentId { get => (QueryBuilderParameter<UuidOperationFilterInput>)_environmentId.Value; set => _environmentId = new InputPropertyInfo { Name = "EnvironmentId", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name { get => (QueryBuilderParameter<StringOperationFilterInput>)_name.Value; set => _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<EnvironmentTypeOperationFilterInput>))]
        public QueryBuilderParameter<EnvironmentTypeOperationFilterInput> Type { get => (QueryBuilderParameter<EnvironmentTypeOperationFilterInput>)_type.Value; set => _type = new InputPropertyInfo { Name = "Type", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<EnvironmentStatusOperationFilterInput>))]
        public QueryBuilderParameter<EnvironmentStatusOperationFilterInput> Status { get => (QueryBuilderParameter<EnvironmentStatusOperationFilterInput>)_status.Value; set => _status = new InputPropertyInfo { Name = "Status", Value = value }; }
        /// <summary>
        /// Roles is a list-valued field, so it takes a dedicated list filter type instead of a
        /// per-item filter.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfRoleReadEntityFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfRoleReadEntityFilterInput> Roles { get => (QueryBuilderParameter<ListFilterInputTypeOfRoleReadEntityFilterInput>)_roles.Value; set => _roles = new InputPropertyInfo { Name = "Roles", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantReadEntityFilterInput>))]
        public QueryBuilderParameter<TenantReadEntityFilterInput> Tenant { get => (QueryBuilderParameter<TenantReadEntityFilterInput>)_tenant.Value; set => _tenant = new InputPropertyInfo { Name = "Tenant", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<CompanyReadEntityFilterInput>))]
        public QueryBuilderParameter<CompanyReadEntityFilterInput> Company { get => (QueryBuilderParameter<CompanyReadEntityFilterInput>)_company.Value; set => _company = new InputPropertyInfo { Name = "Company", Value = value }; }
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsDemo { get => (QueryBuilderParameter<BooleanOperationFilterInput>)_isDemo.Value; set => _isDemo = new InputPropertyInfo { Name = "IsDemo", Value = value }; }

        /// <summary>
        /// Yields the filled entries in the order and, or, EnvironmentId, Name, Type, Status,
        /// Roles, Tenant, Company, IsDemo.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The logical groups come first in the output because their fields are declared first,
            // not because they are evaluated first.
            if (_and.Name != null) yield return _and;
            if (_or.Name != null) yield return _or;
            if (_environmentId.Name != null) yield return _environmentId;
            if (_name.Name != null) yield return _name;
            if (_type.Name != null) yield return _type;
            if (_status.Name != null) yield return _status;
            if (_roles.Name != null) yield return _roles;
            if (_tenant.Name != null) yield return _tenant;
            if (_company.Name != null) yield return _company;
            if (_isDemo.Name != null) yield return _isDemo;
        }
    }

    /// <summary>
    /// Uprawnienie w systemie PDP
    /// </summary>
    [Description("Uprawnienie w systemie PDP")]
    public class PermissionFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Backing fields in the same pattern as the other filters: two recursive logical groups
        /// followed by nine field filters, each reported only after its setter has stored a name.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _key;
        private InputPropertyInfo _applicationId;
        private InputPropertyInfo _application;
        private InputPropertyInfo _roles;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// Each element of the and-collection is another PermissionFilterInput with its own set of
        /// assigned fields, so nested permission conditions are built by putting filter objects
        /// inside this collection.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<PermissionFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<PermissionFilterInput>> And { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<PermissionFilterInput>>)_and.Value; set => _and = new InputPropertyInfo { Name = "and", Value = value }; }
        /// <summary>
        /// The or group is stored separately from and under the wire name "or", so setting one
        /// never clears the other.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<PermissionFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<PermissionFilterInput>> Or { get => (QueryBuilderParameter<System.Collections.Generic.ICollection<PermissionFilterInput>>)_or.Value; set => _or = new InputPropertyInfo { Name = "or", Value = value }; }
        /// <summary>
        /// Klucz uprawnienia
        /// </summary>
        [Description("Klucz uprawnienia")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Key { get => (QueryBuilderParameter<StringOperationFilterInput>)_key.Value; set => _key = new InputPropertyInfo { Name = "Key", Value = value }; }
        /// <summary>
        /// ID aplikacji
        /// </summary>
        [Description("ID aplikacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> ApplicationId { get => (QueryBuilderParameter<UuidOperationFilterInput>)_applicationId.Value; set => _applicationId = new InputPropertyInfo { Name = "ApplicationId", Value = value }; }
        /// <summary>
        /// Aplikacja
        /// </summary>
        [Description("Aplikacja")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ApplicationFilterInput>))]
        public QueryBuilderParameter<ApplicationFilterInput> Application { get => (QueryBuilderParameter<ApplicationFilterInput>)_application.Value; set => _application = new InputPropertyInfo { Name = "Application", Value = value }; }
        /// <summary>
        /// Role przypisane do uprawnienia
        /// </summary>
        [Description("Role przypisane do uprawnienia")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfRoleFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfRoleFilterInput> Roles { get => (QueryBuilderParameter<ListFilterInputTypeOfRoleFilterInput>)_roles.Value; set => _roles = new InputPropertyInfo { Name = "Roles", Value = value }; }
        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id { get => (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value; set => _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt { get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value; set => _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy { get => (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value; set => _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt { get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value; set => _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy { get => (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value; set => _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }

        /// <summary>
        /// Yields up to eleven entries in declaration order: and, or, Key, ApplicationId,
        /// Application, Roles, Id, CreatedAt, CreatedBy, ModifiedAt, ModifiedBy.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // As in the other classes, a property assigned null is still reported here, since the
            // setter always stores a non-null Name. Only fields that were never assigned are left
            // out of the sequence.
            if (_and.Name != null) yield return _and;
            if (_or.Name != null) yield return _or;
            if (_key.Name != null) yield return _key;
            if (_applicationId.Name != null) yield return _applicationId;
            if (_application.Name != null) yield return _application;
            if (_roles.Name != null) yield return _roles;
            if (_id.Name != null) yield return _id;
            if (_createdAt.Name != null) yield return _createdAt;
            if (_createdBy.Name != null) yield return _createdBy;
            if (_modifiedAt.Name != null) yield return _modifiedAt;
            if (_modifiedBy.Name != null) yield return _modifiedBy;
        }
    }
}

#pragma warning restore 1591
