/*
 * Event data for one context change: the context name, the key, the values before and after, and a
 * parameter dictionary. The shorter constructors pass null as the original value or a new empty
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs
{
	public class ContextEventArgs : EventArgs
	{
		private string context;

		private string key;

		private object oldValue;

		private object currentValue;

		private Dictionary<string, object> parameters;

		public object Value => currentValue;

		public object OriginalValue => oldValue;

		public string Key => key;

		public string Context => context;

		[ComVisible(false)]
		public Dictionary<string, object> Parameters => new Dictionary<string, object>(parameters);

		public ContextEventArgs(string context, string vkey, object newValue)
			: this(context, vkey, null, newValue, new Dictionary<string, object>())
		{
		}

		public ContextEventArgs(string context, string vkey, object newValue, Dictionary<string, object> parameters)
			: this(context, vkey, null, newValue, parameters)
		{
		}

		public ContextEventArgs(string context, string key, object originalValue, object newValue)
			: this(context, key, originalValue, newValue, new Dictionary<string, object>())
		{
		}

		/// <summary>
		/// Stores the caller's dictionary reference as is; copies are made only when Parameters is
		/// read.
		/// </summary>
		public ContextEventArgs(string context, string key, object originalValue, object newValue, Dictionary<string, object> parameters)
		{
			this.context = context;
			this.key = key;
			oldValue = originalValue;
			currentValue = newValue;
			this.parameters = parameters;
		}
	}
}
