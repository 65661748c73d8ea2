/*
 * Holds the optional fields of an app-stream database backup record as a GraphQL input object and
 * tracks which of them were assigned. Each setter wraps the value in an InputPropertyInfo together
 * with a fixed key string, and the matching getter unwraps that same slot. GetPropertyValues then
 * yields only the assigned slots, in declaration order, so a caller can fill any subset of
 * properties and exactly that subset is reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace Lorvomex.GraphQL.ClientApi
{
	public class AppStreamDbBackupInput : IGraphQlInputObject
	{

		/// <summary>
		/// Each backing field pairs a key string with the stored parameter; its Name stays null
		/// until the setter runs, and that null Name is how GetPropertyValues tells untouched slots
		/// from assigned ones.
		/// </summary>
		private InputPropertyInfo _appStream;
		/// <summary>
		/// Newtonsoft.Json reads and writes this property through QueryBuilderParameterConverter
		/// closed over the property's own type, so a new property needs a converter attribute that
		/// matches its declared type.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamInput>))]
		public QueryBuilderParameter<AppStreamInput> AppStream
		{
			// The slot keeps the parameter untyped, so the getter casts it back; the setter only
			// ever stores this type, which keeps the cast valid.
			get { return (QueryBuilderParameter<AppStreamInput>)_appStream.Value; }
			// Assigning null still creates a slot named "AppStream", so an explicit null is
			// yielded with a null Value instead of being skipped; assigning again replaces the
			// whole slot.
			set { _appStream = new InputPropertyInfo { Name = "AppStream", Value = value }; }
		}

		private InputPropertyInfo _appStreamId;
		[JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
		public QueryBuilderParameter<Guid?> AppStreamId
		{
			get { return (QueryBuilderParameter<Guid?>)_appStreamId.Value; }
			set { _appStreamId = new InputPropertyInfo { Name = "AppStreamId", Value = value }; }
		}

		private InputPropertyInfo _fileName;
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> FileName
		{
			get { return (QueryBuilderParameter<string>)_fileName.Value; }
			set { _fileName = new InputPropertyInfo { Name = "FileName", Value = value }; }
		}

		private InputPropertyInfo _taskId;
		[JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
		public QueryBuilderParameter<Guid?> TaskId
		{
			get { return (QueryBuilderParameter<Guid?>)_taskId.Value; }
			set { _taskId = new InputPropertyInfo { Name = "TaskId", Value = value }; }
		}

		private InputPropertyInfo _status;
		[JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamBackupStatus?>))]
		public QueryBuilderParameter<AppStreamBackupStatus?> Status
		{
			get { return (QueryBuilderParameter<AppStreamBackupStatus?>)_status.Value; }
			set { _status = new InputPropertyInfo { Name = "Status", Value = value }; }
		}

		private InputPropertyInfo _appStreamDbRestores;
		/// <summary>
		/// Restores travel as one slot holding a collection of AppStreamDbRestoreInput objects,
		/// each of which is itself an input object with its own set of assigned fields.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AppStreamDbRestoreInput>>))]
		public QueryBuilderParameter<ICollection<AppStreamDbRestoreInput>> AppStreamDbRestores
		{
			get { return (QueryBuilderParameter<ICollection<AppStreamDbRestoreInput>>)_appStreamDbRestores.Value; }
			set { _appStreamDbRestores = new InputPropertyInfo { Name = "AppStreamDbRestores", Value = value }; }
		}

		private InputPropertyInfo _id;
		/// <summary>
		/// Unikalny Id rekordu
		/// </summary>
		[Description("Unikalny Id rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
		public QueryBuilderParameter<Guid?> Id
		{
			get { return (QueryBuilderParameter<Guid?>)_id.Value; }
			set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
		}

		private InputPropertyInfo _createdAt;
		/// <summary>
		/// Data utworzenia rekordu
		/// </summary>
		[Description("Data utworzenia rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> CreatedAt
		{
			get { return (QueryBuilderParameter<DateTime?>)_createdAt.Value; }
			set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
		}

		private InputPropertyInfo _createdBy;
		/// <summary>
		/// E-mail użytkownika, który utworzył rekord
		/// </summary>
		[Description("E-mail użytkownika, który utworzył rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> CreatedBy
		{
			get { return (QueryBuilderParameter<string>)_createdBy.Value; }
			set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
		}

		private InputPropertyInfo _modifiedAt;
		/// <summary>
		/// Data modyfikacji rekordu
		/// </summary>
		[Description("Data modyfikacji rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> ModifiedAt
		{
			get { return (QueryBuilderParameter<DateTime?>)_modifiedAt.Value; }
			set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
		}

		private InputPropertyInfo _modifiedBy;
		/// <summary>
		/// E-mail użytkownika, który zmodyfikował rekord
		/// </summary>
		[Description("E-mail użytkownika, który zmodyfikował rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> ModifiedBy
		{
			get { return (QueryBuilderParameter<string>)_modifiedBy.Value; }
			set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
		}

		/// <summary>
		/// As an explicit interface implementation it is callable only through an
		/// IGraphQlInputObject reference; as an iterator it runs lazily, so each check reads its
		/// field as it stands when enumeration reaches it.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_appStream.Name != null)
				yield return _appStream;
			if (_appStreamId.Name != null)
				yield return _appStreamId;
			if (_fileName.Name != null)
				yield return _fileName;
			if (_taskId.Name != null)
				yield return _taskId;
			if (_status.Name != null)
				yield return _status;
			if (_appStreamDbRestores.Name != null)
				yield return _appStreamDbRestores;
			if (_id.Name != null)
				yield return _id;
			if (_createdAt.Name != null)
				yield return _createdAt;
			if (_createdBy.Name != null)
				yield return _createdBy;
			if (_modifiedAt.Name != null)
				yield return _modifiedAt;
			// A property added to this class is reported only if a matching check is also appended
			// here.
			if (_modifiedBy.Name != null)
				yield return _modifiedBy;
		}
	}
}
