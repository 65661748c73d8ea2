using System.Collections.Generic;
using System.Linq;
using PrilaDex.App.Interfaces.Lists;

namespace PrilaDex.Common.Interfaces.CardIndex
{
	/// <summary>
	/// Describes which edit form to open, in what state and for which item, with positional and
	/// named arguments.
	/// </summary>
	public class OpenEditFormArgs
	{
		public string FormName { get; private set; }
		public FormState FormState { get; private set; }
		public int ItemId { get; set; }
		public PreferredViewVisibility PreferredVisibility { get; set; }
		public string FilterString { get; set; }

		public string CustomTitle { get; set; }

		/// <summary>
		/// With no state given, the form opens as noneditable.
		/// </summary>
		public OpenEditFormArgs(string formName) : this(formName, FormState.noneditable, null)
		{
		}

		public OpenEditFormArgs(string formName, IEnumerable<object> args) : this(formName, FormState.noneditable, args)
		{
		}

		public OpenEditFormArgs(string formName, FormState formState) : this(formName, formState, null)
		{
		}

		/// <summary>
		/// Named parameters never hold null values, because SetParam removes the key instead of
		/// storing null.
		/// </summary>
		public Dictionary<string, object> NamedParams { get; private set; } = new Dictionary<string, object>();
		private List<object> args = new List<object>();

		/// <summary>
		/// This overload works out the item itself: a new form takes its named parameters from an
		/// open-parameter source, and any other state takes the current row of a grid passed in
		/// args.
		/// </summary>
		public OpenEditFormArgs(string formName, FormState formState, IEnumerable<object> args)
		{
			FormName = formName;
			FormState = formState;
			// The args must be copied before the branches below, because both branches look them
			// up through GetArg.
			if (args != null)
				this.args.AddRange(args);

			if (formState == FormState.newer)
			{
				UpdateParams();
			}
			else
			{
				// If no grid is among the args, ItemId stays 0.
				var grid = GetArg<ICardIndexGrid>();
				if (grid != null)
					ItemId = grid.CurrentRowId;
			}
		}

		/// <summary>
		/// The arguments given one by one (e.g. a link client), or none.
		/// </summary>
		public OpenEditFormArgs(string formName, FormState formState, params object[] args) : this(formName, formState, (IEnumerable<object>)args)
		{
		}

		public OpenEditFormArgs(string formName, FormState formState, int itemId) : this(formName, formState, itemId, null)
		{
		}

		/// <summary>
		/// This overload uses the given item id and never reads the grid or the open-parameter
		/// source.
		/// </summary>
		public OpenEditFormArgs(string formName, FormState formState, int itemId, IEnumerable<object> args)
		{
			FormName = formName;
			FormState = formState;
			ItemId = itemId;

			if (args != null)
				this.args.AddRange(args);
		}

		/// <summary>
		/// Returns the first argument of type T, or null when there is none; for a value type T
		/// with no match, the cast of null throws.
		/// </summary>
		public T GetArg<T>()
		{
			return (T)args.FirstOrDefault(a => a is T);
		}

		/// <summary>
		/// Adds an argument; GetArg finds it by its type.
		/// </summary>
		public void AddArg<T>(T arg)
		{
			args.Add(arg);
		}

		/// <summary>
		/// Sets the parameter of the specified name to the specified value 
		/// </summary>
		/// <param name="name">Parameter’s name</param>
		/// <param name="value">Parameter’s value</param>
		/// <remarks>
		/// If new value is null, param is removed from the dictionary
		/// </remarks>
		public object this[string name] { get { return GetParam(name); } set { SetParam(name, value); } }

		/// <summary>
		/// Does this args have a parameter with the given name
		/// </summary>
		public bool HasParam(string name)
		{
			// A null or empty name is never treated as present.
			return (!string.IsNullOrEmpty(name) && NamedParams.ContainsKey(name));
		}

		/// <summary>
		/// Sets the parameter of the specified name to the specified value. 
		/// </summary>
		public void SetParam(string name, object value)
		{
			// A null or empty name is silently ignored.
			if (!string.IsNullOrEmpty(name))
			{
				if (value != null)
					NamedParams[name] = value;
				else
					NamedParams.Remove(name);
			}
		}

		/// <summary>
		/// Returns the parameter of the specified name 
		/// </summary>
		public object GetParam(string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				if (NamedParams.TryGetValue(name, out var result))
				{
					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the parameter of the specified name casted to the specified type 
		/// </summary>
		public T GetParam<T>(string name)
		{
			// If the stored value is not a T, the method returns default(T) instead of throwing.
			if (!string.IsNullOrEmpty(name))
			{
				if (NamedParams.TryGetValue(name, out var result))
				{
					if (result is T value)
						return value;
				}
			}

			return default(T);
		}

		/// <summary>
		/// Returns the named identifier from args of the specified name 
		/// </summary>
		public int GetNamedID(string name)
		{
			// A missing parameter gives 0, but a stored value that is not a boxed int throws
			// InvalidCastException.
			var param = GetParam(name);
			if (param != null)
				return (int)param;

			return 0;
		}

		/// <summary>
		/// Updates named parameters from specified dictionary source
		/// </summary>
		public void UpdateParams(IEnumerable<KeyValuePair<string, object>> source)
		{
			// Unlike SetParam, this copies null values and does not check the keys, so a null key
			// throws.
			if (source != null)
				foreach (var item in source)
				{
					NamedParams[item.Key] = item.Value;
				}
		}

		/// <summary>
		/// Updates named parameters from open parameters source if any
		/// </summary>
		public void UpdateParams()
		{
			var source = GetArg<ICardIndexOpenParamSource>();
			if (source != null)
				UpdateParams(source.OpenParams);
		}
	}
}
