/*
 * Collects the values of one GraphQL input object and records, for each field, whether the caller
 * assigned it. Each property setter wraps the given QueryBuilderParameter in an InputPropertyInfo
 * along with its field name, and stores it in the matching private field. The getter casts the
 * stored Value back. GetPropertyValues later walks these fields in declaration order and returns
 * only the assigned ones, so output built from this object carries just the fields that were set.
 * The Newtonsoft.Json converter attribute on each property decides how its wrapper is serialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AppStreamDbRestoreInput : IGraphQlInputObject
    {
        /// <summary>
        /// A field stays unassigned until its property setter runs. GetPropertyValues treats an
        /// unassigned field as absent, which lets it tell an omitted field apart from one that was
        /// set to null.
        /// </summary>
        private InputPropertyInfo _appStreamDbBackup;
        private InputPropertyInfo _appStreamDbBackupId;
        private InputPropertyInfo _taskId;
        private InputPropertyInfo _status;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// Newtonsoft.Json writes this property through the named converter instead of serializing
        /// the QueryBuilderParameter wrapper as an ordinary object.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamDbBackupInput>))]
        public QueryBuilderParameter<AppStreamDbBackupInput> AppStreamDbBackup
        {
            // No separate backing value exists: the getter casts whatever the last setter stored.
            get { return (QueryBuilderParameter<AppStreamDbBackupInput>)_appStreamDbBackup.Value; }
            // Every assignment replaces the whole InputPropertyInfo. Assigning null still sets
            // Name, so the field counts as set and GetPropertyValues yields it with a null Value.
            // The Name literal matches the property name, and that name is what GetPropertyValues
            // reports.
            set { _appStreamDbBackup = new InputPropertyInfo { Name = "AppStreamDbBackup", Value = value }; }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> AppStreamDbBackupId
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Guid>>)_appStreamDbBackupId.Value; }
            set { _appStreamDbBackupId = new InputPropertyInfo { Name = "AppStreamDbBackupId", Value = value }; }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> TaskId
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Guid>>)_taskId.Value; }
            set { _taskId = new InputPropertyInfo { Name = "TaskId", Value = value }; }
        }

        /// <summary>
        /// The nullable enum lets a set field carry no status at all, which is separate from the
        /// field being left unset.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<AppStreamBackupStatus>>))]
        public QueryBuilderParameter<System.Nullable<AppStreamBackupStatus>> Status
        {
            get { return (QueryBuilderParameter<System.Nullable<AppStreamBackupStatus>>)_status.Value; }
            set { _status = new InputPropertyInfo { Name = "Status", Value = value }; }
        }

        [Description(@"Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> Id
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Guid>>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        [Description(@"Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> CreatedAt
        {
            get { return (QueryBuilderParameter<System.Nullable<System.DateTime>>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        [Description(@"E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> CreatedBy
        {
            get { return (QueryBuilderParameter<string>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        [Description(@"Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> ModifiedAt
        {
            get { return (QueryBuilderParameter<System.Nullable<System.DateTime>>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> ModifiedBy
        {
            get { return (QueryBuilderParameter<string>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }


        /// <summary>
        /// This is an explicit interface implementation, reachable only through an
        /// IGraphQlInputObject reference. As a yield iterator it checks the fields when the
        /// sequence is enumerated, not when the method is called.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A non-null Name marks a field whose setter has run. Example: if only TaskId and then
            // Status were set, the sequence holds two entries, TaskId followed by Status. With
            // nothing set, it is empty.
            if (_appStreamDbBackup.Name != null)
                yield return _appStreamDbBackup;
            if (_appStreamDbBackupId.Name != null)
                yield return _appStreamDbBackupId;
            if (_taskId.Name != null)
                yield return _taskId;
            if (_status.Name != null)
                yield return _status;
            if (_id.Name != null)
                yield return _id;
            if (_createdAt.Name != null)
                yield return _createdAt;
            if (_createdBy.Name != null)
                yield return _createdBy;
            if (_modifiedAt.Name != null)
                yield return _modifiedAt;
            if (_modifiedBy.Name != null)
                yield return _modifiedBy;
        }
    }
}
