/*
 * Defines filter input objects for a GraphQL client: operator sets for two enums, list quantifiers
 * over account and category-rule filters, and field-by-field filters for two view models. Each
 * public property wraps a typed QueryBuilderParameter, and its setter stores that value in a
 * private InputPropertyInfo together with a fixed field-name string. GetPropertyValues, reached
 * only through the IGraphQlInputObject interface, walks those fields in declaration order. It
 * yields only the fields whose Name is non-null, so an object reports just the properties that
 * were assigned. The nested filter types let one object hold other filter objects, which report
 * their own fields the same way.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Operacje filtrowania dla wyliczenia CategoryTypeEnum
    /// </summary>
    public class CategoryTypeEnumOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Newtonsoft.Json uses the named converter when it serializes or deserializes this
        /// property. Its generic argument names the same QueryBuilderParameter type the property
        /// exposes, so the two are edited together.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<CategoryTypeEnum>>))]
        public QueryBuilderParameter<System.Nullable<CategoryTypeEnum>> Eq
        {
            get
            {
                // The setter is the only code that writes _eq, and it stores a value of exactly
                // this type, so this cast holds for any value that came through it.
                return (QueryBuilderParameter<System.Nullable<CategoryTypeEnum>>)_eq.Value;
            }
            set
            {
                // Assigning always records the name "eq", even when value is null. So Eq = null
                // still makes GetPropertyValues report eq with a null value, while an Eq that was
                // never assigned is left out. A second assignment replaces the first, so eq is
                // never reported twice.
                _eq = new InputPropertyInfo { Name = "eq", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<CategoryTypeEnum>>))]
        public QueryBuilderParameter<System.Nullable<CategoryTypeEnum>> Neq
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<CategoryTypeEnum>>)_neq.Value;
            }
            set
            {
                _neq = new InputPropertyInfo { Name = "neq", Value = value };
            }
        }

        /// <summary>
        /// In and Nin take a collection of the non-nullable enum, while Eq and Neq take a single
        /// nullable value. The converter's type argument follows the same split.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<CategoryTypeEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<CategoryTypeEnum>> In
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<CategoryTypeEnum>>)_in.Value;
            }
            set
            {
                // The lowercase string "in" is the key reported for this value and does not depend
                // on the C# property name. Renaming In leaves the key unchanged, while editing the
                // string changes what GetPropertyValues reports.
                _in = new InputPropertyInfo { Name = "in", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<CategoryTypeEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<CategoryTypeEnum>> Nin
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<CategoryTypeEnum>>)_nin.Value;
            }
            set
            {
                _nin = new InputPropertyInfo { Name = "nin", Value = value };
            }
        }

        /// <summary>
        /// Holds the Eq value and its field name. Until the Eq setter runs, its Name is expected to
        /// be null, which is how GetPropertyValues tells it apart from an assigned property.
        /// </summary>
        private InputPropertyInfo _eq;

        private InputPropertyInfo _neq;

        private InputPropertyInfo _in;

        private InputPropertyInfo _nin;

        /// <summary>
        /// This is an explicit implementation, so it can only be called through an
        /// IGraphQlInputObject reference. The yield order is fixed by the lines below, not by the
        /// order of assignment: setting Nin and then Eq yields eq first, then nin. An object with
        /// nothing assigned yields an empty sequence.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Reads Name on a field that may never have been set, so it relies on an unset
            // InputPropertyInfo having a null Name rather than being a null reference.
            if (_eq.Name != null) yield return _eq;
            if (_neq.Name != null) yield return _neq;
            if (_in.Name != null) yield return _in;
            if (_nin.Name != null) yield return _nin;
        }
    }

    /// <summary>
    /// A list filter configuration.
    /// </summary>
    public class ListFilterInputTypeOfAccountViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// All, None and Some each take one filter for a single list element rather than a
        /// collection. Any takes a nullable bool instead of a filter.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AccountViewModelFilterInput>))]
        public QueryBuilderParameter<AccountViewModelFilterInput> All
        {
            get
            {
                return (QueryBuilderParameter<AccountViewModelFilterInput>)_all.Value;
            }
            set
            {
                // The name is always "all", whichever element filter is passed. Assigning a
                // different AccountViewModelFilterInput therefore replaces the earlier one rather
                // than adding a second all entry.
                _all = new InputPropertyInfo { Name = "all", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AccountViewModelFilterInput>))]
        public QueryBuilderParameter<AccountViewModelFilterInput> None
        {
            get
            {
                return (QueryBuilderParameter<AccountViewModelFilterInput>)_none.Value;
            }
            set
            {
                _none = new InputPropertyInfo { Name = "none", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AccountViewModelFilterInput>))]
        public QueryBuilderParameter<AccountViewModelFilterInput> Some
        {
            get
            {
                return (QueryBuilderParameter<AccountViewModelFilterInput>)_some.Value;
            }
            set
            {
                _some = new InputPropertyInfo { Name = "some", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> Any
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<bool>>)_any.Value;
            }
            set
            {
                _any = new InputPropertyInfo { Name = "any", Value = value };
            }
        }

        private InputPropertyInfo _all;

        private InputPropertyInfo _none;

        private InputPropertyInfo _some;

        private InputPropertyInfo _any;

        /// <summary>
        /// Yields all, none, some and any, in that order, for whichever of them were assigned. With
        /// only Any = true set, it yields a single entry named any.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_all.Name != null) yield return _all;
            if (_none.Name != null) yield return _none;
            if (_some.Name != null) yield return _some;
            if (_any.Name != null) yield return _any;
        }
    }

    /// <summary>
    /// A list filter configuration.
    /// </summary>
    public class ListFilterInputTypeOfCategoryRuleViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Has the same shape as the account list filter above, with
        /// CategoryRuleViewModelFilterInput as the element filter. The field names all, none, some
        /// and any are the same strings.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<CategoryRuleViewModelFilterInput>))]
        public QueryBuilderParameter<CategoryRuleViewModelFilterInput> All
        {
            get
            {
                return (QueryBuilderParameter<CategoryRuleViewModelFilterInput>)_all.Value;
            }
            set
            {
                _all = new InputPropertyInfo { Name = "all", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<CategoryRuleViewModelFilterInput>))]
        public QueryBuilderParameter<CategoryRuleViewModelFilterInput> None
        {
            get
            {
                return (QueryBuilderParameter<CategoryRuleViewModelFilterInput>)_none.Value;
            }
            set
            {
                _none = new InputPropertyInfo { Name = "none", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<CategoryRuleViewModelFilterInput>))]
        public QueryBuilderParameter<CategoryRuleViewModelFilterInput> Some
        {
            get
            {
                return (QueryBuilderParameter<CategoryRuleViewModelFilterInput>)_some.Value;
            }
            set
            {
                _some = new InputPropertyInfo { Name = "some", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> Any
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<bool>>)_any.Value;
            }
            set
            {
                _any = new InputPropertyInfo { Name = "any", Value = value };
            }
        }

        private InputPropertyInfo _all;

        private InputPropertyInfo _none;

        private InputPropertyInfo _some;

        private InputPropertyInfo _any;

        /// <summary>
        /// As in the account list filter, quantifiers that were never assigned are skipped, and the
        /// rest come out in fixed declaration order.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_all.Name != null) yield return _all;
            if (_none.Name != null) yield return _none;
            if (_some.Name != null) yield return _some;
            if (_any.Name != null) yield return _any;
        }
    }

    /// <summary>
    /// Operacje filtrowania dla wyliczenia VehicleUsageTypeEnum
    /// </summary>
    public class VehicleUsageTypeEnumOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Mirrors the CategoryTypeEnum operator filter, using VehicleUsageTypeEnum. Eq and Neq
        /// carry one nullable value; In and Nin carry a collection.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<VehicleUsageTypeEnum>>))]
        public QueryBuilderParameter<System.Nullable<VehicleUsageTypeEnum>> Eq
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<VehicleUsageTypeEnum>>)_eq.Value;
            }
            set
            {
                _eq = new InputPropertyInfo { Name = "eq", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<VehicleUsageTypeEnum>>))]
        public QueryBuilderParameter<System.Nullable<VehicleUsageTypeEnum>> Neq
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<VehicleUsageTypeEnum>>)_neq.Value;
            }
            set
            {
                // Stores the key "neq". Nothing here prevents setting both Eq and Neq, and if both
                // are set, both are reported.
                _neq = new InputPropertyInfo { Name = "neq", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<VehicleUsageTypeEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<VehicleUsageTypeEnum>> In
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<VehicleUsageTypeEnum>>)_in.Value;
            }
            set
            {
                _in = new InputPropertyInfo { Name = "in", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<VehicleUsageTypeEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<VehicleUsageTypeEnum>> Nin
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<VehicleUsageTypeEnum>>)_nin.Value;
            }
            set
            {
                _nin = new InputPropertyInfo { Name = "nin", Value = value };
            }
        }

        private InputPropertyInfo _eq;

        private InputPropertyInfo _neq;

        private InputPropertyInfo _in;

        private InputPropertyInfo _nin;

        /// <summary>
        /// Yields eq, neq, in and nin in that order, skipping any that were never assigned. For
        /// example, In set to a two-element collection alone gives one entry named in whose value
        /// holds both members.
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
    /// Filtrowanie AvailableApplicationProfileViewModel.
    /// </summary>
    public class AvailableApplicationProfileViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Logiczny product dla wszystkich wymienionych kryteriów filtrów.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AvailableApplicationProfileViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AvailableApplicationProfileViewModelFilterInput>> And
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<AvailableApplicationProfileViewModelFilterInput>>)_and.Value;
            }
            set
            {
                // And and Or take a collection of this same filter type, so filters nest. An And
                // holding one filter with Name set and one with Key set reports a single and entry
                // whose value contains both nested objects, and each nested object reports its own
                // assigned fields.
                _and = new InputPropertyInfo { Name = "and", Value = value };
            }
        }

        /// <summary>
        /// Logiczne distinct na wszystkich wymienionych kryteriach filtra.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AvailableApplicationProfileViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AvailableApplicationProfileViewModelFilterInput>> Or
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<AvailableApplicationProfileViewModelFilterInput>>)_or.Value;
            }
            set
            {
                // Stored under the lowercase "or", like the operator names. The field filters
                // below use PascalCase strings that match their property names.
                _or = new InputPropertyInfo { Name = "or", Value = value };
            }
        }

        /// <summary>
        /// Id, Name and Key delegate to separate operator filters, one for a UUID and two for
        /// strings. Each of those filters holds its own set of assigned operators.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get
            {
                return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
            }
            set
            {
                _id = new InputPropertyInfo { Name = "Id", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_name.Value;
            }
            set
            {
                // Inside the initializer, Name binds to InputPropertyInfo's member, not to this
                // class's Name property. So this line stores the string "Name" as the key, and the
                // Name getter goes on reading _name.
                _name = new InputPropertyInfo { Name = "Name", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Key
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_key.Value;
            }
            set
            {
                _key = new InputPropertyInfo { Name = "Key", Value = value };
            }
        }

        /// <summary>
        /// Each backing field pairs with one public property and one line in GetPropertyValues.
        /// Adding a property needs all three, or its value is stored but never reported.
        /// </summary>
        private InputPropertyInfo _and;

        private InputPropertyInfo _or;

        private InputPropertyInfo _id;

        private InputPropertyInfo _name;

        private InputPropertyInfo _key;

        /// <summary>
        /// Yields and, or, Id, Name and Key in this order for those that were assigned. The logical
        /// combinators therefore always come before the field conditions, whatever order they were
        /// set in.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_and.Name != null) yield return _and;
            if (_or.Name != null) yield return _or;
            if (_id.Name != null) yield return _id;
            if (_name.Name != null) yield return _name;
            if (_key.Name != null) yield return _key;
        }
    }

    /// <summary>
    /// Filtrowanie CompanyDetailsViewModel.
    /// </summary>
    public class CompanyDetailsViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Logiczny product dla wszystkich wymienionych kryteriów filtrów.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<CompanyDetailsViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<CompanyDetailsViewModelFilterInput>> And
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<CompanyDetailsViewModelFilterInput>>)_and.Value;
            }
            set
            {
                // Nesting works as in the application profile filter: each element of the
                // collection is itself a CompanyDetailsViewModelFilterInput that reports its own
                // assigned fields.
                _and = new InputPropertyInfo { Name = "and", Value = value };
            }
        }

        /// <summary>
        /// Logiczne distinct na wszystkich wymienionych kryteriach filtra.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<CompanyDetailsViewModelFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<CompanyDetailsViewModelFilterInput>> Or
        {
            get
            {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<CompanyDetailsViewModelFilterInput>>)_or.Value;
            }
            set
            {
                _or = new InputPropertyInfo { Name = "or", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get
            {
                return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
            }
            set
            {
                _id = new InputPropertyInfo { Name = "Id", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_name.Value;
            }
            set
            {
                _name = new InputPropertyInfo { Name = "Name", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Identifier
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_identifier.Value;
            }
            set
            {
                _identifier = new InputPropertyInfo { Name = "Identifier", Value = value };
            }
        }

        /// <summary>
        /// Address is filtered through a nested AddressViewModelFilterInput rather than an operator
        /// filter, so its conditions sit one level deeper.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AddressViewModelFilterInput>))]
        public QueryBuilderParameter<AddressViewModelFilterInput> Address
        {
            get
            {
                return (QueryBuilderParameter<AddressViewModelFilterInput>)_address.Value;
            }
            set
            {
                _address = new InputPropertyInfo { Name = "Address", Value = value };
            }
        }

        /// <summary>
        /// IsMainCompany uses a boolean operator filter, and the audit fields use date-time and
        /// string operator filters. Each is a separate object that the caller builds and assigns.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsMainCompany
        {
            get
            {
                return (QueryBuilderParameter<BooleanOperationFilterInput>)_isMainCompany.Value;
            }
            set
            {
                _isMainCompany = new InputPropertyInfo { Name = "IsMainCompany", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get
            {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
            }
            set
            {
                _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
            }
            set
            {
                _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get
            {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
            }
            set
            {
                _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
            }
            set
            {
                _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
            }
        }

        /// <summary>
        /// There are eleven backing fields, one per property above, and each stays empty until its
        /// setter runs.
        /// </summary>
        private InputPropertyInfo _and;

        private InputPropertyInfo _or;

        private InputPropertyInfo _id;

        private InputPropertyInfo _name;

        private InputPropertyInfo _identifier;

        private InputPropertyInfo _address;

        private InputPropertyInfo _isMainCompany;

        private InputPropertyInfo _createdAt;

        private InputPropertyInfo _createdBy;

        private InputPropertyInfo _modifiedAt;

        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// Checks the eleven fields in declaration order. With only ModifiedAt and Id assigned, it
        /// yields Id and then ModifiedAt.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_and.Name != null) yield return _and;
            if (_or.Name != null) yield return _or;
            if (_id.Name != null) yield return _id;
            if (_name.Name != null) yield return _name;
            if (_identifier.Name != null) yield return _identifier;
            if (_address.Name != null) yield return _address;
            if (_isMainCompany.Name != null) yield return _isMainCompany;
            if (_createdAt.Name != null) yield return _createdAt;
            if (_createdBy.Name != null) yield return _createdBy;
            if (_modifiedAt.Name != null) yield return _modifiedAt;
            if (_modifiedBy.Name != null) yield return _modifiedBy;
        }
    }
}
