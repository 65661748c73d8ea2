// Stand-in for DevExpress: DevExpress.XtraEditors list boxes. ListBoxControl is a ListBox, CheckedListBoxControl
// a CheckedListBox; both take LookAndFeel and Appearance, and the checked list raises the DevExpress-style
// ItemCheck/ItemChecking events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public class ListBoxControl : ListBox
	{
		private readonly LookAndFeelLink lookAndFeel;

		public ListBoxControl()
		{
			lookAndFeel = new LookAndFeelLink(this, s => OnLookAndFeelChanged(s, EventArgs.Empty));
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			IntegralHeight = false;
		}

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		public new BorderStyles BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
			set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public bool HotTrackItems { get; set; }

		public string GetItemText(int index)
		{
			return index >= 0 && index < Items.Count ? GetItemText(Items[index]) : string.Empty;
		}

		public object GetItem(int index)
		{
			return index >= 0 && index < Items.Count ? Items[index] : null;
		}

		protected virtual void OnLookAndFeelChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>The items of a CheckedListBoxControl, each held in the list underneath as a CheckedListBoxItem.</summary>
	public class CheckedListBoxItemCollection : IEnumerable
	{
		private readonly CheckedListBoxControl owner;

		internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { this.owner = owner; }

		private CheckedListBox.ObjectCollection List { get { return ((CheckedListBox)owner).Items; } }

		public int Count { get { return List.Count; } }

		public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)List[index]; } }

		public int Add(object value) { return Add(value, CheckState.Unchecked, true); }

		public int Add(object value, bool isChecked) { return Add(value, isChecked ? CheckState.Checked : CheckState.Unchecked, true); }

		/// <summary>Adds a value with its check state; a disabled item keeps its state when clicked.</summary>
		public int Add(object value, CheckState state, bool enabled)
		{
			CheckedListBoxItem item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value, null, state);
			item.SetCheckState(state);
			item.Enabled = enabled;
			item.Owner = owner;
			return owner.AddItem(item, state);
		}

		public int IndexOf(object item) { return List.IndexOf(item); }

		public void Clear()
		{
			foreach (CheckedListBoxItem i in List)
				i.Owner = null;
			List.Clear();
		}

		public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
	}

	public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
	{
		private readonly LookAndFeelLink lookAndFeel;
		private bool adding;
		private int settingByCode;

		public CheckedListBoxControl()
		{
			lookAndFeel = new LookAndFeelLink(this, s => OnLookAndFeelChanged(s, EventArgs.Empty));
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			CheckOnClick = true;
			IntegralHeight = false;
			base.ItemCheck += Base_ItemCheck;
			items = new CheckedListBoxItemCollection(this);
		}

		private readonly CheckedListBoxItemCollection items;

		public new CheckedListBoxItemCollection Items { get { return items; } }

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		/// <summary>Raised after an item's check state changed.</summary>
		public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

		/// <summary>Raised before an item's check state changes; Cancel keeps the old state.</summary>
		public event ItemCheckingEventHandler ItemChecking;

		public bool CheckOnClickDefault { get { return CheckOnClick; } }

		public void BeginInit() { }

		public void EndInit() { }

		public new BorderStyles BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
			set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public void CheckAll()
		{
			for (int i = 0; i < Items.Count; i++)
				SetState(i, CheckState.Checked);
		}

		public void UnCheckAll()
		{
			for (int i = 0; i < Items.Count; i++)
				SetState(i, CheckState.Unchecked);
		}

		public object GetItemValue(int index)
		{
			object item = index >= 0 && index < Items.Count ? Items[index] : null;
			CheckedListBoxItem cli = item as CheckedListBoxItem;
			return cli != null ? cli.Value : item;
		}

		public string GetItemText(int index)
		{
			return index >= 0 && index < Items.Count ? GetItemText(Items[index]) : string.Empty;
		}

		public List<object> CheckedItemsValues
		{
			get
			{
				List<object> values = new List<object>();
				foreach (int i in CheckedIndices)
					values.Add(GetItemValue(i));
				return values;
			}
		}

		private void Base_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// An item's state given with it when added is no change.
			if (adding)
				return;
			ItemCheckingEventArgs checking = new ItemCheckingEventArgs(e.Index, e.NewValue, e.CurrentValue);
			ItemChecking?.Invoke(this, checking);
			if (checking.Cancel)
			{
				e.NewValue = e.CurrentValue;
				return;
			}
			CheckedListBoxItem cli = Items[e.Index];
			if (!cli.Enabled && settingByCode == 0)
			{
				e.NewValue = e.CurrentValue;
				return;
			}
			e.NewValue = checking.NewValue;
			cli.SetCheckState(e.NewValue);
			// A change made by code is told of by SetState once it is made.
			if (settingByCode > 0)
				return;
			int index = e.Index;
			CheckState state = e.NewValue;
			// The state is set only after this event; the DevExpress event tells of the change once it is made.
			BeginInvokeIfCreated(() => ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state)));
		}

		/// <summary>Shows an item's new check state (set through the item) in the list.</summary>
		internal void ItemCheckStateChanged(CheckedListBoxItem item)
		{
			int index = Items.IndexOf(item);
			if (index >= 0)
				SetState(index, item.CheckState);
		}

		internal int AddItem(CheckedListBoxItem item, CheckState state)
		{
			adding = true;
			try
			{
				return ((CheckedListBox)this).Items.Add(item, state);
			}
			finally
			{
				adding = false;
			}
		}

		/// <summary>Sets an item's state from code; ItemCheck tells of the change after it is made.</summary>
		private void SetState(int index, CheckState state)
		{
			CheckState old = GetItemCheckState(index);
			if (old == state)
			{
				Items[index].SetCheckState(state);
				return;
			}
			settingByCode++;
			try
			{
				SetItemCheckState(index, state);
			}
			finally
			{
				settingByCode--;
			}
			CheckState now = GetItemCheckState(index);
			Items[index].SetCheckState(now);
			if (now != old)
				ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, now));
		}

		private void BeginInvokeIfCreated(Action action)
		{
			if (IsHandleCreated)
				BeginInvoke(action);
			else
				action();
		}

		protected virtual void OnLookAndFeelChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}
}
