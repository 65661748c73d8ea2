/*
 * Keeps an editable, buffered copy of an object's property values for a property grid and writes
 * them back only when asked. Each DaltedorManagedCustomPropertyDescriptor reads its property once
 * and serves GetValue and SetValue from that copy. A set marks the descriptor changed. WriteData
 * pushes the copy to the property, and RefreshData or CancelChanges read it again.
 * DaltedorManagedCustomPropertyCollection holds these descriptors. It subscribes to each
 * descriptor's data-change events while the descriptor is in the list and re-raises them as its
 * own, so a listener needs to watch only the collection. Its IsDataChanged, WriteData,
 * RefreshData, CancelChanges and Editable act on every descriptor it holds.
 */
namespace Lorvomex.Common.UI.Controls
{
	using System;
	using System.Collections.Generic;
    using System.Reflection;
	using Lorvomex.Common.Defs;
	using Lorvomex.Common.UI.Controls;
	using Lorvomex.Common.Resources;

	#region DaltedorManagedCustomPropertyCollection 

    /// <summary>
    /// Every add and insert path subscribes the two relay handlers to the new descriptor after the
    /// base call. Every remove path unsubscribes them, so a descriptor that has left the list no
    /// longer triggers this collection's events.
    /// </summary>
    public class DaltedorManagedCustomPropertyCollection : DaltedorTemplatePropertyCollection<DaltedorManagedCustomPropertyDescriptor>, IDaltedorManagedCustomPropertyCollection
    {
        public event EventHandler AfterWriteData;
        public event EventHandler BeforeWriteData;
        public event EventHandler AfterDataChange;
        public event EventHandler BeforeDataChange;

        /// <summary>
        /// The four On methods raise their event with the collection as sender and do nothing when
        /// no handler is attached.
        /// </summary>
        protected void OnAfterWriteData()
        {
            if (AfterWriteData != null)
                AfterWriteData(this, EventArgs.Empty);
        }

        protected void OnBeforeWriteData()
        {
            if (BeforeWriteData != null)
                BeforeWriteData(this, EventArgs.Empty);
        }

        protected void OnAfterDataChange()
        {
            if (AfterDataChange != null)
                AfterDataChange(this, EventArgs.Empty);
        }

        protected void OnBeforeDataChange()
        {
            if (BeforeDataChange != null)
                BeforeDataChange(this, EventArgs.Empty);
        }

        #region Constructors and other creators

		/// <summary>
		/// Inicjalizuje nową, pustą kolekcję.
		/// </summary>
		public DaltedorManagedCustomPropertyCollection()
			: base()
		{
		}

		/// <summary>
		/// Inicjalizuje nową, pustą kolekcję zadanej pojemności. Inicjalizacja wartościami domyślnymi.
		/// </summary>
		/// <param name="capacity">Początkowa pojemność.</param>
		public DaltedorManagedCustomPropertyCollection(int capacity)
			: base(capacity)
		{
		}

		/// <summary>
		/// Inicjalizuje nową kolekcję wartościami z innej listy.
		/// </summary>
        /// <param name="collection">Początkowa lista elementów.</param>
		public DaltedorManagedCustomPropertyCollection(IEnumerable<DaltedorManagedCustomPropertyDescriptor> collection)
			: base(collection)
		{
            // The base constructor cannot attach this class's private handlers, so each stored
            // item is subscribed here; the sequence is enumerated a second time to do this.
            foreach (DaltedorManagedCustomPropertyDescriptor spd in collection)
            {
                spd.AfterDataChange += new EventHandler(propertyDescriptor_AfterDataChange);
                spd.BeforeDataChange += new EventHandler(propertyDescriptor_BeforeDataChange);
            }
		}

		/// <summary>
		/// Inicjalizuje nową kolekcję wartościami z tablicy.
		/// </summary>
		/// <param name="array">Początkowa tablica elementów.</param>
		public DaltedorManagedCustomPropertyCollection(DaltedorManagedCustomPropertyDescriptor[] array)
			: base(array)
		{
            foreach (DaltedorManagedCustomPropertyDescriptor spd in array)
            {
                spd.AfterDataChange += new EventHandler(propertyDescriptor_AfterDataChange);
                spd.BeforeDataChange += new EventHandler(propertyDescriptor_BeforeDataChange);
            }
		}

