/*
 * Gives a DevExpress popup menu a ToolStrip-style surface: an Items collection that accepts both
 * bar items and WinForms tool strip items, plus SuspendLayout/ResumeLayout calls. Each item added
 * through the collection raises an internal event. The menu answers that event by appending a link
 * for the item to LinksPersistInfo, which makes the item part of the menu. The layout calls are
 * routed to BeginUpdate and EndUpdate, so they must be paired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Engine;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>Klasa udostępniająca funkcjonalność menu kontekstowego.</summary>
	/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/DaltedorContextMenuStrip/*' />
	[Browsable(true)]
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	[ToolboxBitmap(typeof(PopupMenu))]
	public class DaltedorContextMenuStrip : PopupMenu
	{
		/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/DaltedorContextMenuItems/*' />
		public class DaltedorContextMenuItems : List<BarItem>
		{
			/// <summary>
			/// Raised after an item is stored in the list; the owning menu subscribes to it in its
			/// constructor.
			/// </summary>
			internal event Action<BarItem> AddItem;

			/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/DaltedorContextMenuItems/Add_DevExpress.XtraBars.BarItem/*' />
			public new void Add(BarItem item)
			{
				// The item is stored first so handlers already see it in the list. Because Add is
				// hidden with new rather than overridden, adding through a List<BarItem> reference
				// skips the event, and no menu link is made.
				base.Add(item);

				if (AddItem != null)
					AddItem(item);
			}

			/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/DaltedorContextMenuItems/Add_System.Windows.Forms.ToolStripItem/*' />
			public void Add(ToolStripItem item)
			{
				// A tool strip item that converts to null, or to something other than a BarItem,
				// is dropped without error and raises no event.
				BarItem newItem = item.ConvertItemToDaltedorToolStripItem() as BarItem;
				if (newItem != null)
				{
					base.Add(newItem);

					if (AddItem != null)
						AddItem(newItem);
				}
			}

			/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/DaltedorContextMenuItems/AddRange_System.Windows.Forms.ToolStripItem[]/*' />
			public void AddRange(ToolStripItem[] items)
			{
				foreach (ToolStripItem item in items)
					Add(item);
			}

			/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/DaltedorContextMenuItems/AddRange_DevExpress.XtraBars.BarItem[]/*' />
			public void AddRange(BarItem[] items)
			{

				foreach (BarItem item in items)
					Add(item);
			}
		}

		private DaltedorContextMenuItems items;

		/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/class/*' />
		public DaltedorContextMenuStrip()
		{
			items = new DaltedorContextMenuItems();
			items.AddItem += new Action<BarItem>(OnAddItem);
		}

		private void OnAddItem(BarItem obj)
		{
			// Only adds are mirrored here; removing or clearing Items leaves the existing links in
			// the menu.
			LinksPersistInfo.Add(new LinkPersistInfo(BarLinkUserDefines.None, obj, false, false));
		}

		/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/Items/*' />
		[Browsable(false)]
		public DaltedorContextMenuItems Items { get { return items; } }

		/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/InformAboutColorSchemeChange/*' />
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
		[ObsoleteFrom("15.0.990.0")]
		public bool InformAboutColorSchemeChange;

		/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/SuspendLayout/*' />
		public void SuspendLayout()
		{
			BeginUpdate();
		}

		/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/ResumeLayout/*' />
		public void ResumeLayout()
		{
			// performLayout is not used; both overloads end in a single EndUpdate.
			ResumeLayout(false);
		}

		/// <include file='DaltedorContextMenuStrip.docs.xml' path='docs/DaltedorContextMenuStrip/ResumeLayout_System.Boolean/*' />
		public void ResumeLayout(bool performLayout)
		{
			EndUpdate();
		}
	}
}
