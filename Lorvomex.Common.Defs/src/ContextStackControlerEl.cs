/*
 * A serializable stack-height entry that belongs to a ContextStackControler. Its counter is
 * changed under a lock on the object itself, and dispose removes its key from the owner once the
 * counter is zero or below. Calling the constructor always throws NotSupportedException.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
	[Serializable]
	[ObsoleteFrom("10.1.7.0")]
	internal class ContextStackControlerEl : IDisposable
	{
		/// <summary>
		/// OptionalField lets data without the owner still load; the owner is then null and Dispose
		/// does nothing.
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		private ContextStackControler owner;

		private int m_stackH;

		private string m_key = "";

		public int stackH
		{
			get
			{
				return m_stackH;
			}
			set
			{
				lock (this)
				{
					m_stackH = value;
				}
			}
		}

		public ContextStackControlerEl(ContextStackControler owner, string key)
		{
			throw new NotSupportedException();
		}

		public void IncStack()
		{
			lock (this)
			{
				m_stackH++;
			}
		}

		public void DecStack()
		{
			lock (this)
			{
				m_stackH--;
			}
		}

		public int StackHeight => m_stackH;

		public void Dispose()
		{
			if (owner != null && m_stackH <= 0)
			{
				if (owner.ContainsKey(m_key))
				{
					owner.Remove(m_key);
				}
				owner = null;
			}
		}
	}
}
