// Stand-in for DevExpress: DevExpress.XtraLayout items and groups (BaseLayoutItem, LayoutControlItem,
// LayoutControlGroup, EmptySpaceItem), DevExpress.XtraLayout.Utils and .Customization. The items hold the
// control, caption, place and size the code gives them; a group holds its items in order and moves them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

	public enum LayoutType { Horizontal, Vertical }

	public enum InsertLocation { After, Before }

}

namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

	public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, UseParentOptionsAutoSize }

	public abstract class BaseLayoutItem : Component, ISupportInitialize
	{
		private LayoutVisibility visibility = LayoutVisibility.Always;

		public string Name { get; set; } = string.Empty;
		public string Text { get; set; } = string.Empty;
		public string CustomizationFormText { get; set; } = string.Empty;
		public bool TextVisible { get; set; } = true;
		public Size TextSize { get; set; }
		public Locations TextLocation { get; set; }
		public TextAlignModeItem TextAlignMode { get; set; }
		/// <summary>
		/// Location and Size are only stored here: the stub computes no layout, unlike DevExpress,
		/// where the layout control places and sizes items itself and these values follow from it.
		/// </summary>
		public Point Location { get; set; }
		public Size Size { get; set; }
		public Size MinSize { get; set; }
		public Size MaxSize { get; set; }
		public SizeConstraintsType SizeConstraintsType { get; set; }
		public object Tag { get; set; }
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
		public LayoutControlGroup Parent { get; internal set; }

		public int X { get { return Location.X; } }
		public int Y { get { return Location.Y; } }
		public int Width { get { return Size.Width; } set { Size = new Size(value, Size.Height); } }
		public int Height { get { return Size.Height; } set { Size = new Size(Size.Width, value); } }

		public LayoutVisibility Visibility
		{
			get { return visibility; }
			set
			{
				visibility = value;
				OnVisibilityChanged();
			}
		}

		public bool IsHidden { get { return visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization; } }

		protected virtual void OnVisibilityChanged() { }

		/// <summary>Moves this item beside the controller's target item inside the target's group.</summary>
		public bool Move(LayoutItemDragController controller)
		{
			// The controller's LayoutType is not used: the item only goes before or after the
			// target in the group's item list, whereas DevExpress puts it beside or under the
			// target in the layout.
			if (controller == null || controller.Target == null || controller.Target.Parent == null)
				return false;
			LayoutControlGroup group = controller.Target.Parent;
			Parent?.Items.Remove(this);
			int index = group.Items.IndexOf(controller.Target);
			if (controller.InsertLocation == InsertLocation.After)
				index++;
			group.Items.Insert(Math.Max(0, Math.Min(index, group.Items.Count)), this);
			Parent = group;
			return true;
		}

		/// <summary>Moves this item beside baseItem inside baseItem's group: before it for Left/Top, after it for Right/Bottom.</summary>
		public bool Move(BaseLayoutItem baseItem, InsertType insertType)
		{
			// Left and Right give the same list order as Top and Bottom here, while DevExpress
			// also puts the item in a row or a column beside baseItem.
			if (baseItem == null || baseItem == this || baseItem.Parent == null)
				return false;
			LayoutControlGroup group = baseItem.Parent;
			Parent?.Items.Remove(this);
			int index = group.Items.IndexOf(baseItem);
			if (insertType == InsertType.Right || insertType == InsertType.Bottom)
				index++;
			group.Items.Insert(Math.Max(0, Math.Min(index, group.Items.Count)), this);
			Parent = group;
			return true;
		}

		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}

	public class LayoutControlItem : BaseLayoutItem
	{
		private Control control;

		public LayoutControlItem() { }

		public LayoutControlItem(LayoutControlGroup parent, Control control)
		{
			Control = control;
			parent?.AddItem(this);
		}

		public Control Control
		{
			get { return control; }
			set
			{
				control = value;
				OnVisibilityChanged();
			}
		}

		public int EditorPreferredWidth { get; set; }
		public System.Windows.Forms.Padding ControlPadding { get; set; }
		public System.Windows.Forms.Padding Padding { get; set; }

		protected override void OnVisibilityChanged()
		{
			if (control != null)
				control.Visible = !IsHidden;
		}
	}

	public class EmptySpaceItem : BaseLayoutItem
	{
	}

	public class SimpleSeparator : BaseLayoutItem
	{
	}

	public class LayoutGroupItemCollection : List<BaseLayoutItem>
	{
		private readonly LayoutControlGroup owner;

		internal LayoutGroupItemCollection(LayoutControlGroup owner) { this.owner = owner; }

		public void AddRange(BaseLayoutItem[] items)
		{
			foreach (BaseLayoutItem i in items)
			{
				i.Parent = owner;
				Add(i);
			}
		}
	}

	public class LayoutControlGroup : BaseLayoutItem
	{
		public LayoutControlGroup()
		{
			Items = new LayoutGroupItemCollection(this);
		}

		public LayoutGroupItemCollection Items { get; }
		public bool GroupBordersVisible { get; set; } = true;
		public LayoutType DefaultLayoutType { get; set; } = LayoutType.Vertical;
		public bool EnableIndentsWithoutBorders { get; set; }
		public bool ExpandButtonVisible { get; set; }
		public bool Expanded { get; set; } = true;
		public int Spacing { get; set; }
		public GroupElementLocation HeaderButtonsLocation { get; set; }

		public BaseLayoutItem AddItem(BaseLayoutItem item)
		{
			item.Parent = this;
			Items.Add(item);
			return item;
		}

		/// <summary>Adds a new empty control item at the end of the group.</summary>
		public LayoutControlItem AddItem()
		{
			LayoutControlItem item = new LayoutControlItem();
			AddItem(item);
			return item;
		}

		public LayoutControlItem AddItem(string text, Control control)
		{
			LayoutControlItem item = new LayoutControlItem { Text = text, Control = control };
			AddItem(item);
			return item;
		}

		public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType)
		{
			item.Parent = this;
			int index = baseItem == null ? -1 : Items.IndexOf(baseItem);
			if (index < 0)
				Items.Add(item);
			else
				Items.Insert(insertType == InsertType.Left || insertType == InsertType.Top ? index : index + 1, item);
			return item;
		}

		public LayoutControlGroup AddGroup()
		{
			LayoutControlGroup g = new LayoutControlGroup();
			AddItem(g);
			return g;
		}

		public void Remove(BaseLayoutItem item)
		{
			Items.Remove(item);
			item.Parent = null;
		}

		public void Clear()
		{
			foreach (BaseLayoutItem i in Items)
				i.Parent = null;
			Items.Clear();
		}

		protected override void OnVisibilityChanged()
		{
			foreach (BaseLayoutItem i in Items)
				if (i is LayoutControlItem && ((LayoutControlItem)i).Control != null)
					((LayoutControlItem)i).Control.Visible = !IsHidden && !i.IsHidden;
		}
	}

	public enum InsertType { Left, Right, Top, Bottom }
}

namespace DevExpress.XtraLayout.Customization
{
	/// <summary>Says where an item moves: before or after the target item, in a row or a column.</summary>
	public class LayoutItemDragController
	{
		public LayoutItemDragController(BaseLayoutItem dragItem, BaseLayoutItem target, InsertLocation insertLocation, LayoutType layoutType)
		{
			DragItem = dragItem;
			Target = target;
			InsertLocation = insertLocation;
			LayoutType = layoutType;
		}

		public BaseLayoutItem DragItem { get; }
		public BaseLayoutItem Target { get; }
		public InsertLocation InsertLocation { get; }
		public LayoutType LayoutType { get; }
	}
}
