#pragma warning disable 1591
namespace Lorvomex.GraphQL.ClientApi
{
    using System = global::System;
    
    /// <summary>
    /// Sort input with three nullable SortEnumType slots. A slot the caller never sets is left out
    /// of GetPropertyValues, so only the chosen keys appear. Their order in the output follows the
    /// Id, Name, Key declaration order, not the order in which they were assigned.
    /// </summary>
    public class AvailableApplicationViewModelSortInput : IGraphQlInputObject
    {
        /// <summary>
        /// Holds the last value assigned through Id together with its field name. GetPropertyValues
        /// reads a null Name here as "never set", which is how an untouched slot is told apart from
        /// one explicitly set to null.
        /// </summary>
        InputPropertyInfo _id;
        InputPropertyInfo _name;
        InputPropertyInfo _key;
        
        /// <summary>
        /// The attribute makes Json.NET write this property through QueryBuilderParameterConverter
        /// for a nullable SortEnumType instead of using its default object serialization.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<SortEnumType>> Id {
            get {
                // Only the Id setter writes _id, so the stored Value is always of this parameter
                // type and the cast back matches.
                return ((QueryBuilderParameter<global::System.Nullable<SortEnumType>>)(this._id.Value));
            }
            set {
                // Each assignment replaces the whole entry, so the latest value wins. The Name
                // literal here is the field name that GetPropertyValues hands out, and it is
                // capitalised, unlike the lowercase operator names used by the filter classes
                // below. Assigning null still stores the Name, so the key is then listed with a
                // null value.
                this._id = new InputPropertyInfo {Name = "Id", Value = value};
            }
        }
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<SortEnumType>> Name {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<SortEnumType>>)(this._name.Value));
            }
            set {
                // Same pattern as Id: the entry is rebuilt on every set, with the capitalised
                // field name "Name".
                this._name = new InputPropertyInfo {Name = "Name", Value = value};
            }
        }
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<SortEnumType>> Key {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<SortEnumType>>)(this._key.Value));
            }
            set {
                // Key is written last in declaration order, so its entry is yielded after Id and
                // Name whenever those are also set.
                this._key = new InputPropertyInfo {Name = "Key", Value = value};
            }
        }
        
        /// <summary>
        /// Explicit implementation, reachable only through an IGraphQlInputObject reference. As an
        /// iterator it reads the fields when enumerated, not when called, so setting Key between
        /// the call and the loop still includes Key. Example: assign Key, then Id, and the sequence
        /// is Id followed by Key.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Every setter stores a non-null Name, so a non-null Name marks a slot that was
            // assigned at least once, even if the value was null.
            if ((this._id.Name != null))
            {
                yield return this._id;
            }
            if ((this._name.Name != null))
            {
                yield return this._name;
            }
            if ((this._key.Name != null))
            {
                yield return this._key;
            }
        }
    }
    
    /// <summary>
    /// Filter over a list of CompanyDetailsViewModelFilterInput values. All, None and Some each
    /// take one nested CompanyDetailsViewModelFilterInput, while Any takes a nullable bool instead.
    /// As with the other inputs, only the quantifiers that were assigned are yielded.
    /// </summary>
    public class ListFilterInputTypeOfCompanyDetailsViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// _all through _any each store the field name and value for one quantifier. A null Name
        /// means the matching property was never assigned.
        /// </summary>
        InputPropertyInfo _all;
        InputPropertyInfo _none;
        InputPropertyInfo _some;
        InputPropertyInfo _any;
        
        /// <summary>
        /// The nested filter object is serialized through the same generic
        /// QueryBuilderParameterConverter used for scalar properties, here parameterised on the
        /// filter type.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<CompanyDetailsViewModelFilterInput>))]
        public QueryBuilderParameter<CompanyDetailsViewModelFilterInput> All {
            get {
                return ((QueryBuilderParameter<CompanyDetailsViewModelFilterInput>)(this._all.Value));
            }
            set {
                // The lowercase "all" is the field name this entry carries. Because the entry is
                // replaced on every set, the latest assignment wins and earlier ones leave no
                // trace.
                this._all = new InputPropertyInfo {Name = "all", Value = value};
            }
        }
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<CompanyDetailsViewModelFilterInput>))]
        public QueryBuilderParameter<CompanyDetailsViewModelFilterInput> None {
            get {
                return ((QueryBuilderParameter<CompanyDetailsViewModelFilterInput>)(this._none.Value));
            }
            set {
                // Setting None to null keeps "none" in the output with a null value, which differs
                // from never touching None.
                this._none = new InputPropertyInfo {Name = "none", Value = value};
            }
        }
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<CompanyDetailsViewModelFilterInput>))]
        public QueryBuilderParameter<CompanyDetailsViewModelFilterInput> Some {
            get {
                return ((QueryBuilderParameter<CompanyDetailsViewModelFilterInput>)(this._some.Value));
            }
            set {
                this._some = new InputPropertyInfo {Name = "some", Value = value};
            }
        }
        
        /// <summary>
        /// Any is the only member of this class whose parameter is a scalar (a nullable bool)
        /// rather than a nested filter object.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<bool>>))]
        public QueryBuilderParameter<global::System.Nullable<bool>> Any {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<bool>>)(this._any.Value));
            }
            set {
                // Assigning Any stores "any" whatever the bool value is, so false and null both
                // count as set and are yielded.
                this._any = new InputPropertyInfo {Name = "any", Value = value};
            }
        }
        
        /// <summary>
        /// Yields at most four entries, in the fixed order all, none, some, any. With nothing set,
        /// the sequence is empty rather than null.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // This Name test is the only thing deciding whether a quantifier appears; the value
            // itself is not inspected.
            if ((this._all.Name != null))
            {
                yield return this._all;
            }
            if ((this._none.Name != null))
            {
                yield return this._none;
            }
            if ((this._some.Name != null))
            {
                yield return this._some;
            }
            if ((this._any.Name != null))
            {
                yield return this._any;
            }
        }
    }
    
    /// <summary>
    /// Same shape as the CompanyDetailsViewModelFilterInput list filter, except that each nested
    /// quantifier takes an ApplicationProfileViewModelFilterInput. The field names, the nullable
    /// bool type of Any and the yield order match that class exactly.
    /// </summary>
    public class ListFilterInputTypeOfApplicationProfileViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// As in the sibling list filter, a null Name in any of these four slots means the property
        /// was never assigned.
        /// </summary>
        InputPropertyInfo _all;
        InputPropertyInfo _none;
        InputPropertyInfo _some;
        InputPropertyInfo _any;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<ApplicationProfileViewModelFilterInput>))]
        public QueryBuilderParameter<ApplicationProfileViewModelFilterInput> All {
            get {
                return ((QueryBuilderParameter<ApplicationProfileViewModelFilterInput>)(this._all.Value));
            }
            set {
                // Rebuilds the entry with the lowercase name "all" on each assignment, so only the
                // last nested filter given to All is kept.
                this._all = new InputPropertyInfo {Name = "all", Value = value};
            }
        }
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<ApplicationProfileViewModelFilterInput>))]
        public QueryBuilderParameter<ApplicationProfileViewModelFilterInput> None {
            get {
                return ((QueryBuilderParameter<ApplicationProfileViewModelFilterInput>)(this._none.Value));
            }
            set {
                this._none = new InputPropertyInfo {Name = "none", Value = value};
            }
        }
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<ApplicationProfileViewModelFilterInput>))]
        public QueryBuilderParameter<ApplicationProfileViewModelFilterInput> Some {
            get {
                return ((QueryBuilderParameter<ApplicationProfileViewModelFilterInput>)(this._some.Value));
            }
            set {
                this._some = new InputPropertyInfo {Name = "some", Value = value};
            }
        }
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<bool>>))]
        public QueryBuilderParameter<global::System.Nullable<bool>> Any {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<bool>>)(this._any.Value));
            }
            set {
                // Any again takes a nullable bool, not a nested
                // ApplicationProfileViewModelFilterInput; it is set as soon as it is assigned,
                // even to null.
                this._any = new InputPropertyInfo {Name = "any", Value = value};
            }
        }
        
        /// <summary>
        /// Enumerates lazily in the order all, none, some, any. Example: with only Some and Any
        /// set, the sequence has two entries, some then any.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if ((this._all.Name != null))
            {
                yield return this._all;
            }
            if ((this._none.Name != null))
            {
                yield return this._none;
            }
            if ((this._some.Name != null))
            {
                yield return this._some;
            }
            if ((this._any.Name != null))
            {
                yield return this._any;
            }
        }
    }
    
    /// <summary>
    /// A filter input type for enums.
    /// </summary>
    public class RodzajFakturyOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Four operator slots for RodzajFaktury. Eq and Neq hold a single nullable enum, while In
        /// and Nin hold a collection of non-nullable RodzajFaktury, so a null element cannot be
        /// placed in those lists.
        /// </summary>
        InputPropertyInfo _eq;
        InputPropertyInfo _neq;
        InputPropertyInfo _in;
        InputPropertyInfo _nin;
        
        /// <summary>
        /// Enums equals (=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<RodzajFaktury>>))]
        public QueryBuilderParameter<global::System.Nullable<RodzajFaktury>> Eq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<RodzajFaktury>>)(this._eq.Value));
            }
            set {
                // Storing the Name even for a null value means Eq = null is still yielded with a
                // null value, unlike leaving Eq unassigned.
                this._eq = new InputPropertyInfo {Name = "eq", Value = value};
            }
        }
        
        /// <summary>
        /// Enums not equals (!=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<RodzajFaktury>>))]
        public QueryBuilderParameter<global::System.Nullable<RodzajFaktury>> Neq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<RodzajFaktury>>)(this._neq.Value));
            }
            set {
                // Neq follows the same rule: once assigned, "neq" stays in the output, and no
                // member here clears it.
                this._neq = new InputPropertyInfo {Name = "neq", Value = value};
            }
        }
        
        /// <summary>
        /// Enums in (in)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<RodzajFaktury>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<RodzajFaktury>> In {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<RodzajFaktury>>)(this._in.Value));
            }
            set {
                // An empty collection still counts as set, because the Name is stored however many
                // elements the collection has.
                this._in = new InputPropertyInfo {Name = "in", Value = value};
            }
        }
        
        /// <summary>
        /// Enums not in (nin)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<RodzajFaktury>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<RodzajFaktury>> Nin {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<RodzajFaktury>>)(this._nin.Value));
            }
            set {
                // Nin's list also has non-nullable RodzajFaktury elements, matching In.
                this._nin = new InputPropertyInfo {Name = "nin", Value = value};
            }
        }
        
        /// <summary>
        /// Yields up to four entries in the order eq, neq, in, nin, whatever order the properties
        /// were assigned in. For example, setting Nin and then Eq yields eq first, then nin.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Only the Name is checked here; a null or empty value does not suppress the entry.
            if ((this._eq.Name != null))
            {
                yield return this._eq;
            }
            if ((this._neq.Name != null))
            {
                yield return this._neq;
            }
            if ((this._in.Name != null))
            {
                yield return this._in;
            }
            if ((this._nin.Name != null))
            {
                yield return this._nin;
            }
        }
    }
    
    /// <summary>
    /// A filter input type for enums.
    /// </summary>
    public class InvoiceModeOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Same four-operator layout as the RodzajFaktury filter, with InvoiceMode as the enum. Eq
        /// and Neq take a nullable InvoiceMode; In and Nin take collections of non-nullable
        /// InvoiceMode.
        /// </summary>
        InputPropertyInfo _eq;
        InputPropertyInfo _neq;
        InputPropertyInfo _in;
        InputPropertyInfo _nin;
        
        /// <summary>
        /// Enums equals (=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<InvoiceMode>>))]
        public QueryBuilderParameter<global::System.Nullable<InvoiceMode>> Eq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<InvoiceMode>>)(this._eq.Value));
            }
            set {
                // The entry is replaced on every assignment, so setting Eq twice leaves only the
                // second value, still under the name "eq".
                this._eq = new InputPropertyInfo {Name = "eq", Value = value};
            }
        }
        
        /// <summary>
        /// Enums not equals (!=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<InvoiceMode>>))]
        public QueryBuilderParameter<global::System.Nullable<InvoiceMode>> Neq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<InvoiceMode>>)(this._neq.Value));
            }
            set {
                this._neq = new InputPropertyInfo {Name = "neq", Value = value};
            }
        }
        
        /// <summary>
        /// Enums in (in)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<InvoiceMode>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<InvoiceMode>> In {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<InvoiceMode>>)(this._in.Value));
            }
            set {
                // Assigning an empty collection to In still stores "in", so it is yielded with
                // that empty collection as its value.
                this._in = new InputPropertyInfo {Name = "in", Value = value};
            }
        }
        
        /// <summary>
        /// Enums not in (nin)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<InvoiceMode>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<InvoiceMode>> Nin {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<InvoiceMode>>)(this._nin.Value));
            }
            set {
                this._nin = new InputPropertyInfo {Name = "nin", Value = value};
            }
        }
        
        /// <summary>
        /// Yields only the assigned operators, in the order eq, neq, in, nin. With none assigned,
        /// enumeration ends immediately with no entries.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A set Name is the only condition for inclusion; the InvoiceMode value is not
            // examined.
            if ((this._eq.Name != null))
            {
                yield return this._eq;
            }
            if ((this._neq.Name != null))
            {
                yield return this._neq;
            }
            if ((this._in.Name != null))
            {
                yield return this._in;
            }
            if ((this._nin.Name != null))
            {
                yield return this._nin;
            }
        }
    }
    
    /// <summary>
    /// A filter input type for date and time.
    /// </summary>
    public class DateOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Twelve operator slots: equality, set membership, and four ordering comparisons, each
        /// with a negated twin (gt/ngt, gte/ngte, lt/nlt, lte/nlte). Each slot is independent, so a
        /// caller can set Gte and Lt together and both are yielded.
        /// </summary>
        InputPropertyInfo _eq;
        InputPropertyInfo _neq;
        InputPropertyInfo _in;
        InputPropertyInfo _nin;
        InputPropertyInfo _gt;
        InputPropertyInfo _ngt;
        InputPropertyInfo _gte;
        InputPropertyInfo _ngte;
        InputPropertyInfo _lt;
        InputPropertyInfo _nlt;
        InputPropertyInfo _lte;
        InputPropertyInfo _nlte;
        
        /// <summary>
        /// Date and time equals (=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Eq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._eq.Value));
            }
            set {
                // Scalar date setters attach the mask yyyy-MM-dd to the entry alongside the value.
                // That pattern has year, month and day but no time-of-day part. Assigning null
                // still attaches the mask.
                this._eq = new InputPropertyInfo {Name = "eq", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Date and time not equals (!=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Neq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._neq.Value));
            }
            set {
                // Neq carries the same year-month-day mask as Eq.
                this._neq = new InputPropertyInfo {Name = "neq", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Date and time is part of a specified set (in)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::System.Nullable<global::System.DateTime>>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<global::System.DateTime>>> In {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<global::System.DateTime>>>)(this._in.Value));
            }
            set {
                // Unlike the scalar date operators, In attaches no FormatMask, so its entry
                // carries the collection without a date pattern. Its elements are nullable
                // DateTime, so null may be listed among them.
                this._in = new InputPropertyInfo {Name = "in", Value = value};
            }
        }
        
        /// <summary>
        /// Date and time is not part of a specified set (nin)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::System.Nullable<global::System.DateTime>>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<global::System.DateTime>>> Nin {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<global::System.DateTime>>>)(this._nin.Value));
            }
            set {
                // Nin likewise omits the FormatMask that Eq, Neq and the ordering operators carry.
                this._nin = new InputPropertyInfo {Name = "nin", Value = value};
            }
        }
        
        /// <summary>
        /// Date and time is greater than a specified value (gt)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Gt {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._gt.Value));
            }
            set {
                // Gt and Ngt are separate entries. Setting both yields two fields, "gt" then
                // "ngt", and nothing here checks that they agree.
                this._gt = new InputPropertyInfo {Name = "gt", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Date and time is not greater than a specified value (ngt)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Ngt {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._ngt.Value));
            }
            set {
                // Ngt gets the same year-month-day mask as Gt; only the stored name differs.
                this._ngt = new InputPropertyInfo {Name = "ngt", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Date and time is greater than or equal to a specified value (gte)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Gte {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._gte.Value));
            }
            set {
                // Gte is yielded after gt and ngt whenever those are set as well, whatever order
                // the assignments were made in.
                this._gte = new InputPropertyInfo {Name = "gte", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Date and time is not greater than or equal to a specified value (ngte)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Ngte {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._ngte.Value));
            }
            set {
                // Ngte stores its own name and the mask; it does not clear or alter Gte.
                this._ngte = new InputPropertyInfo {Name = "ngte", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Date and time is less a specified value (lt)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Lt {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._lt.Value));
            }
            set {
                // Lt attaches the mask like every other scalar date operator here.
                this._lt = new InputPropertyInfo {Name = "lt", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Date and time is not less than a specified value (nlt)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Nlt {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._nlt.Value));
            }
            set {
                // Nlt is independent of Lt; both can be set at once and both will be yielded.
                this._nlt = new InputPropertyInfo {Name = "nlt", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Date and time is less than or equal to a specified value (lte)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Lte {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._lte.Value));
            }
            set {
                // Lte's entry is written with the name "lte" and the year-month-day mask on every
                // assignment.
                this._lte = new InputPropertyInfo {Name = "lte", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Date and time is not less than or equal to a specified value (nlte)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.DateTime>>))]
        public QueryBuilderParameter<global::System.Nullable<global::System.DateTime>> Nlte {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<global::System.DateTime>>)(this._nlte.Value));
            }
            set {
                // Nlte is the last slot, so its entry, when present, always ends the sequence.
                this._nlte = new InputPropertyInfo {Name = "nlte", Value = value, FormatMask = "yyyy-MM-dd"};
            }
        }
        
        /// <summary>
        /// Yields up to twelve entries in declaration order: eq, neq, in, nin, gt, ngt, gte, ngte,
        /// lt, nlt, lte, nlte. For example, with only Lte and Gt set, the sequence is gt then lte,
        /// even if Lte was assigned first.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if ((this._eq.Name != null))
            {
                yield return this._eq;
            }
            if ((this._neq.Name != null))
            {
                yield return this._neq;
            }
            if ((this._in.Name != null))
            {
                yield return this._in;
            }
            if ((this._nin.Name != null))
            {
                yield return this._nin;
            }
            // The ordering operators follow the equality and set operators, each positive form
            // immediately before its negated twin.
            if ((this._gt.Name != null))
            {
                yield return this._gt;
            }
            if ((this._ngt.Name != null))
            {
                yield return this._ngt;
            }
            if ((this._gte.Name != null))
            {
                yield return this._gte;
            }
            if ((this._ngte.Name != null))
            {
                yield return this._ngte;
            }
            if ((this._lt.Name != null))
            {
                yield return this._lt;
            }
            if ((this._nlt.Name != null))
            {
                yield return this._nlt;
            }
            if ((this._lte.Name != null))
            {
                yield return this._lte;
            }
            if ((this._nlte.Name != null))
            {
                yield return this._nlte;
            }
        }
    }
    
    /// <summary>
    /// A filter input type for integers.
    /// </summary>
    public class LongOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Same twelve operators as the date filter, over nullable long. No setter here attaches a
        /// FormatMask, so every entry carries only its name and value.
        /// </summary>
        InputPropertyInfo _eq;
        InputPropertyInfo _neq;
        InputPropertyInfo _in;
        InputPropertyInfo _nin;
        InputPropertyInfo _gt;
        InputPropertyInfo _ngt;
        InputPropertyInfo _gte;
        InputPropertyInfo _ngte;
        InputPropertyInfo _lt;
        InputPropertyInfo _nlt;
        InputPropertyInfo _lte;
        InputPropertyInfo _nlte;
        
        /// <summary>
        /// Integers equals (=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Eq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._eq.Value));
            }
            set {
                // Eq takes a nullable long; assigning null stores "eq" with a null value rather
                // than omitting it.
                this._eq = new InputPropertyInfo {Name = "eq", Value = value};
            }
        }
        
        /// <summary>
        /// Integers not equals (!=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Neq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._neq.Value));
            }
            set {
                this._neq = new InputPropertyInfo {Name = "neq", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is part of a specified set (in)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::System.Nullable<long>>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<long>>> In {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<long>>>)(this._in.Value));
            }
            set {
                // In takes a collection of nullable long, so null elements may appear in the list.
                // Unlike the enum filters, the element type here is nullable.
                this._in = new InputPropertyInfo {Name = "in", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is not part of a specified set (nin)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::System.Nullable<long>>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<long>>> Nin {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<long>>>)(this._nin.Value));
            }
            set {
                // Nin has the same nullable-long element type as In.
                this._nin = new InputPropertyInfo {Name = "nin", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is greater than a specified value (gt)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Gt {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._gt.Value));
            }
            set {
                // Gt stores only the name and value; contrast the date Gt, which also adds a
                // format mask.
                this._gt = new InputPropertyInfo {Name = "gt", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is not greater than a specified value (ngt)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Ngt {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._ngt.Value));
            }
            set {
                this._ngt = new InputPropertyInfo {Name = "ngt", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is greater than or equal to a specified value (gte)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Gte {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._gte.Value));
            }
            set {
                // Gte and Gt are separate slots; setting both yields two entries, gt before gte.
                this._gte = new InputPropertyInfo {Name = "gte", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is not greater than or equal to a specified value (ngte)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Ngte {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._ngte.Value));
            }
            set {
                this._ngte = new InputPropertyInfo {Name = "ngte", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is less a specified value (lt)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Lt {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._lt.Value));
            }
            set {
                // Lt can be combined with Gt or Gte on the same object, since each operator has
                // its own field and entry.
                this._lt = new InputPropertyInfo {Name = "lt", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is not less than a specified value (nlt)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Nlt {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._nlt.Value));
            }
            set {
                this._nlt = new InputPropertyInfo {Name = "nlt", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is less than or equal to a specified value (lte)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Lte {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._lte.Value));
            }
            set {
                // Lte replaces its own entry on each set and leaves every other slot untouched.
                this._lte = new InputPropertyInfo {Name = "lte", Value = value};
            }
        }
        
        /// <summary>
        /// Integers is not less than or equal to a specified value (nlte)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<long>>))]
        public QueryBuilderParameter<global::System.Nullable<long>> Nlte {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<long>>)(this._nlte.Value));
            }
            set {
                this._nlte = new InputPropertyInfo {Name = "nlte", Value = value};
            }
        }
        
        /// <summary>
        /// Walks the twelve slots in the fixed order eq, neq, in, nin, gt, ngt, gte, ngte, lt, nlt,
        /// lte, nlte, yielding each slot whose Name was set. Example: with Gte and Lte assigned,
        /// the output is gte then lte.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Inclusion depends only on a non-null Name; a zero or null long is yielded like any
            // other value.
            if ((this._eq.Name != null))
            {
                yield return this._eq;
            }
            if ((this._neq.Name != null))
            {
                yield return this._neq;
            }
            if ((this._in.Name != null))
            {
                yield return this._in;
            }
            if ((this._nin.Name != null))
            {
                yield return this._nin;
            }
            // The ordering operators come after the set operators, each positive form before its
            // negated twin.
            if ((this._gt.Name != null))
            {
                yield return this._gt;
            }
            if ((this._ngt.Name != null))
            {
                yield return this._ngt;
            }
            if ((this._gte.Name != null))
            {
                yield return this._gte;
            }
            if ((this._ngte.Name != null))
            {
                yield return this._ngte;
            }
            if ((this._lt.Name != null))
            {
                yield return this._lt;
            }
            if ((this._nlt.Name != null))
            {
                yield return this._nlt;
            }
            if ((this._lte.Name != null))
            {
                yield return this._lte;
            }
            if ((this._nlte.Name != null))
            {
                yield return this._nlte;
            }
        }
    }
    
    /// <summary>
    /// A filter input type for enums.
    /// </summary>
    public class InvoiceBoundOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Four operator slots for InvoiceBound. Eq and Neq hold a nullable InvoiceBound; In and
        /// Nin hold collections of non-nullable InvoiceBound, so null cannot be one of their
        /// elements.
        /// </summary>
        InputPropertyInfo _eq;
        InputPropertyInfo _neq;
        InputPropertyInfo _in;
        InputPropertyInfo _nin;
        
        /// <summary>
        /// Enums equals (=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<InvoiceBound>>))]
        public QueryBuilderParameter<global::System.Nullable<InvoiceBound>> Eq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<InvoiceBound>>)(this._eq.Value));
            }
            set {
                // Each set rebuilds the entry under "eq", so the last assigned InvoiceBound, or
                // null, is what gets yielded.
                this._eq = new InputPropertyInfo {Name = "eq", Value = value};
            }
        }
        
        /// <summary>
        /// Enums not equals (!=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<InvoiceBound>>))]
        public QueryBuilderParameter<global::System.Nullable<InvoiceBound>> Neq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<InvoiceBound>>)(this._neq.Value));
            }
            set {
                this._neq = new InputPropertyInfo {Name = "neq", Value = value};
            }
        }
        
        /// <summary>
        /// Enums in (in)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<InvoiceBound>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<InvoiceBound>> In {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<InvoiceBound>>)(this._in.Value));
            }
            set {
                // An In collection of any size, including zero, marks the slot as set.
                this._in = new InputPropertyInfo {Name = "in", Value = value};
            }
        }
        
        /// <summary>
        /// Enums not in (nin)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<InvoiceBound>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<InvoiceBound>> Nin {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<InvoiceBound>>)(this._nin.Value));
            }
            set {
                this._nin = new InputPropertyInfo {Name = "nin", Value = value};
            }
        }
        
        /// <summary>
        /// Yields up to four entries in the order eq, neq, in, nin. When only Neq and In are set,
        /// the output is neq then in.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // As in the other filters, only the Name is checked; the InvoiceBound value is not.
            if ((this._eq.Name != null))
            {
                yield return this._eq;
            }
            if ((this._neq.Name != null))
            {
                yield return this._neq;
            }
            if ((this._in.Name != null))
            {
                yield return this._in;
            }
            if ((this._nin.Name != null))
            {
                yield return this._nin;
            }
        }
    }
    
    /// <summary>
    /// A filter input type for enums.
    /// </summary>
    public class NullableOfLorvomexSystemOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Unlike the other enum filters, In and Nin here take collections of nullable
        /// LorvomexSystem, so a null element may be listed alongside enum values.
        /// </summary>
        InputPropertyInfo _eq;
        /// <summary>
        /// The remaining three slots follow the same rule as _eq: a null Name means the property
        /// was never assigned.
        /// </summary>
        InputPropertyInfo _neq;
        InputPropertyInfo _in;
        InputPropertyInfo _nin;
        
        /// <summary>
        /// Enums equals (=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<LorvomexSystem>>))]
        public QueryBuilderParameter<global::System.Nullable<LorvomexSystem>> Eq {
            get {
                // Only the Eq setter writes _eq, so this cast back to a nullable-LorvomexSystem
                // parameter always matches.
                return ((QueryBuilderParameter<global::System.Nullable<LorvomexSystem>>)(this._eq.Value));
            }
            set {
                // Eq with a null LorvomexSystem is still an assignment; the Name is stored and the
                // operator is yielded.
                this._eq = new InputPropertyInfo {Name = "eq", Value = value};
            }
        }
        
        /// <summary>
        /// Enums not equals (!=)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<LorvomexSystem>>))]
        public QueryBuilderParameter<global::System.Nullable<LorvomexSystem>> Neq {
            get {
                return ((QueryBuilderParameter<global::System.Nullable<LorvomexSystem>>)(this._neq.Value));
            }
            set {
                // Neq follows the same store-even-if-null rule as Eq, so assigning it once keeps
                // "neq" in every later enumeration.
                this._neq = new InputPropertyInfo {Name = "neq", Value = value};
            }
        }
        
        /// <summary>
        /// Enums in (in)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::System.Nullable<LorvomexSystem>>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<LorvomexSystem>>> In {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<LorvomexSystem>>>)(this._in.Value));
            }
            set {
                // The collection may mix LorvomexSystem values with null; nothing here inspects or
                // filters the elements before storing them.
                this._in = new InputPropertyInfo {Name = "in", Value = value};
            }
        }
        
        /// <summary>
        /// Enums not in (nin)
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::System.Nullable<LorvomexSystem>>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<LorvomexSystem>>> Nin {
            get {
                return ((QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.Nullable<LorvomexSystem>>>)(this._nin.Value));
            }
            set {
                this._nin = new InputPropertyInfo {Name = "nin", Value = value};
            }
        }
        
        /// <summary>
        /// Yields the assigned operators in the order eq, neq, in, nin. For example, with only In
        /// and Eq set, the output is eq then in.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The Name check alone decides inclusion, so an Eq assigned null is still yielded
            // here.
            if ((this._eq.Name != null))
            {
                yield return this._eq;
            }
            if ((this._neq.Name != null))
            {
                yield return this._neq;
            }
            if ((this._in.Name != null))
            {
                yield return this._in;
            }
            if ((this._nin.Name != null))
            {
                yield return this._nin;
            }
        }
    }
}
#pragma warning restore 1591
