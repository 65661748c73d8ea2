/*
 * Holds a pair of context name and key that identifies one context entry. It can be copied from
 * another IContextKey, and the one-argument constructor fills in the default context name. Its
 * text form joins the two as "name->key".
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs
{
	[Serializable]
	public sealed class CContextKey : IContextKey, IComparable<IContextKey>
	{
		private string ctxName;

		private string ctxKey;

		public string ContextName
		{
			get
			{
				return ctxName;
			}
			set
			{
				ctxName = value;
			}
		}

		public string ContextKey
		{
			get
			{
				return ctxKey;
			}
			set
			{
				ctxKey = value;
			}
		}

		public CContextKey(IContextKey srcContextKey)
			: this(srcContextKey.ContextName, srcContextKey.ContextKey)
		{
		}

		public CContextKey(string ctxName, string ctxKey)
		{
			this.ctxName = ctxName;
			this.ctxKey = ctxKey;
		}

		/// <summary>
		/// Uses the fixed default context name, so CContextKey("A") compares equal to
		/// CContextKey("EVRIVIKReservedDefaultContextName", "A").
		/// </summary>
		public CContextKey(string ctxKey)
			: this("EVRIVIKReservedDefaultContextName", ctxKey)
		{
		}

		public override string ToString()
		{
			return EVRIVIKUtility.FormatString("{0}->{1}", ctxName, ctxKey);
		}

		[ComVisible(false)]
		public int CompareTo(IContextKey other)
		{
			if (ContextName == other.ContextName && ContextKey == other.ContextKey)
			{
				return 0;
			}
			return 1;
		}
	}
}
