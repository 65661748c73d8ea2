/*
 * Defines the operation filters for single values: two for enum-typed license fields and one for
 * ints. Each class keeps its operators in private InputPropertyInfo fields. A setter pairs the
 * value with a lowercase operator name such as "eq" or "in", and GetPropertyValues yields the set
 * entries in a fixed order. Record filters place these objects under one field; for example,
 * AppStreamSubscriptionFilterInput.CustomerNumber holds an IntOperationFilterInput, so one value
 * can carry several operators at once. The enum filters expose eq, neq, in and nin, and the int
 * filter adds eight more operators.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Lorvomex.GraphQL.ClientApi
{
    #region AppStreamLicenseStatusOperationFilterInput

    /// <summary>
    /// Eq and Neq take a nullable AppStreamLicenseStatus, while In and Nin take collections of the
    /// non-nullable enum. A list given to In or Nin therefore cannot contain a null status.
    /// </summary>
    public class AppStreamLicenseStatusOperationFilterInput : global::System.Object, IGraphQlInputObject
    {
        
        /// <summary>
        /// Each field holds one operator. Its Name stays null until the matching setter runs, which
        /// is what GetPropertyValues checks.
        /// </summary>
        private InputPropertyInfo _eq;
        
        private InputPropertyInfo _neq;
        
        private InputPropertyInfo _in;
        
        private InputPropertyInfo _nin;
        
        /// <summary>
        /// Json.NET serializes this property through the matching QueryBuilderParameterConverter.
        /// The generic argument must stay identical to the property type.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<AppStreamLicenseStatus>>))]
        public QueryBuilderParameter<System.Nullable<AppStreamLicenseStatus>> Eq
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<AppStreamLicenseStatus>>)(this._eq.Value));
            }
            set
            {
                // Any mix of operators may be set at once, and no check here compares them.
                // Assigning the same property twice keeps only the newer value.
                this._eq = new InputPropertyInfo{
                        Name = "eq",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<AppStreamLicenseStatus>>))]
        public QueryBuilderParameter<System.Nullable<AppStreamLicenseStatus>> Neq
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<AppStreamLicenseStatus>>)(this._neq.Value));
            }
            set
            {
                this._neq = new InputPropertyInfo{
                        Name = "neq",
                        Value = value};
            }
        }
        
        /// <summary>
        /// An empty collection still sets the Name, so "in" is yielded with zero elements rather
        /// than left out.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AppStreamLicenseStatus>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamLicenseStatus>> In
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamLicenseStatus>>)(this._in.Value));
            }
            set
            {
                this._in = new InputPropertyInfo{
                        Name = "in",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AppStreamLicenseStatus>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamLicenseStatus>> Nin
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamLicenseStatus>>)(this._nin.Value));
            }
            set
            {
                this._nin = new InputPropertyInfo{
                        Name = "nin",
                        Value = value};
            }
        }
        
        /// <summary>
        /// The entries come out in the fixed order eq, neq, in, nin, whatever the order of
        /// assignment. The fields are read lazily, when the sequence is enumerated. The method is
        /// reachable only through IGraphQlInputObject.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // Checking Name rather than Value means an operator explicitly set to null is still
            // yielded.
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

    #endregion


    #region AppStreamLicenseTypeOperationFilterInput

    /// <summary>
    /// Same shape as AppStreamLicenseStatusOperationFilterInput; only the enum type differs. Eq and
    /// Neq are nullable, and the In and Nin lists hold non-nullable AppStreamLicenseType values.
    /// </summary>
    public class AppStreamLicenseTypeOperationFilterInput : global::System.Object, IGraphQlInputObject
    {
        
        private InputPropertyInfo _eq;
        
        private InputPropertyInfo _neq;
        
        private InputPropertyInfo _in;
        
        private InputPropertyInfo _nin;
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<AppStreamLicenseType>>))]
        public QueryBuilderParameter<System.Nullable<AppStreamLicenseType>> Eq
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<AppStreamLicenseType>>)(this._eq.Value));
            }
            set
            {
                // Replacing the entry keeps at most one "eq" in the output, however many times Eq
                // is assigned.
                this._eq = new InputPropertyInfo{
                        Name = "eq",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<AppStreamLicenseType>>))]
        public QueryBuilderParameter<System.Nullable<AppStreamLicenseType>> Neq
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<AppStreamLicenseType>>)(this._neq.Value));
            }
            set
            {
                this._neq = new InputPropertyInfo{
                        Name = "neq",
                        Value = value};
            }
        }
        
        /// <summary>
        /// A null collection still marks "in" as set, so it is yielded with a null Value. Only an
        /// untouched property is left out.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AppStreamLicenseType>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamLicenseType>> In
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamLicenseType>>)(this._in.Value));
            }
            set
            {
                this._in = new InputPropertyInfo{
                        Name = "in",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AppStreamLicenseType>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamLicenseType>> Nin
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamLicenseType>>)(this._nin.Value));
            }
            set
            {
                this._nin = new InputPropertyInfo{
                        Name = "nin",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Yields eq, neq, in and nin in that order, reading the fields only when the sequence is
        /// enumerated.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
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
        }
    }

    #endregion


    #region IntOperationFilterInput

    /// <summary>
    /// Unlike the enum filters, In and Nin here take collections of nullable int, so null entries
    /// can appear in the list. Eq, Neq and the eight other operators each take a single nullable
    /// int.
    /// </summary>
    public class IntOperationFilterInput : global::System.Object, IGraphQlInputObject
    {
        
        /// <summary>
        /// Twelve independent operator slots. Each starts unset and is yielded only after its own
        /// setter has run.
        /// </summary>
        private InputPropertyInfo _eq;
        
        private InputPropertyInfo _neq;
        
        private InputPropertyInfo _in;
        
        private InputPropertyInfo _nin;
        
        private InputPropertyInfo _gt;
        
        private InputPropertyInfo _ngt;
        
        private InputPropertyInfo _gte;
        
        private InputPropertyInfo _ngte;
        
        private InputPropertyInfo _lt;
        
        private InputPropertyInfo _nlt;
        
        private InputPropertyInfo _lte;
        
        private InputPropertyInfo _nlte;
        
        /// <summary>
        /// Each property's converter attribute names the same nullable-int parameter type as the
        /// property. If one is changed, the other must match it.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Eq
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._eq.Value));
            }
            set
            {
                this._eq = new InputPropertyInfo{
                        Name = "eq",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Neq
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._neq.Value));
            }
            set
            {
                this._neq = new InputPropertyInfo{
                        Name = "neq",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Passing an empty collection still sets the Name, so "in" appears in the output with no
        /// elements.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<System.Nullable<int>>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<int>>> In
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<int>>>)(this._in.Value));
            }
            set
            {
                this._in = new InputPropertyInfo{
                        Name = "in",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<System.Nullable<int>>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<int>>> Nin
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<int>>>)(this._nin.Value));
            }
            set
            {
                this._nin = new InputPropertyInfo{
                        Name = "nin",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Gt, Ngt, Gte, Ngte, Lt, Nlt, Lte and Nlte are separate fields with their own names, not
        /// flags on one comparison. Any subset can be set together.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Gt
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._gt.Value));
            }
            set
            {
                // As with every setter in these classes, a new InputPropertyInfo replaces the old
                // one. The last assignment wins, and no duplicate "gt" entry is possible.
                this._gt = new InputPropertyInfo{
                        Name = "gt",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Ngt
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._ngt.Value));
            }
            set
            {
                this._ngt = new InputPropertyInfo{
                        Name = "ngt",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Gte
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._gte.Value));
            }
            set
            {
                this._gte = new InputPropertyInfo{
                        Name = "gte",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Ngte
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._ngte.Value));
            }
            set
            {
                this._ngte = new InputPropertyInfo{
                        Name = "ngte",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Lt
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._lt.Value));
            }
            set
            {
                this._lt = new InputPropertyInfo{
                        Name = "lt",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Nlt
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._nlt.Value));
            }
            set
            {
                this._nlt = new InputPropertyInfo{
                        Name = "nlt",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Lte
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._lte.Value));
            }
            set
            {
                this._lte = new InputPropertyInfo{
                        Name = "lte",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> Nlte
        {
            get
            {
                return ((QueryBuilderParameter<System.Nullable<int>>)(this._nlte.Value));
            }
            set
            {
                this._nlte = new InputPropertyInfo{
                        Name = "nlte",
                        Value = value};
            }
        }
        
        /// <summary>
        /// The order is fixed by the checks below: eq, neq, in, nin, then gt, ngt, gte, ngte, lt,
        /// nlt, lte, nlte. For example, setting Lt to a parameter holding 20 and then Gte to one
        /// holding 10 yields gte first, then lt, and nothing else. The sequence is built lazily, so
        /// it reflects the state of the fields at enumeration time.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // An operator counts as present when its Name is non-null. A null value assigned
            // through the setter is therefore still yielded.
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
            // Adding an operator requires a field, a property whose setter sets Name, and a check
            // here. Without the check, the value never reaches GetPropertyValues callers.
            if ((this._nlte.Name != null))
            {
                yield return this._nlte;
            }
        }
    }

    #endregion

}
