/*
 * A per-key lock object kept in a ContextSynchroController, with a stack height that is changed
 * under a lock on the object itself. Disposing it removes its key from the controller only when
 * the height is zero or below. Only the first such dispose acts, because it then drops the owner.
 */
using System;

namespace Lorvomex.Common.Defs
{
	internal class ContextElementSynchroObject : IDisposable
	{
		private ContextSynchroController owner;

		private int stackHeight;

		private string key = "";

		public int StackHeight
		{
			get
			{
				return stackHeight;
			}
			set
			{
				lock (this)
				{
					stackHeight = value;
				}
			}
		}

		public ContextElementSynchroObject(ContextSynchroController owner, string key)
		{
			this.owner = owner;
			this.key = key;
		}

		public void IncStack()
		{
			lock (this)
			{
				stackHeight++;
			}
		}

		public void DecStack()
		{
			lock (this)
			{
				stackHeight--;
			}
		}

		/// <summary>
		/// With a height above zero, dispose leaves both the entry and the owner in place, so a
		/// later dispose can still remove it.
		/// </summary>
		public void Dispose()
		{
			if (owner != null && stackHeight <= 0)
			{
				if (owner.ContainsKey(key))
				{
					owner.Remove(key);
				}
				owner = null;
			}
		}
	}
}