		/// <summary>
		/// Builds one descriptor per property returned by GetProperties on obj's runtime type,
		/// passing the property's attributes including inherited ones. Each descriptor goes through
		/// this class's Add, so its events are relayed. Each descriptor reads its value at
		/// construction, and a null obj fails at GetType.
		/// </summary>
		public DaltedorManagedCustomPropertyCollection(Object obj)
		{
			foreach (PropertyInfo prop in obj.GetType().GetProperties())
			{
				Attribute[] attr = (Attribute[])prop.GetCustomAttributes(typeof(Attribute), true);

                DaltedorManagedCustomPropertyDescriptor custPD = new DaltedorManagedCustomPropertyDescriptor(obj, prop.Name, attr);

                Add(custPD);
			}
		}

        /// <summary>
        /// Both relay handlers drop the sending descriptor and raise the collection's own event, so
        /// subscribers cannot tell from these events which descriptor changed.
        /// </summary>
        void propertyDescriptor_BeforeDataChange(object sender, EventArgs e)
        {
            OnBeforeDataChange();
        }

        void propertyDescriptor_AfterDataChange(object sender, EventArgs e)
        {
            OnAfterDataChange();
        }

        #endregion

        #region Kopiowanie i zapisywanie kopii zapasowych danych z/do obiektu

