/*
 * Builds a filter object for backup records that a GraphQL query can carry as an input argument.
 * Each public property wraps its QueryBuilderParameter in a private InputPropertyInfo that pairs
 * the value with a fixed field name. The explicit IGraphQlInputObject.GetPropertyValues then
 * yields only the fields a setter has assigned, in declaration order. And and Or take collections
 * of this same class, so conditions can nest. The other properties hold per-field operation
 * filters such as UuidOperationFilterInput or StringOperationFilterInput. Nothing is validated
 * here: the object only holds values until they are enumerated or serialized.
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
    /// A new instance has no field assigned, so GetPropertyValues yields nothing until at least one
    /// property is set.
    /// </summary>
    public class AppStreamDbBackupFilterInput : global::System.Object, IGraphQlInputObject
    {
        
        /// <summary>
        /// Each field stores a wire name and a value. A null Name is how GetPropertyValues tells
        /// that the matching property was never assigned.
        /// </summary>
        private InputPropertyInfo _and;
        
        private InputPropertyInfo _or;
        
        private InputPropertyInfo _appStream;
        
        private InputPropertyInfo _appStreamId;
        
        private InputPropertyInfo _fileName;
        
        private InputPropertyInfo _taskId;
        
        private InputPropertyInfo _status;
        
        private InputPropertyInfo _appStreamDbRestores;
        
        private InputPropertyInfo _id;
        
        private InputPropertyInfo _createdAt;
        
        private InputPropertyInfo _createdBy;
        
        private InputPropertyInfo _modifiedAt;
        
        private InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// This JsonConverter attribute makes Json.NET serialize the property through
        /// QueryBuilderParameterConverter of the same generic type. If either the property type or
        /// the converter type changes, the other must change with it.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AppStreamDbBackupFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamDbBackupFilterInput>> And
        {
            get
            {
                // Reads back the Value stored by the setter and casts it to the declared type. The
                // cast only holds because this setter is the only code shown that writes _and.
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamDbBackupFilterInput>>)(this._and.Value));
            }
            set
            {
                // The setter replaces the whole entry, so assigning twice keeps only the last
                // value and never adds a second "and" entry. A null value still receives the Name,
                // so the entry is yielded with a null Value.
                this._and = new InputPropertyInfo{
                        Name = "and",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AppStreamDbBackupFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamDbBackupFilterInput>> Or
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<AppStreamDbBackupFilterInput>>)(this._or.Value));
            }
            set
            {
                // The lowercase "and" and "or" differ from the capitalised names used below. These
                // literals, not the C# property names, are what GetPropertyValues hands out, so
                // renaming a property leaves the sent name unchanged.
                this._or = new InputPropertyInfo{
                        Name = "or",
                        Value = value};
            }
        }
        
        /// <summary>
        /// AppStream nests a complete AppStreamFilterInput for the related record. AppStreamId, by
        /// contrast, compares only the id through UuidOperationFilterInput.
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
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> FileName
        {
            get
            {
                return ((QueryBuilderParameter<StringOperationFilterInput>)(this._fileName.Value));
            }
            set
            {
                this._fileName = new InputPropertyInfo{
                        Name = "FileName",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> TaskId
        {
            get
            {
                return ((QueryBuilderParameter<UuidOperationFilterInput>)(this._taskId.Value));
            }
            set
            {
                this._taskId = new InputPropertyInfo{
                        Name = "TaskId",
                        Value = value};
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamBackupStatusOperationFilterInput>))]
        public QueryBuilderParameter<AppStreamBackupStatusOperationFilterInput> Status
        {
            get
            {
                return ((QueryBuilderParameter<AppStreamBackupStatusOperationFilterInput>)(this._status.Value));
            }
            set
            {
                this._status = new InputPropertyInfo{
                        Name = "Status",
                        Value = value};
            }
        }
        
        /// <summary>
        /// The related restore records are filtered through a list filter type rather than a single
        /// nested AppStream-style filter.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfAppStreamDbRestoreFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfAppStreamDbRestoreFilterInput> AppStreamDbRestores
        {
            get
            {
                return ((QueryBuilderParameter<ListFilterInputTypeOfAppStreamDbRestoreFilterInput>)(this._appStreamDbRestores.Value));
            }
            set
            {
                this._appStreamDbRestores = new InputPropertyInfo{
                        Name = "AppStreamDbRestores",
                        Value = value};
            }
        }
        
        /// <summary>
        /// The Description attribute is metadata only. Neither accessor reads it, so it matters
        /// only to code that inspects ComponentModel descriptions.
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
        /// This is an explicit interface implementation, so it can be called only through an
        /// IGraphQlInputObject reference. As a lazy iterator it checks the fields when the sequence
        /// is enumerated, not when the method is called. Setters run in between therefore still
        /// appear. The order follows the checks below, not the order of assignment: setting Id and
        /// then FileName yields FileName first, then Id, and nothing else.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // The check tests Name rather than Value. A field set to null is still yielded, while
            // a field no setter has touched is skipped.
            if ((this._and.Name != null))
            {
                yield return this._and;
            }
            if ((this._or.Name != null))
            {
                yield return this._or;
            }
            if ((this._appStream.Name != null))
            {
                yield return this._appStream;
            }
            if ((this._appStreamId.Name != null))
            {
                yield return this._appStreamId;
            }
            if ((this._fileName.Name != null))
            {
                yield return this._fileName;
            }
            if ((this._taskId.Name != null))
            {
                yield return this._taskId;
            }
            if ((this._status.Name != null))
            {
                yield return this._status;
            }
            if ((this._appStreamDbRestores.Name != null))
            {
                yield return this._appStreamDbRestores;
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
            // A new filter field needs a private field, a property whose setter fills Name, and a
            // check here. Without the check, the value is stored but never yielded.
            if ((this._modifiedBy.Name != null))
            {
                yield return this._modifiedBy;
            }
        }
    }
}
