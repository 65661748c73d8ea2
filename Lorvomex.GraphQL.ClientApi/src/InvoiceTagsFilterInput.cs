/*
 * Collects optional filter conditions for invoice tag records and exposes the assigned ones
 * through IGraphQlInputObject.GetPropertyValues. Each public property pairs with a private
 * InputPropertyInfo slot. The setter stores a fixed field name plus the value, and the getter
 * casts the value back. GetPropertyValues yields the slots that have a name, in declaration order.
 * And and Or take collections of this class, and Invoice nests a whole invoice filter.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
#pragma warning disable

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Properties left unassigned are never reported, so an empty instance contributes no
    /// conditions.
    /// </summary>
    public class InvoiceTagsFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Gets its Name only when And is assigned, which is how GetPropertyValues tells a chosen
        /// condition from an untouched one.
        /// </summary>
        private InputPropertyInfo _and;
        /// <summary>
        /// Json.NET serializes And with this converter type instead of its default handling.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<InvoiceTagsFilterInput>>))]
        public QueryBuilderParameter<ICollection<InvoiceTagsFilterInput>> And
        {
            get { return (QueryBuilderParameter<ICollection<InvoiceTagsFilterInput>>)_and.Value; }
            // The stored name is lower-case "and". The record fields further down keep the
            // capitalised names of their properties.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }

        private InputPropertyInfo _or;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<InvoiceTagsFilterInput>>))]
        public QueryBuilderParameter<ICollection<InvoiceTagsFilterInput>> Or
        {
            get { return (QueryBuilderParameter<ICollection<InvoiceTagsFilterInput>>)_or.Value; }
            // Or, like And, accepts a collection of InvoiceTagsFilterInput, so each element may
            // carry its own nested conditions.
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }

        private InputPropertyInfo _tagId;
        /// <summary>
        /// Id taga
        /// </summary>
        [Description("Id taga")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> TagId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_tagId.Value; }
            // TagId, InvoiceId, CompanyId and Id all take UUID operation filters.
            set { _tagId = new InputPropertyInfo { Name = "TagId", Value = value }; }
        }

        private InputPropertyInfo _invoiceId;
        /// <summary>
        /// Id faktury
        /// </summary>
        [Description("Id faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> InvoiceId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_invoiceId.Value; }
            set { _invoiceId = new InputPropertyInfo { Name = "InvoiceId", Value = value }; }
        }

        private InputPropertyInfo _companyId;
        /// <summary>
        /// Id firmy
        /// </summary>
        [Description("Id firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> CompanyId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_companyId.Value; }
            set { _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value }; }
        }

        /// <summary>
        /// Unlike the scalar fields, Invoice takes a complete InvoiceFilterInput, so conditions on
        /// the related invoice are expressed through that class.
        /// </summary>
        private InputPropertyInfo _invoice;
        /// <summary>
        /// Obiekt faktury
        /// </summary>
        [Description("Obiekt faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoiceFilterInput>))]
        public QueryBuilderParameter<InvoiceFilterInput> Invoice
        {
            get { return (QueryBuilderParameter<InvoiceFilterInput>)_invoice.Value; }
            // Assigning Invoice replaces any earlier value; the previous filter object is no
            // longer reported.
            set { _invoice = new InputPropertyInfo { Name = "Invoice", Value = value }; }
        }

        private InputPropertyInfo _id;
        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        private InputPropertyInfo _createdAt;
        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value; }
            // CreatedAt and ModifiedAt take date-time operation filters, while CreatedBy and
            // ModifiedBy take string operation filters.
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        private InputPropertyInfo _createdBy;
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        private InputPropertyInfo _modifiedAt;
        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        private InputPropertyInfo _modifiedBy;
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        /// <summary>
        /// An iterator: nothing is read until enumeration, so the sequence reflects the properties
        /// as they stand at that moment. It is callable only through an IGraphQlInputObject
        /// reference.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The Name check rather than a Value check means that assigning null to a property
            // still causes it to be yielded.
            if (_and.Name != null)
            {
                yield return _and;
            }

            if (_or.Name != null)
            {
                yield return _or;
            }

            if (_tagId.Name != null)
            {
                yield return _tagId;
            }

            if (_invoiceId.Name != null)
            {
                yield return _invoiceId;
            }

            if (_companyId.Name != null)
            {
                yield return _companyId;
            }

            // Invoice is reported after CompanyId and before Id, because the checks follow the
            // order in which the fields are declared.
            if (_invoice.Name != null)
            {
                yield return _invoice;
            }

            if (_id.Name != null)
            {
                yield return _id;
            }

            if (_createdAt.Name != null)
            {
                yield return _createdAt;
            }

            if (_createdBy.Name != null)
            {
                yield return _createdBy;
            }

            if (_modifiedAt.Name != null)
            {
                yield return _modifiedAt;
            }

            // ModifiedBy is the last slot checked, so the result holds at most eleven entries.
            if (_modifiedBy.Name != null)
            {
                yield return _modifiedBy;
            }

        }
    }
}