        /// <summary>
        /// Stops at the first changed descriptor; an empty collection reports false.
        /// </summary>
        public bool IsDataChanged()
        {
            foreach (DaltedorManagedCustomPropertyDescriptor spd in this)
            {
                if (spd.IsDataChanged())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only descriptors with a pending change are written, so unchanged properties are not set
        /// again. BeforeWriteData and AfterWriteData bracket the loop even when nothing is written.
        /// </summary>
        public void WriteData()
        {
            OnBeforeWriteData();

            foreach (DaltedorManagedCustomPropertyDescriptor spd in this)
            {
                if (spd.IsDataChanged())
                {
                    spd.WriteData();
                }
            }

            OnAfterWriteData();
        }

        /// <summary>
        /// Clears every descriptor's changed flag and re-reads its value; no data-change events are
        /// raised, so relayed listeners are not notified.
        /// </summary>
        public void RefreshData()
        {
            foreach (DaltedorManagedCustomPropertyDescriptor spd in this)
            {
                spd.RefreshData();
            }
        }

        public void CancelChanges()
        {
            foreach (DaltedorManagedCustomPropertyDescriptor spd in this)
            {
                spd.CancelChanges();
            }
        }

		private bool editable = false;
		public bool Editable
		{
			get
			{
				return editable;
			}
			// The flag reaches only the descriptors in the list at this moment; descriptors added
			// later keep their own Editable value until this property is set again.
			set
			{
				foreach (DaltedorManagedCustomPropertyDescriptor spd in this)
				{
					spd.Editable = value;
				}

				editable = value;
			}
		}

        #endregion

        #region ***** Wrapped list mehods *****

        /// <summary>
        /// Subscription follows the base call, so if the base call throws the item stays
        /// unsubscribed. Adding the same descriptor twice subscribes it twice, and its events are
        /// then relayed twice.
        /// </summary>
        public void Insert(int index, DaltedorManagedCustomPropertyDescriptor item)
        {
            base.Insert(index, item);
            item.AfterDataChange += new EventHandler(propertyDescriptor_AfterDataChange);
            item.BeforeDataChange += new EventHandler(propertyDescriptor_BeforeDataChange);
        }
        public new void Add(DaltedorManagedCustomPropertyDescriptor item)
        {
            base.Add(item);
            item.AfterDataChange += new EventHandler(propertyDescriptor_AfterDataChange);
            item.BeforeDataChange += new EventHandler(propertyDescriptor_BeforeDataChange);
        }
        public void AddRange(IEnumerable<DaltedorManagedCustomPropertyDescriptor> collection)
        {
            base.AddRange(collection);
            foreach (DaltedorManagedCustomPropertyDescriptor spd in collection)
            {
                spd.AfterDataChange += new EventHandler(propertyDescriptor_AfterDataChange);
                spd.BeforeDataChange += new EventHandler(propertyDescriptor_BeforeDataChange);
            }
        }
        public new void InsertRange(int index, IEnumerable<DaltedorManagedCustomPropertyDescriptor> collection)
        {
            base.InsertRange(index, collection);
            foreach (DaltedorManagedCustomPropertyDescriptor spd in collection)
            {
                spd.AfterDataChange += new EventHandler(propertyDescriptor_AfterDataChange);
                spd.BeforeDataChange += new EventHandler(propertyDescriptor_BeforeDataChange);
            }
        }
        /// <summary>
        /// Unsubscribes only when the base removal succeeded. Removing with a freshly built
        /// delegate works because delegates for the same method and target compare equal.
        /// </summary>
        public new bool Remove(DaltedorManagedCustomPropertyDescriptor item)
        {
            bool result = base.Remove(item);
            if (result)
            {
                item.AfterDataChange -= new EventHandler(propertyDescriptor_AfterDataChange);
                item.BeforeDataChange -= new EventHandler(propertyDescriptor_BeforeDataChange);
            }
            return result;
        }

        /// <summary>
        /// Removes only the first descriptor whose Name equals name and skips null entries; with no
        /// match the list is unchanged. The loop breaks right after RemoveAt, so the shifted
        /// indices are never used.
        /// </summary>
        public void Remove(string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                DaltedorManagedCustomPropertyDescriptor item = this[i];
                if ((item != null) && (item.Name == name))
                {
                    item.AfterDataChange -= new EventHandler(propertyDescriptor_AfterDataChange);
                    item.BeforeDataChange -= new EventHandler(propertyDescriptor_BeforeDataChange);
                    base.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// The predicate runs twice: once in FindAll to unsubscribe the matches, then in
        /// base.RemoveAll to remove them and produce the returned count.
        /// </summary>
        public int RemoveAll(Predicate<DaltedorManagedCustomPropertyDescriptor> match)
        {
            foreach (DaltedorManagedCustomPropertyDescriptor spd in FindAll(match))
            {
                spd.AfterDataChange -= new EventHandler(propertyDescriptor_AfterDataChange);
                spd.BeforeDataChange -= new EventHandler(propertyDescriptor_BeforeDataChange);
            }

            return base.RemoveAll(match);
        }

        public void RemoveRange(int index, int count)
        {
            foreach (DaltedorManagedCustomPropertyDescriptor spd in GetRange(index, count))
            {
                spd.AfterDataChange -= new EventHandler(propertyDescriptor_AfterDataChange);
                spd.BeforeDataChange -= new EventHandler(propertyDescriptor_BeforeDataChange);
            }
            base.RemoveRange(index, count);
        }

        public new void RemoveAt(int index)
        {
            // throws ArgumentOutOfRangeException
            this[index].AfterDataChange -= new EventHandler(propertyDescriptor_AfterDataChange);
            this[index].BeforeDataChange -= new EventHandler(propertyDescriptor_BeforeDataChange);
            base.RemoveAt(index);
        }
        #endregion
    }

    #endregion

    #region DaltedorManagedCustomPropertyDescriptor

    /// <summary>
    /// Reads its property once into propertyValue and then works on that buffer. Edits made through
    /// SetValue stay in the buffer and set IsChanged. WriteData copies the buffer to the property
    /// through the base descriptor, while RefreshData and CancelChanges discard the buffer by
    /// reading the property again.
    /// </summary>
    public class DaltedorManagedCustomPropertyDescriptor : DaltedorCustomPropertyDescriptor
    {
        private object propertyValue;
        private bool isChanged;
        public event EventHandler AfterWriteData;
        public event EventHandler BeforeWriteData;
        public event EventHandler AfterDataChange;
        public event EventHandler BeforeDataChange;

        protected void OnAfterWriteData()
        {
            if (AfterWriteData != null)
                AfterWriteData(this, EventArgs.Empty);
        }

        protected void OnBeforeWriteData()
        {
            if (BeforeWriteData != null)
                BeforeWriteData(this, EventArgs.Empty);
        }

        protected void OnAfterDataChange()
        {
            if (AfterDataChange != null)
                AfterDataChange(this, EventArgs.Empty);
        }

        protected void OnBeforeDataChange()
        {
            if (BeforeDataChange != null)
                BeforeDataChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Virtual so a subclass can supply its own change tracking; IsDataChanged, WriteData and
        /// RefreshData all go through this property rather than the field.
        /// </summary>
        protected virtual bool IsChanged
        {
            get
            {
                return isChanged;
            }
            set
            {
                isChanged = value;
            }
        }

        public virtual bool IsDataChanged()
        {
            return IsChanged;
        }

        public DaltedorManagedCustomPropertyDescriptor(Object instance, String name, Attribute[] attrs)
            : this(instance, name, attrs, false)
        {
        }

        /// <summary>
        /// With emptyDescriptor true no value is read and the buffer starts as null. Otherwise the
        /// current value is read once through the base descriptor and kept as the starting
        /// snapshot.
        /// </summary>
        protected DaltedorManagedCustomPropertyDescriptor(Object instance, String name, Attribute[] attrs, bool emptyDescriptor)
            : base(instance, name, attrs, emptyDescriptor)
        {
            if (emptyDescriptor)
            {
                propertyValue = null;
                return;
            }

            propertyValue = base.GetValue(null);
        }

        #region Kopiowanie i zapisywanie kopii zapasowych danych z/do obiektu

        /// <summary>
        /// Copies the buffered value to the property through the base descriptor, between the two
        /// write events. The collection calls this only for changed descriptors, but a direct call
        /// writes even when nothing changed.
        /// </summary>
        public virtual void WriteData()
        {
            OnBeforeWriteData();

            IsChanged = false;
            base.SetValue(null, propertyValue);

            OnAfterWriteData();
        }

        public virtual void RefreshData()
        {
            IsChanged = false;
            propertyValue = base.GetValue(null);
        }

        public virtual void CancelChanges()
        {
            RefreshData();
        }

        protected bool editable = false;

        public virtual bool Editable 
        { 
            get
            {
                return editable;
            }
            set
            {
                editable = value;
            }
        }

        #endregion

        #region Overridens inherited DaltedorCustomPropertyDescriptor members

        public override object GetValue(Object component)
        {
            return propertyValue;
        }

        /// <summary>
        /// The component argument is ignored: the value goes only into the buffer, and the property
        /// is untouched until WriteData. BeforeDataChange fires while the old value is still
        /// buffered, and AfterDataChange fires once the new one is in place. Setting an equal value
        /// still marks the descriptor changed.
        /// </summary>
        public override void SetValue(Object component, Object value)
        {
            OnBeforeDataChange();

            IsChanged = true;
            propertyValue = value;

            OnAfterDataChange();
        }

        /// <summary>
        /// Writable only when Editable is true and the base descriptor is writable; for example,
        /// Editable true over a read-only base property still yields read-only.
        /// </summary>
        public override Boolean IsReadOnly
        {
            get { return !Editable || base.IsReadOnly; }
        }

        /// <summary>
        /// Unlike GetValue and SetValue, these overrides forward to the base descriptor and do not
        /// use the buffer.
        /// </summary>
        public override Boolean CanResetValue(Object component)
        {
            return base.CanResetValue(component);
        }


        public override Type ComponentType
        {
            get { return base.ComponentType; }
        }


        public override void ResetValue(Object component)
        {
            base.ResetValue(component);
        }


        public override Boolean ShouldSerializeValue(Object component)
        {
            return base.ShouldSerializeValue(component);
        }


        public override Type PropertyType
        {
            get { return base.PropertyType; }
        }

        #endregion
    }

    #endregion
}
