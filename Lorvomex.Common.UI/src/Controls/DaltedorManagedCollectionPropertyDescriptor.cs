/*
 * Presents a DaltedorManagedCustomPropertyCollection as a single property in a property grid. The
 * descriptor keeps no value of its own: change state, writing and refreshing are delegated to the
 * collection. The collection's before and after change events are forwarded through
 * OnBeforeDataChange and OnAfterDataChange. Editability is pushed down to both the collection and
 * its type converter.
 */
using System;
using System.ComponentModel;

namespace Lorvomex.Common.UI.Controls {
	/// <summary>
	///  DaltedorManagedCollectionPropertyDescriptor class informs properties window about 
	///  DaltedorManagedCustomPropertyCollection object's behaviour 
	/// </summary>
	public class DaltedorManagedCollectionPropertyDescriptor :
		DaltedorManagedCustomPropertyDescriptor {
		public new DaltedorManagedCustomPropertyCollection Instance {
			get {
				return (DaltedorManagedCustomPropertyCollection)base.Instance;
			}
		}
		protected override bool IsChanged {
			get {
				return Instance.IsDataChanged();
			}
			// The setter is ignored; change state always comes from the collection.
			set { }
		}
		public override bool Editable {
			get {
				return base.Editable;
			}
			// Keeps the descriptor, the collection and its converter's read-only flag in step. The
			// converter cast throws if the converter is of another type.
			set {
				editable = value;
				Instance.Editable = value;
				((DaltedorExpandableObjectConverter)TypeDescriptor.GetConverter(Instance)).IsReadOnly = !editable;
			}
		} 

		/// <summary>
		/// Requires the collection's type converter to be an DaltedorExpandableObjectConverter;
		/// otherwise the cast throws.
		/// </summary>
		public DaltedorManagedCollectionPropertyDescriptor(DaltedorManagedCustomPropertyCollection instance, string name,
																Attribute[] attrs)
			: base(instance, name, attrs, true) { 
			((DaltedorExpandableObjectConverter)TypeDescriptor.GetConverter(Instance)).IsReadOnly = !editable;
			instance.AfterDataChange += new EventHandler(propertyDescriptor_AfterDataChange);
			instance.BeforeDataChange += new EventHandler(propertyDescriptor_BeforeDataChange);
		}
		
		public override void WriteData()
		{
			if (Instance.IsDataChanged())
			{
				Instance.WriteData();
			}
		}

		public override void RefreshData()
		{
			Instance.RefreshData();
		}

		private void propertyDescriptor_BeforeDataChange(object sender, EventArgs e) {
			OnBeforeDataChange();
		}

		private void propertyDescriptor_AfterDataChange(object sender, EventArgs e) {
			OnAfterDataChange();
		}

		public override bool CanResetValue(object component) {
			return false;
		}

		public override Type ComponentType {
			get {
				return base.Instance.GetType();
			}
		}

		/// <summary>
		/// The component argument is ignored and the wrapped collection is returned. SetValue and
		/// ResetValue do nothing, so the collection is edited in place and never replaced.
		/// </summary>
		public override object GetValue(object component) {
			return base.Instance;
		}

		public override bool IsReadOnly {
			get { return !Editable || base.IsReadOnly; }
		}

		public override void ResetValue(object component) {
			
		}

		public override bool ShouldSerializeValue(object component) {
			return base.ShouldSerializeValue(component);
		}

		public override void SetValue(object component, object value) {
			
		}

		public override Type PropertyType {
			get {
				return base.Instance.GetType();
			}
		}
	}
}
