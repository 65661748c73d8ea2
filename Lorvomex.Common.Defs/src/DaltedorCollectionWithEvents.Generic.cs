using System;
using System.Collections;
using System.Collections.Generic;
 
 
namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Non-generic ICollection over a List. Every change runs the same way: ask a "-ing" handler,
	/// throw if refused, change the list, then raise the "-ed" event. If an "-ed" handler throws,
	/// the change has already been made.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DaltedorCollectionWithEvents<TType> : System.Collections.ICollection
	{
		object sync = new object();
		 
		/// <summary>
		/// Add
		/// </summary>
		public event DaltedorCollectionCanAddOrRemove<TType> Adding;
		public event DaltedorCollectionAddOrRemove<TType> Added;
 
		/// <summary>
		/// clear
		/// </summary>
		public event DaltedorCollectionCanClear Clearing;
		public event DaltedorCollectionClear Cleared;
 
		/// <summary>
		/// Insert
		/// </summary>
		public event DaltedorCollectionCanChange<TType> Inserting;
		public event DaltedorCollectionChange<TType> Inserted;
		 
		/// <summary>
		/// Remove
		/// </summary>
		public event DaltedorCollectionCanAddOrRemove<TType> Removing;
		public event DaltedorCollectionAddOrRemove<TType> Removed;
		 
		/// <summary>
		/// set:
		/// </summary>
		public event DaltedorCollectionCanChange<TType> Setting;
		public event DaltedorCollectionChange<TType> Set;

		private List<TType> list;
		private bool readOnly = false;
		private bool canChangeRO = true;
		protected bool treatAddAsInsert;
 
 
		public DaltedorCollectionWithEvents()
		{
			this.list = new List<TType>();
		}
 
		public DaltedorCollectionWithEvents(bool canChangeReadOnlyState,bool initialReadOnlyState)
		{
			this.list = new List<TType>();
			this.readOnly = initialReadOnlyState;
			this.canChangeRO = canChangeReadOnlyState;
		}
		protected int IndexOf(TType value) { return this.list.IndexOf(value); }
		 
		public int Add(TType value) 
		{ 
 
			// Starts as !readOnly, but a handler's out value replaces it. A handler can therefore
			// allow a change on a read-only collection. With several handlers, only the last one's
			// value counts.
			bool okay = !this.readOnly;
 
			// In this mode Add raises Inserting/Inserted with the append position (Count before
			// the add) instead of Adding/Added.
			if (this.treatAddAsInsert)
			{
				if (this.Inserting!=null)
				{ this.Inserting(list.Count,value,out okay); }
			}
			else
			{
				if (this.Adding!=null)
				{
					this.Adding(value,out okay);
				}
			}
			// Respect indications set until now
			if (okay!=true)
			{
				// Any refusal throws this exception, even when the collection is not read-only.
				throw new DaltedorCollectionIsReadOnlyException();
			}
			 
			// Perform the (real) add
			this.list.Add(value);
			 
			// Get return value
			int returnValue = this.list.IndexOf(value); 
			 
			if (this.treatAddAsInsert)
			{
				if (this.Inserted!=null)
				{ this.Inserted(list.Count-1,value); }
			}
			else
			{
				if (this.Added!=null)
				{
					this.Added(value);
				}
			}
 
			return returnValue;
			 
		}

		public void AddRange(TType []values)
		{
			// Each item goes through Add on its own. A refusal part way through keeps the items
			// already added.
			foreach (TType value in values)
				this.Add(value);
		}
		protected virtual void OnInsert(int index, TType value) 
		{   
 
			bool okay = !this.readOnly;
 
			if (this.Inserting!=null)
			{
				this.Inserting(index,value,out okay);
			}
 
			// Respect indications set until now
			if (okay!=true)
			{
				throw new DaltedorCollectionIsReadOnlyException();
			}
 
			// Perform the (real) add
			this.list.Insert(index,value);
 
			// Special event raise that required to know the affected index
			if (this.Inserted!=null)
			{
				this.Inserted(index,value);
			}
		}
		public void Insert(int index, TType value) 
		{   
			this.OnInsert(index,value);
		}
 
		public void Remove(TType value)
		{    
			bool okay = !this.readOnly;
 
			if (this.Removing!=null)
			{
				this.Removing(value,out okay);
			}
 
			// Respect indications set until now
			if (okay!=true)
			{
				throw new DaltedorCollectionIsReadOnlyException();
			}
 
			// Perform the (real) removal
			this.list.Remove(value);
			 
			// Raised even when the value was not found and nothing was removed.
			if (this.Removed!=null)
			{
				this.Removed(value);
			}
 
		}
		public int Count
		{
			get { return this.list.Count; }
		}
		protected List<TType> List
		{
			get{return this.list;}
		}
		 
		public void RemoveAt(int index) 
		{
			// Get full entry we are about to remove
			TType prevValue = this[index];
			 
			bool okay = !this.readOnly;
 
			if (this.Removing!=null && index >= 0 && index < this.list.Count)
			{
				// Allow event to set return value (default is okay==true)
				// that indicates success
				this.Removing(prevValue,out okay);
			}
 
			// Respect indications set until now
			if (okay!=true)
			{
				throw new DaltedorCollectionIsReadOnlyException();
			}
			 
			// Perform the (real) removal
			this.list.RemoveAt(index);
 
			if (this.Removed!=null)
			{
				this.Removed(prevValue);
			}
 
		}
		public void Clear() 
		{
 
			bool okay = !this.readOnly;
 
			if (this.Clearing!=null)
			{
				// Allow event to set return value (default is okay==true)
				// that indicates success
				this.Clearing(out okay);
			}
 
			// Respect indications set until now
			if (okay!=true)
			{
				throw new DaltedorCollectionIsReadOnlyException();
			}
 
			// Perform the (real) removal
			this.list.Clear();
 
			if (this.Cleared!=null)
			{
				this.Cleared();
			}
		}
		 
		public TType this[int index] 
		{
			get 
			{ 
				return this.list[index];
			}
			set 
			{ 
				bool okay = !this.readOnly;
 
				if (this.Setting!=null)
				{
					// Allow event to set return value (default is okay==true)
					// that indicates success
					this.Setting(index,value,out okay);
				}
 
				// Respect indications set until now
				if (okay!=true)
				{
					throw new DaltedorCollectionIsReadOnlyException();
				}
 
				// Perform the (real) complete replacement
				this.list[index]=value;
 
				if (this.Set!=null)
				{
					this.Set(index,value);
				}
 
			}
			 
		}
		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			set
			{
				// When locked, every assignment throws, even one with the current value.
				if (this.canChangeRO)
				{
					this.readOnly = value;
				}
				else
				{
					throw new DaltedorCollectionIsReadOnlyException();
				}
			}
		}
	 
		protected bool Contains(TType p)
		{
			return this.list.Contains(p);
		} 
		// standard iteration
		IEnumerator IEnumerable.GetEnumerator() 
		{    
			return this.list.GetEnumerator();
     
		}
		protected IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
 
		#region Methods and Properties of ICollection
 
		/// <summary>
		/// Copies the collection to an array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Array array, int index)
		{
			for (int i = 0; i < this.list.Count; i++)
			{
				array.SetValue(this.list[i], i + index);
			}
		}
		public bool IsSynchronized
		{
			// Nothing here takes a lock on SyncRoot, so callers must lock it themselves.
			get{return false;}
		}

		public object SyncRoot
		{
			get { return this.sync; }
		}
	    
 
		#endregion 

	}
}
