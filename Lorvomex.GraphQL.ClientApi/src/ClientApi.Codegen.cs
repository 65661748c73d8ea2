/*
 * Defines GraphQL filter input objects for a query builder. There are operator filters for the
 * nullable value types KSeFStatus, InvoicePostingStatus, KsefXsdVersion and ThirdSubjectRolesEnum,
 * a filter over attachment shares, a list filter over invoice tags, and a filter over contractor
 * settings. Each class keeps one InputPropertyInfo field per property: the setter stores a literal
 * key plus the assigned QueryBuilderParameter, and the getter casts the stored value back. The
 * explicit IGraphQlInputObject.GetPropertyValues hands out only the entries whose setter has run,
 * in field order. Filters nest through And/Or collections of the same class and through properties
 * typed as other filter classes.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>Filtry do filtrowania wyników typu <c>KSeFStatus</c>.</summary>
    public class KSeFStatusOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Backing entry for Eq. Only the Eq setter writes it, and it always does so with the key
        /// "eq". A non-null Name therefore means Eq was assigned at some point, even if the
        /// assigned value was null.
        /// </summary>
        private InputPropertyInfo _eq;
        private InputPropertyInfo _neq;
        private InputPropertyInfo _in;
        private InputPropertyInfo _nin;


        /// <summary>Zwraca wyniki, gdzie <c>eq</c> jest równe podanej wartości.</summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<KSeFStatus?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.KSeFStatus?> Eq
        {
            // Returns the stored Value cast back to the declared parameter type. The cast matches
            // because the setter below is the only writer of this field, and it stores a value of
            // exactly that type.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.KSeFStatus?>)_eq.Value; }
            // Builds a whole new entry instead of mutating the old one, so Name and Value always
            // change together. Assigning null still sets Name to "eq", and GetPropertyValues then
            // reports Eq with a null Value instead of leaving it out.
            set { _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        }

        /// <summary>Zwraca wyniki, gdzie <c>neq</c> jest inne od podanej wartości. </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<KSeFStatus?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.KSeFStatus?> Neq
        {
            // The key is the lowercase literal "neq", not the C# property name Neq.
            // GetPropertyValues reports this string as the entry's Name.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.KSeFStatus?>)_neq.Value; }
            set { _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        }

        /// <summary>Zwraca wyniki, gdzie <c>in</c> zawiera podaną wartość.</summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.KSeFStatus>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.KSeFStatus>> In
        {
            // In takes a collection of non-nullable KSeFStatus elements, so null cannot be an
            // element here. Eq and Neq, by contrast, take a nullable single value.
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.KSeFStatus>>)_in.Value; }
            // The entry is recorded whatever the collection holds. An empty collection is reported
            // under "in" just like a filled one.
            set { _in = new InputPropertyInfo { Name = "in", Value = value }; }
        }

        /// <summary>Zwraca wyniki, gdzie <c>nin</c> nie zawiera podanej wartośći.</summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.KSeFStatus>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.KSeFStatus>> Nin
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.KSeFStatus>>)_nin.Value; }
            // Nin mirrors In, with its own slot and the key "nin". Setting both records two
            // independent entries.
            set { _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IGraphQlInputObject reference. As an iterator it runs lazily: each field is read only
        /// when enumeration reaches its check. A property assigned after the call but before
        /// enumeration is therefore still seen.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Every setter in this class stores a non-null literal Name, so a null Name means Eq
            // was never assigned. That is how an unset property is told apart from one explicitly
            // set to null.
            if (_eq.Name is not null)
            {
                yield return _eq;
            }

            if (_neq.Name is not null)
            {
                yield return _neq;
            }

            // Order follows these checks, not assignment order. For example, if In is set first
            // and Eq second, enumeration yields eq, then in.
            if (_in.Name is not null)
            {
                yield return _in;
            }

            if (_nin.Name is not null)
            {
                // If none of the four properties was assigned, no branch yields and the sequence
                // is empty.
                yield return _nin;
            }
        }
    }

    /// <summary>Filtry do filtrowania wyników typu <c>InvoicePostingStatus</c>.</summary>
    public class InvoicePostingStatusOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Same layout as the KSeFStatus filter. The four entries map to eq, neq, in and nin, and
        /// their field order is the order GetPropertyValues checks them.
        /// </summary>
        private InputPropertyInfo _eq;
        private InputPropertyInfo _neq;
        private InputPropertyInfo _in;
        private InputPropertyInfo _nin;


        /// <summary>Zwraca wyniki, gdzie <c>eq</c> jest równe podanej wartości.</summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoicePostingStatus?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus?> Eq
        {
            // If Eq was assigned null, this returns null. The entry itself still counts as
            // assigned.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus?>)_eq.Value; }
            // Assigning Eq again overwrites the previous entry, so only the last value given is
            // reported. Values do not accumulate across assignments.
            set { _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        }

        /// <summary>Zwraca wyniki, gdzie <c>neq</c> jest inne od podanej wartości. </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoicePostingStatus?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus?> Neq
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus?>)_neq.Value; }
            // The key "neq" is a literal independent of the property name. Renaming the C#
            // property leaves the reported Name unchanged.
            set { _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        }

        /// <summary>Zwraca wyniki, gdzie <c>in</c> zawiera podaną wartość.</summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus>> In
        {
            // In holds non-nullable InvoicePostingStatus elements, the same element type Nin uses
            // below.
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus>>)_in.Value; }
            // A null collection assigned here is still reported with Name "in" and a null Value,
            // because the Name is set regardless of the value.
            set { _in = new InputPropertyInfo { Name = "in", Value = value }; }
        }

        /// <summary>Zwraca wyniki, gdzie <c>nin</c> nie zawiera podanej wartośći.</summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus>> Nin
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.InvoicePostingStatus>>)_nin.Value; }
            set { _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        }

        /// <summary>
        /// Each call returns a fresh iterator that reads the fields anew. Enumerating, changing a
        /// property, then enumerating again gives the updated set of entries.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A null Name means the Eq setter never ran on this instance, since the setter always
            // writes "eq".
            if (_eq.Name is not null)
            {
                yield return _eq;
            }

            if (_neq.Name is not null)
            {
                yield return _neq;
            }

            // In is checked after eq and neq. Example: with Nin and In both set, the sequence is
            // in, then nin.
            if (_in.Name is not null)
            {
                yield return _in;
            }

            if (_nin.Name is not null)
            {
                // Nin is the last possible entry, so at most four items come out of this method.
                yield return _nin;
            }
        }
    }

    /// <summary>Filtry do filtrowania wyników typu <c>KsefXsdVersion</c>.</summary>
    public class KsefXsdVersionOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Four operator slots, as in the two filters above, here for KsefXsdVersion values.
        /// </summary>
        private InputPropertyInfo _eq;
        private InputPropertyInfo _neq;
        private InputPropertyInfo _in;
        private InputPropertyInfo _nin;


        /// <summary>Zwraca wyniki, gdzie <c>eq</c> jest równe podanej wartości.</summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<KsefXsdVersion?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion?> Eq
        {
            // The attribute names KsefXsdVersion? without the global:: prefix, which resolves to
            // the same type because the class sits in that namespace. The converter's type
            // argument matches the property's parameter type.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion?>)_eq.Value; }
            // Records the literal key "eq" alongside the value. GetPropertyValues reports this
            // key, not the property name.
            set { _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        }

        /// <summary>Zwraca wyniki, gdzie <c>neq</c> jest inne od podanej wartości. </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<KsefXsdVersion?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion?> Neq
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion?>)_neq.Value; }
            // The setter replaces the entry as a whole, so a later Neq assignment drops the
            // earlier value entirely.
            set { _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        }

        /// <summary>Zwraca wyniki, gdzie <c>in</c> zawiera podaną wartość.</summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion>> In
        {
            // The collection holds non-nullable KsefXsdVersion elements, while Eq and Neq take
            // nullable values.
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion>>)_in.Value; }
            set { _in = new InputPropertyInfo { Name = "in", Value = value }; }
        }

        /// <summary>Zwraca wyniki, gdzie <c>nin</c> nie zawiera podanej wartośći.</summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion>> Nin
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.KsefXsdVersion>>)_nin.Value; }
            // Nin is recorded under "nin" even when the assigned collection is empty or the
            // assigned parameter is null.
            set { _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        }

        /// <summary>
        /// Yields the assigned entries among eq, neq, in and nin in that fixed order. The iterator
        /// body does not run until enumeration starts.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_eq.Name is not null)
            {
                yield return _eq;
            }

            if (_neq.Name is not null)
            {
                yield return _neq;
            }

            // The in entry is yielded only once its setter has stored the "in" key.
            if (_in.Name is not null)
            {
                yield return _in;
            }

            if (_nin.Name is not null)
            {
                // Nothing follows nin, so an instance with only Nin set yields exactly one entry.
                yield return _nin;
            }
        }
    }

    /// <summary>
    /// Udostępnianie załączników faktur
    /// </summary>
    public class AttachmentShareFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Ten slots, one per filter property. And and Or hold collections of this same class, so
        /// filter trees of any depth can be built.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _invoiceId;
        private InputPropertyInfo _shareId;
        private InputPropertyInfo _invoice;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;


        /// <summary>
        /// Filters the result where all of the conditions are true.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.AttachmentShareFilterInput>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.AttachmentShareFilterInput>> And
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.AttachmentShareFilterInput>>)_and.Value; }
            // Each element of the assigned collection is its own AttachmentShareFilterInput that
            // reports its own assigned entries. This object yields only the single "and" entry
            // holding the whole collection.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }

        /// <summary>
        /// Filters the result where at least one condition is true.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.AttachmentShareFilterInput>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.AttachmentShareFilterInput>> Or
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.AttachmentShareFilterInput>>)_or.Value; }
            // Or is stored separately from And. Setting both yields two entries, and before or in
            // the sequence.
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }

        /// <summary>
        /// InvoiceId and ShareId take a nested UuidOperationFilterInput object, not a raw value. A
        /// condition is built by assigning properties on that inner object.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> InvoiceId
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_invoiceId.Value; }
            // The key keeps the PascalCase literal "InvoiceId", unlike the lowercase and/or keys.
            // The stored string does not follow the C# property name.
            set { _invoiceId = new InputPropertyInfo { Name = "InvoiceId", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> ShareId
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_shareId.Value; }
            // ShareId uses the same nested UuidOperationFilterInput type as InvoiceId, but has its
            // own slot and key.
            set { _shareId = new InputPropertyInfo { Name = "ShareId", Value = value }; }
        }

        /// <summary>
        /// The connected invoice
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.InvoiceFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceFilterInput> Invoice
        {
            // Invoice takes a separate InvoiceFilterInput, so conditions on the linked invoice are
            // written in that class and reported by its own GetPropertyValues.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceFilterInput>)_invoice.Value; }
            set { _invoice = new InputPropertyInfo { Name = "Invoice", Value = value }; }
        }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        [Description("Unikalny Id rekordu")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value; }
            // Id, CreatedAt, CreatedBy, ModifiedAt and ModifiedBy carry both a summary and a
            // Description attribute holding the same text.
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        [Description("Data utworzenia rekordu")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value; }
            // CreatedAt takes a nested DateTimeOperationFilterInput, recorded under the key
            // "CreatedAt".
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        [Description("E-mail użytkownika, który utworzył rekord")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_createdBy.Value; }
            // CreatedBy takes a nested StringOperationFilterInput. Assigning null still marks it
            // as present for GetPropertyValues.
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        [Description("Data modyfikacji rekordu")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value; }
            // ModifiedAt mirrors CreatedAt, with its own slot and the key "ModifiedAt".
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        [Description("E-mail użytkownika, który zmodyfikował rekord")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_modifiedBy.Value; }
            // ModifiedBy is the last slot and is checked last in GetPropertyValues.
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        /// <summary>
        /// Yields up to ten entries in field order: and, or, InvoiceId, ShareId, Invoice, then the
        /// audit fields Id, CreatedAt, CreatedBy, ModifiedAt, ModifiedBy.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Only this level's entries are yielded here. Nested filters held in And or Or are not
            // expanded by this method.
            if (_and.Name is not null)
            {
                yield return _and;
            }

            if (_or.Name is not null)
            {
                yield return _or;
            }

            if (_invoiceId.Name is not null)
            {
                yield return _invoiceId;
            }

            if (_shareId.Name is not null)
            {
                yield return _shareId;
            }

            // Invoice is yielded as one entry whose Value is the whole nested invoice filter.
            if (_invoice.Name is not null)
            {
                yield return _invoice;
            }

            if (_id.Name is not null)
            {
                yield return _id;
            }

            if (_createdAt.Name is not null)
            {
                yield return _createdAt;
            }

            if (_createdBy.Name is not null)
            {
                yield return _createdBy;
            }

            if (_modifiedAt.Name is not null)
            {
                yield return _modifiedAt;
            }

            if (_modifiedBy.Name is not null)
            {
                // With no property assigned, every check fails and the sequence is empty.
                yield return _modifiedBy;
            }
        }
    }

    /// <summary>
    /// A filter input for lists.
    /// </summary>
    public class ListFilterInputTypeOfInvoiceTagsFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Four slots. All, None and Some each hold a single InvoiceTagsFilterInput, while Any
        /// holds a nullable bool.
        /// </summary>
        private InputPropertyInfo _all;
        private InputPropertyInfo _none;
        private InputPropertyInfo _some;
        private InputPropertyInfo _any;


        /// <summary>
        /// Filters the result to contain only items where all
        /// match the filter.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.InvoiceTagsFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceTagsFilterInput> All
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceTagsFilterInput>)_all.Value; }
            // The key is "all". The nested filter applies to list items, not to this object.
            set { _all = new InputPropertyInfo { Name = "all", Value = value }; }
        }

        /// <summary>
        /// Filters the result to contain only items where none
        /// matches the filter.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.InvoiceTagsFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceTagsFilterInput> None
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceTagsFilterInput>)_none.Value; }
            // None uses the same element filter type as All, but is recorded under "none".
            set { _none = new InputPropertyInfo { Name = "none", Value = value }; }
        }

        /// <summary>
        /// Filters the result to contain only items that contain
        /// any items that matches the filter.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.InvoiceTagsFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceTagsFilterInput> Some
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceTagsFilterInput>)_some.Value; }
            // Some can be set alongside All and None, and each one gets its own entry.
            set { _some = new InputPropertyInfo { Name = "some", Value = value }; }
        }

        /// <summary>
        /// Filters the result to contain only items where it contains items
        /// or does not contain items.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Any
        {
            // Any wraps a nullable bool directly, not a nested filter object.
            get { return (QueryBuilderParameter<bool?>)_any.Value; }
            // Assigning Any records the key "any" even when the assigned parameter is null.
            set { _any = new InputPropertyInfo { Name = "any", Value = value }; }
        }

        /// <summary>
        /// Yields at most four entries, in the order all, none, some, any. Example: with Some and
        /// Any set, the sequence is some, then any.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Each check relies on the setter having written a non-null key, and every setter here
            // writes a literal.
            if (_all.Name is not null)
            {
                yield return _all;
            }

            if (_none.Name is not null)
            {
                yield return _none;
            }

            if (_some.Name is not null)
            {
                yield return _some;
            }

            if (_any.Name is not null)
            {
                // any is checked last, so it follows whichever of all, none and some were
                // assigned.
                yield return _any;
            }
        }
    }

    /// <summary>
    /// Ustawienia kontrahentów
    /// </summary>
    [Description("Ustawienia kontrahentów")]
    public class ContractorSettingsFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Thirteen slots: and, or, five contractor fields, two list filters, then the five audit
        /// fields shared with AttachmentShareFilterInput.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _companyId;
        private InputPropertyInfo _identifier;
        private InputPropertyInfo _name;
        private InputPropertyInfo _supplierType;
        private InputPropertyInfo _emails;
        private InputPropertyInfo _phones;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;


        /// <summary>
        /// Filters the result where all of the conditions are true.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>> And
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>>)_and.Value; }
            // Elements of And are ContractorSettingsFilterInput instances, so the tree nests
            // through this class.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }

        /// <summary>
        /// Filters the result where at least one condition is true.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>> Or
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>>)_or.Value; }
            // Or holds a collection too. An empty collection is still recorded and reported under
            // "or".
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }

        /// <summary>
        /// Id firmy
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        [Description("Id firmy")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> CompanyId
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_companyId.Value; }
            // CompanyId takes a nested UuidOperationFilterInput, recorded under the key
            // "CompanyId".
            set { _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value }; }
        }

        /// <summary>
        /// Numer identyfikacji ewidencyjnej/podatkowej kontrahenta
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        [Description("Numer identyfikacji ewidencyjnej/podatkowej kontrahenta")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Identifier
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_identifier.Value; }
            // Identifier takes a StringOperationFilterInput. Matching rules live in that nested
            // object.
            set { _identifier = new InputPropertyInfo { Name = "Identifier", Value = value }; }
        }

        /// <summary>
        /// Nazwa kontrahenta
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        [Description("Nazwa kontrahenta")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Name
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_name.Value; }
            // Inside the initializer, Name refers to InputPropertyInfo.Name and receives the
            // literal "Name". It is not this class's Name filter property.
            set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        }

        /// <summary>
        /// Typ kontrahenta jako dostawcy towaru/usługi
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.SupplierTypeOperationFilterInput>))]
        [Description("Typ kontrahenta jako dostawcy towaru/usługi")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.SupplierTypeOperationFilterInput> SupplierType
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.SupplierTypeOperationFilterInput>)_supplierType.Value; }
            // SupplierType takes a SupplierTypeOperationFilterInput, a filter class of its own.
            set { _supplierType = new InputPropertyInfo { Name = "SupplierType", Value = value }; }
        }

        /// <summary>
        /// Lista adresów email powiązanych z kontrahentem
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfContractorSettingsEmailFilterInput>))]
        [Description("Lista adresów email powiązanych z kontrahentem")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfContractorSettingsEmailFilterInput> Emails
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfContractorSettingsEmailFilterInput>)_emails.Value; }
            // Emails takes a list filter over contractor e-mail entries, not a single string
            // condition.
            set { _emails = new InputPropertyInfo { Name = "Emails", Value = value }; }
        }

        /// <summary>
        /// Lista telefonów powiązanych z kontrahentem
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfContractorSettingsPhoneFilterInput>))]
        [Description("Lista telefonów powiązanych z kontrahentem")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfContractorSettingsPhoneFilterInput> Phones
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfContractorSettingsPhoneFilterInput>)_phones.Value; }
            // Phones takes a list filter over phone entries, stored separately from Emails.
            set { _phones = new InputPropertyInfo { Name = "Phones", Value = value }; }
        }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        [Description("Unikalny Id rekordu")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value; }
            // Id is recorded under "Id". It takes a UuidOperationFilterInput, as CompanyId does.
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        [Description("Data utworzenia rekordu")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value; }
            // CreatedAt takes a DateTimeOperationFilterInput, recorded under "CreatedAt".
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        [Description("E-mail użytkownika, który utworzył rekord")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_createdBy.Value; }
            // CreatedBy takes a StringOperationFilterInput. Reassigning it replaces the earlier
            // entry.
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        [Description("Data modyfikacji rekordu")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value; }
            // ModifiedAt is recorded under "ModifiedAt" once assigned.
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        [Description("E-mail użytkownika, który zmodyfikował rekord")]

        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_modifiedBy.Value; }
            // ModifiedBy is the final slot. The setter always writes the literal "ModifiedBy".
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        /// <summary>
        /// Yields up to thirteen entries in field order. Example: with Phones and And set, the
        /// sequence is and, then Phones.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Each check reads the entry's key, not its value, so a property set to null is still
            // yielded.
            if (_and.Name is not null)
            {
                yield return _and;
            }

            if (_or.Name is not null)
            {
                yield return _or;
            }

            if (_companyId.Name is not null)
            {
                yield return _companyId;
            }

            if (_identifier.Name is not null)
            {
                yield return _identifier;
            }

            // _name.Name reads the InputPropertyInfo's Name member, meaning the stored key. It is
            // not this class's Name filter property.
            if (_name.Name is not null)
            {
                yield return _name;
            }

            if (_supplierType.Name is not null)
            {
                yield return _supplierType;
            }

            // Emails is yielded as a single entry holding the whole list filter.
            if (_emails.Name is not null)
            {
                yield return _emails;
            }

            if (_phones.Name is not null)
            {
                yield return _phones;
            }

            if (_id.Name is not null)
            {
                yield return _id;
            }

            if (_createdAt.Name is not null)
            {
                yield return _createdAt;
            }

            if (_createdBy.Name is not null)
            {
                yield return _createdBy;
            }

            if (_modifiedAt.Name is not null)
            {
                yield return _modifiedAt;
            }

            if (_modifiedBy.Name is not null)
            {
                // With nothing assigned, the sequence ends empty after this final check.
                yield return _modifiedBy;
            }
        }
    }

    /// <summary>
    /// Filtry do filtrowania wyników typu <c>ThirdSubjectRolesEnum</c>.
    /// </summary>
    public class NullableOfThirdSubjectRolesEnumOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Four operator slots for ThirdSubjectRolesEnum. Unlike the other three operator filters,
        /// the element type of In and Nin is nullable.
        /// </summary>
        private InputPropertyInfo _eq;
        private InputPropertyInfo _neq;
        private InputPropertyInfo _in;
        private InputPropertyInfo _nin;


        /// <summary>
        /// Zwraca wyniki, gdzie <c>eq</c> jest równe podanej wartości.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?> Eq
        {
            // Eq takes a nullable ThirdSubjectRolesEnum.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>)_eq.Value; }
            set { _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        }

        /// <summary>
        /// Zwraca wyniki, gdzie <c>neq</c> jest inne od podanej wartości.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?> Neq
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>)_neq.Value; }
            // The neq key is written as a literal, independent of the C# property name.
            set { _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        }

        /// <summary>
        /// Zwraca wyniki, gdzie <c>in</c> zawiera podaną wartość.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>> In
        {
            // The In collection holds nullable elements, so null can appear as an element of the
            // list. In the other three operator filters, that is not possible.
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>>)_in.Value; }
            set { _in = new InputPropertyInfo { Name = "in", Value = value }; }
        }

        /// <summary>
        /// Zwraca wyniki, gdzie <c>nin</c> nie zawiera podanej wartośći.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>> Nin
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.ThirdSubjectRolesEnum?>>)_nin.Value; }
            // Nin also holds nullable elements, and it is recorded under "nin" once assigned.
            set { _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        }

        /// <summary>
        /// Yields the assigned entries among eq, neq, in and nin in that fixed order, reading each
        /// field when enumeration reaches it.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_eq.Name is not null)
            {
                yield return _eq;
            }

            if (_neq.Name is not null)
            {
                yield return _neq;
            }

            if (_in.Name is not null)
            {
                yield return _in;
            }

            if (_nin.Name is not null)
            {
                // Nin is the last entry checked, so at most four entries are yielded.
                yield return _nin;
            }
        }
    }
}
