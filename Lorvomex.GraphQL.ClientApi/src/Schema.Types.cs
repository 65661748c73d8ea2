/*
 * Defines GraphQL filter and input objects: operator filters for bytes and for a backup-status
 * enum, list filters that wrap an element filter, record filters for subscription applications and
 * database restores that combine and/or lists with per-field filters, and a plain address input.
 * Every public property is a QueryBuilderParameter<T> whose setter stores the value in a private
 * InputPropertyInfo, together with a fixed schema name. Each class implements
 * IGraphQlInputObject.GetPropertyValues, which walks those entries in declaration order and yields
 * only the ones a setter has written. The result is that consumers see exactly the properties a
 * caller assigned. The types nest: record filters hold operator filters and other record filters
 * as values, and list filters hold record filters.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Filter on a byte value with twelve operator properties. Eq and Neq compare against one
	/// value, In and Nin against a collection, and eight comparison properties take one value each.
	/// Any combination may be set, and only the assigned ones are reported through
	/// GetPropertyValues.
	/// </summary>
	public class ByteOperationFilterInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		/// <summary>
		/// Backing entry for Eq. It pairs the schema name with the assigned value. An entry with a
		/// null Name means the property was never assigned, and GetPropertyValues relies on exactly
		/// that test.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _eq;

		/// <summary>
		/// The Newtonsoft.Json attribute routes this property through
		/// QueryBuilderParameterConverter&lt;byte?&gt; when Json.NET reads or writes it. Every
		/// property in this file carries the same kind of attribute, with the converter's type
		/// argument matching the property's parameter type.
		/// </summary>
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Eq
		{
			// Reads the stored object back and casts it to the property's parameter type. If the
			// property was last set to null, the cast yields null. The stored Value is typed as
			// object, so the cast is what restores the generic type.
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_eq.Value;
			}
			// Each assignment replaces the whole entry rather than editing it. Setting Eq twice
			// keeps only the second value, and GetPropertyValues still reports "eq" once.
			set
			{
				// The Name is always the literal "eq", even when value is null. Assigning null
				// therefore still marks the property as set, and it is yielded with a null Value.
				// Leaving it unassigned keeps it out of the output entirely.
				_eq = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "eq", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Neq. It follows the same set-or-unset rule as _eq, and its name string
		/// is "neq".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _neq;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Neq
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_neq.Value;
			}
			set
			{
				_neq = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "neq", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for In. Unlike the single-value operators, its value is a collection of
		/// nullable bytes. The collection object is stored as given, and the name string is "in".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _in;

		/// <summary>
		/// The converter's type argument is ICollection&lt;byte?&gt;, matching the property's
		/// parameter type, so Json.NET handles the whole collection through that converter.
		/// </summary>
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<byte?>>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<byte?>> In
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<byte?>>)_in.Value;
			}
			set
			{
				_in = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "in", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Nin. Like In, it holds an ICollection&lt;byte?&gt;, and its name
		/// string is "nin".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nin;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<byte?>>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<byte?>> Nin
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<byte?>>)_nin.Value;
			}
			set
			{
				_nin = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "nin", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Gt. It is one of the eight single-value comparison properties; each
		/// stores a byte? parameter under its own lower-case name string.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _gt;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Gt
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_gt.Value;
			}
			set
			{
				_gt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "gt", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Ngt. The name string "ngt" is sent exactly as written in the setter
		/// below. Renaming the C# property does not change it; only editing that string does.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _ngt;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Ngt
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_ngt.Value;
			}
			set
			{
				_ngt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ngt", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Gte, stored under the name "gte".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _gte;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Gte
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_gte.Value;
			}
			set
			{
				_gte = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "gte", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Ngte, stored under the name "ngte".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _ngte;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Ngte
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_ngte.Value;
			}
			set
			{
				_ngte = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ngte", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Lt, stored under the name "lt".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _lt;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Lt
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_lt.Value;
			}
			set
			{
				_lt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "lt", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Nlt, stored under the name "nlt".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nlt;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Nlt
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_nlt.Value;
			}
			set
			{
				_nlt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "nlt", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Lte, stored under the name "lte".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _lte;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Lte
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_lte.Value;
			}
			set
			{
				_lte = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "lte", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Nlte, stored under the name "nlte".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nlte;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<byte?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?> Nlte
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<byte?>)_nlte.Value;
			}
			set
			{
				_nlte = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "nlte", Value = value, };
			}
		}

		/// <summary>
		/// This is an explicit interface implementation, so it is reachable only through an
		/// IGraphQlInputObject reference. It is an iterator: fields are read when the sequence is
		/// enumerated, not when the method is called, so assignments made in between are included.
		/// Output order follows the checks below, not the order of assignment. For example, setting
		/// Gte and then Eq yields the "eq" entry first and the "gte" entry second.
		/// </summary>
		global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			// A non-null Name is the only test for whether a property was assigned. Value is not
			// checked, so a property explicitly set to null is still yielded.
			if (_eq.Name != null)
			{
				yield
				return _eq;
			}

			if (_neq.Name != null)
			{
				yield
				return _neq;
			}

			if (_in.Name != null)
			{
				yield
				return _in;
			}

			if (_nin.Name != null)
			{
				yield
				return _nin;
			}

			if (_gt.Name != null)
			{
				yield
				return _gt;
			}

			if (_ngt.Name != null)
			{
				yield
				return _ngt;
			}

			if (_gte.Name != null)
			{
				yield
				return _gte;
			}

			if (_ngte.Name != null)
			{
				yield
				return _ngte;
			}

			if (_lt.Name != null)
			{
				yield
				return _lt;
			}

			if (_nlt.Name != null)
			{
				yield
				return _nlt;
			}

			if (_lte.Name != null)
			{
				yield
				return _lte;
			}

			if (_nlte.Name != null)
			{
				// Last of the twelve checks. If no property was assigned, the iterator ends
				// without yielding anything and the sequence is empty.
				yield
				return _nlte;
			}
		}
	}

	/// <summary>
	/// List filter over subscription-application records. All, None and Some each take one
	/// AppStreamSubscriptionApplicationFilterInput as the element filter, and Any takes a nullable
	/// bool. Any subset may be set, and each is reported under its lower-case name.
	/// </summary>
	public class ListFilterInputTypeOfAppStreamSubscriptionApplicationFilterInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		/// <summary>
		/// Backing entry for All. Its value is a complete nested filter object, not a scalar.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _all;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput> All
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>)_all.Value;
			}
			set
			{
				_all = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "all", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for None, holding its own element filter independent of All and Some.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _none;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput> None
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>)_none.Value;
			}
			set
			{
				_none = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "none", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Some, holding its own element filter.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _some;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput> Some
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>)_some.Value;
			}
			set
			{
				_some = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "some", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Any. It is the only property here that takes a bool? instead of an
		/// element filter, and its converter is typed to match.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _any;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<bool?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?> Any
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?>)_any.Value;
			}
			set
			{
				_any = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "any", Value = value, };
			}
		}

		/// <summary>
		/// Yields set entries in the fixed order all, none, some, any. A nested filter value is
		/// yielded as the object itself; this method does not walk into it.
		/// </summary>
		global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_all.Name != null)
			{
				yield
				return _all;
			}

			if (_none.Name != null)
			{
				yield
				return _none;
			}

			if (_some.Name != null)
			{
				yield
				return _some;
			}

			if (_any.Name != null)
			{
				yield
				return _any;
			}
		}
	}

	/// <summary>
	/// Operator filter for the AppStreamBackupStatus enum. It has only equality and membership
	/// properties, with no ordering comparisons. AppStreamDbRestoreFilterInput uses it for its
	/// Status field.
	/// </summary>
	public class AppStreamBackupStatusOperationFilterInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		/// <summary>
		/// Backing entry for Eq, holding a nullable AppStreamBackupStatus parameter under the name
		/// "eq".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _eq;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus?> Eq
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus?>)_eq.Value;
			}
			set
			{
				_eq = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "eq", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Neq, holding a nullable enum parameter under the name "neq".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _neq;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus?> Neq
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus?>)_neq.Value;
			}
			set
			{
				_neq = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "neq", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for In. Its collection holds non-nullable AppStreamBackupStatus elements,
		/// unlike ByteOperationFilterInput, whose In and Nin collections hold byte? elements.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _in;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus>>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus>> In
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus>>)_in.Value;
			}
			set
			{
				_in = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "in", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Nin, with the same non-nullable element type as In.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nin;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus>>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus>> Nin
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatus>>)_nin.Value;
			}
			set
			{
				_nin = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "nin", Value = value, };
			}
		}

		/// <summary>
		/// Yields the set entries among eq, neq, in and nin in that order, using the same
		/// Name-is-set test as every other input in this file.
		/// </summary>
		global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_eq.Name != null)
			{
				yield
				return _eq;
			}

			if (_neq.Name != null)
			{
				yield
				return _neq;
			}

			if (_in.Name != null)
			{
				yield
				return _in;
			}

			if (_nin.Name != null)
			{
				yield
				return _nin;
			}
		}
	}

	/// <summary>
	/// List filter over database-restore records. It has the same four properties, names and order
	/// as the subscription-application list filter, but its element filter type is
	/// AppStreamDbRestoreFilterInput.
	/// </summary>
	public class ListFilterInputTypeOfAppStreamDbRestoreFilterInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		/// <summary>
		/// Backing entry for All, holding a full AppStreamDbRestoreFilterInput as its value.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _all;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput> All
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>)_all.Value;
			}
			set
			{
				_all = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "all", Value = value, };
			}
		}

		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _none;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput> None
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>)_none.Value;
			}
			set
			{
				_none = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "none", Value = value, };
			}
		}

		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _some;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput> Some
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>)_some.Value;
			}
			set
			{
				_some = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "some", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Any. Here too it takes a bool? rather than an element filter.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _any;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<bool?>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?> Any
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?>)_any.Value;
			}
			set
			{
				_any = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "any", Value = value, };
			}
		}

		/// <summary>
		/// Yields set entries in the order all, none, some, any; an empty sequence means no list
		/// condition was assigned.
		/// </summary>
		global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_all.Name != null)
			{
				yield
				return _all;
			}

			if (_none.Name != null)
			{
				yield
				return _none;
			}

			if (_some.Name != null)
			{
				yield
				return _some;
			}

			if (_any.Name != null)
			{
				yield
				return _any;
			}
		}
	}

	/// <summary>
	/// Filter over subscription-application records. And and Or take collections of this same type,
	/// so filters can nest to any depth, such as an Or holding two filters that each set
	/// SerialNumber. The remaining properties filter individual fields through operator inputs such
	/// as UuidOperationFilterInput and StringOperationFilterInput, and AppStreamSubscription takes
	/// a nested filter for the related subscription.
	/// </summary>
	public class AppStreamSubscriptionApplicationFilterInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		/// <summary>
		/// Backing entry for And. Its value is a collection of filters of this same class, stored
		/// as one object under the name "and".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _and;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>> And
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>>)_and.Value;
			}
			set
			{
				_and = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "and", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Or. It mirrors And, with the name "or". The two are independent
		/// entries, so both may be set on one filter.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _or;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>> Or
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionApplicationFilterInput>>)_or.Value;
			}
			set
			{
				_or = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "or", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for AppStreamSubscription. It holds a filter for the related subscription
		/// record, not an id value. Unlike the operator names, the name string is PascalCase,
		/// exactly as written in the setter.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _appStreamSubscription;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionFilterInput> AppStreamSubscription
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionFilterInput>)_appStreamSubscription.Value;
			}
			set
			{
				_appStreamSubscription = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "AppStreamSubscription", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for AppStreamSubscriptionId. It filters the id through a
		/// UuidOperationFilterInput, whose operators are defined by that type.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _appStreamSubscriptionId;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> AppStreamSubscriptionId
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_appStreamSubscriptionId.Value;
			}
			set
			{
				_appStreamSubscriptionId = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "AppStreamSubscriptionId", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for ApplicationType, filtered through a StringOperationFilterInput.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _applicationType;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ApplicationType
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_applicationType.Value;
			}
			set
			{
				_applicationType = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ApplicationType", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for SerialNumber, also filtered through a StringOperationFilterInput.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _serialNumber;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> SerialNumber
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_serialNumber.Value;
			}
			set
			{
				_serialNumber = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "SerialNumber", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Id. The Description attribute on the property below gives its schema
		/// text, and the value is a UuidOperationFilterInput.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _id;

		[global::System.ComponentModel.Description("Unikalny Id rekordu")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value;
			}
			set
			{
				_id = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Id", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for CreatedAt. It takes a DateTimeOperationFilterInput, so a date range is
		/// expressed inside that object rather than with two properties here.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdAt;

		[global::System.ComponentModel.Description("Data utworzenia rekordu")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value;
			}
			set
			{
				_createdAt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedAt", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for CreatedBy. Its Description names the creator's e-mail, and it is
		/// matched through a StringOperationFilterInput.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdBy;

		[global::System.ComponentModel.Description("E-mail użytkownika, który utworzył rekord")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_createdBy.Value;
			}
			set
			{
				_createdBy = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedBy", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for ModifiedAt, which takes a DateTimeOperationFilterInput like CreatedAt.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedAt;

		[global::System.ComponentModel.Description("Data modyfikacji rekordu")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value;
			}
			set
			{
				_modifiedAt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedAt", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for ModifiedBy, which uses a string filter like CreatedBy.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedBy;

		[global::System.ComponentModel.Description("E-mail użytkownika, który zmodyfikował rekord")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_modifiedBy.Value;
			}
			set
			{
				_modifiedBy = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedBy", Value = value, };
			}
		}

		/// <summary>
		/// Yields set entries in declaration order, with and and or first and the record fields
		/// after. Nested filters in And or Or come out as a single collection value under one
		/// entry.
		/// </summary>
		global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			// The and/or checks come first only because those fields are declared first.
			// Reordering these blocks changes the order consumers receive entries in, not which
			// entries they receive.
			if (_and.Name != null)
			{
				yield
				return _and;
			}

			if (_or.Name != null)
			{
				yield
				return _or;
			}

			if (_appStreamSubscription.Name != null)
			{
				yield
				return _appStreamSubscription;
			}

			if (_appStreamSubscriptionId.Name != null)
			{
				yield
				return _appStreamSubscriptionId;
			}

			if (_applicationType.Name != null)
			{
				yield
				return _applicationType;
			}

			if (_serialNumber.Name != null)
			{
				yield
				return _serialNumber;
			}

			if (_id.Name != null)
			{
				yield
				return _id;
			}

			if (_createdAt.Name != null)
			{
				yield
				return _createdAt;
			}

			if (_createdBy.Name != null)
			{
				yield
				return _createdBy;
			}

			if (_modifiedAt.Name != null)
			{
				yield
				return _modifiedAt;
			}

			if (_modifiedBy.Name != null)
			{
				yield
				return _modifiedBy;
			}
		}
	}

	/// <summary>
	/// Filter over database-restore records. It has the same and/or recursion and the same Id and
	/// audit-field filters as the subscription-application filter. It also filters by the related
	/// backup record, the backup id, TaskId and Status.
	/// </summary>
	public class AppStreamDbRestoreFilterInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		/// <summary>
		/// Backing entry for And, a collection of AppStreamDbRestoreFilterInput objects stored
		/// under the name "and".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _and;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>> And
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>>)_and.Value;
			}
			set
			{
				_and = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "and", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Or, a collection of AppStreamDbRestoreFilterInput objects stored under
		/// the name "or".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _or;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>> Or
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamDbRestoreFilterInput>>)_or.Value;
			}
			set
			{
				_or = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "or", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for AppStreamDbBackup. It holds a nested AppStreamDbBackupFilterInput for
		/// the related backup record.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _appStreamDbBackup;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbBackupFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbBackupFilterInput> AppStreamDbBackup
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamDbBackupFilterInput>)_appStreamDbBackup.Value;
			}
			set
			{
				_appStreamDbBackup = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "AppStreamDbBackup", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for AppStreamDbBackupId, filtered through a UuidOperationFilterInput.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _appStreamDbBackupId;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> AppStreamDbBackupId
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_appStreamDbBackupId.Value;
			}
			set
			{
				_appStreamDbBackupId = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "AppStreamDbBackupId", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for TaskId, also a UUID filter, stored under the name "TaskId".
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _taskId;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> TaskId
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_taskId.Value;
			}
			set
			{
				_taskId = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "TaskId", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Status. Its value is the AppStreamBackupStatusOperationFilterInput
		/// defined earlier in this file, so only eq, neq, in and nin are available for it.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _status;

		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatusOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatusOperationFilterInput> Status
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.AppStreamBackupStatusOperationFilterInput>)_status.Value;
			}
			set
			{
				_status = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Status", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for Id, a UUID filter described by the attribute on the property below.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _id;

		[global::System.ComponentModel.Description("Unikalny Id rekordu")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value;
			}
			set
			{
				_id = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Id", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for CreatedAt, using a DateTimeOperationFilterInput.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdAt;

		[global::System.ComponentModel.Description("Data utworzenia rekordu")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value;
			}
			set
			{
				_createdAt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedAt", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for CreatedBy, using a StringOperationFilterInput.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdBy;

		[global::System.ComponentModel.Description("E-mail użytkownika, który utworzył rekord")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_createdBy.Value;
			}
			set
			{
				_createdBy = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedBy", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for ModifiedAt, using a DateTimeOperationFilterInput.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedAt;

		[global::System.ComponentModel.Description("Data modyfikacji rekordu")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value;
			}
			set
			{
				_modifiedAt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedAt", Value = value, };
			}
		}

		/// <summary>
		/// Backing entry for ModifiedBy, using a StringOperationFilterInput.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedBy;

		[global::System.ComponentModel.Description("E-mail użytkownika, który zmodyfikował rekord")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_modifiedBy.Value;
			}
			set
			{
				_modifiedBy = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedBy", Value = value, };
			}
		}

		/// <summary>
		/// Yields the eleven possible entries in declaration order, skipping any whose Name is
		/// still null. A filter with only Status set yields a single "Status" entry whose value is
		/// the enum filter object.
		/// </summary>
		global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_and.Name != null)
			{
				yield
				return _and;
			}

			if (_or.Name != null)
			{
				yield
				return _or;
			}

			if (_appStreamDbBackup.Name != null)
			{
				yield
				return _appStreamDbBackup;
			}

			if (_appStreamDbBackupId.Name != null)
			{
				yield
				return _appStreamDbBackupId;
			}

			if (_taskId.Name != null)
			{
				yield
				return _taskId;
			}

			// Status comes after TaskId and before Id, matching the field order above.
			if (_status.Name != null)
			{
				yield
				return _status;
			}

			if (_id.Name != null)
			{
				yield
				return _id;
			}

			if (_createdAt.Name != null)
			{
				yield
				return _createdAt;
			}

			if (_createdBy.Name != null)
			{
				yield
				return _createdBy;
			}

			if (_modifiedAt.Name != null)
			{
				yield
				return _modifiedAt;
			}

			if (_modifiedBy.Name != null)
			{
				yield
				return _modifiedBy;
			}
		}
	}

	/// <summary>Dane adresowe firmy</summary>
	[global::System.ComponentModel.Description("Dane adresowe firmy")]
	public class AddressInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		/// <summary>
		/// Backing entry for AddressLine. Unlike the filter types above, every AddressInput
		/// property carries a plain string value rather than an operator filter.
		/// </summary>
		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _addressLine;

		/// <summary>
		/// The Description attributes on this class's properties carry the schema's field texts for
		/// address, postal code, city, region and country.
		/// </summary>
		[global::System.ComponentModel.Description("Adres")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> AddressLine
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_addressLine.Value;
			}
			set
			{
				// Setting AddressLine to null still records the "AddressLine" entry with a null
				// Value, which is different from leaving the property unassigned.
				_addressLine = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "AddressLine", Value = value, };
			}
		}

		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _zipCode;

		[global::System.ComponentModel.Description("Kod pocztowy")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> ZipCode
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_zipCode.Value;
			}
			set
			{
				_zipCode = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ZipCode", Value = value, };
			}
		}

		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _city;

		[global::System.ComponentModel.Description("Miasto")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> City
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_city.Value;
			}
			set
			{
				_city = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "City", Value = value, };
			}
		}

		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _state;

		[global::System.ComponentModel.Description("Województwo")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> State
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_state.Value;
			}
			set
			{
				_state = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "State", Value = value, };
			}
		}

		private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _country;

		[global::System.ComponentModel.Description("Kraj")]
		[global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Country
		{
			get
			{
				return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_country.Value;
			}
			set
			{
				_country = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Country", Value = value, };
			}
		}

		/// <summary>
		/// Yields set entries in the order AddressLine, ZipCode, City, State, Country. For example,
		/// assigning only City and ZipCode yields ZipCode first and City second.
		/// </summary>
		global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_addressLine.Name != null)
			{
				yield
				return _addressLine;
			}

			if (_zipCode.Name != null)
			{
				yield
				return _zipCode;
			}

			if (_city.Name != null)
			{
				yield
				return _city;
			}

			if (_state.Name != null)
			{
				yield
				return _state;
			}

			if (_country.Name != null)
			{
				yield
				return _country;
			}
		}
	}
}
