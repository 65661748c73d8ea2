/*
 * Models menu entries that modules contribute. Each item pairs a ToolStripMenuItem with a
 * location, which is either predefined or a custom delimited path, and carries a hidden flag.
 * Items compare only by path depth, so sorting them puts shallower locations ahead of deeper ones,
 * and equal depths tie. CModuleMenu is a list of such items exposed through IModuleMenu.
 * CCustomModuleMenuItemLocation holds the path and delimiter that the depth count splits on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvomex.Common.UI.Controls.Interfaces;

using Lorvomex.Common.Defs;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.UI.Controls
{
	#region CModuleMenu : IModuleMenu

	[Serializable]
	[ComVisible(false)]
	public class CModuleMenu : List<IModuleMenuItem>, IModuleMenu
	{
		#region Konstruktory

		public CModuleMenu()
			: base() { }
		public CModuleMenu(IEnumerable<IModuleMenuItem> menu)
			: base(menu) { }

		#endregion // Konstruktory
	}

	#endregion CModuleMenu : IModuleMenu

	#region CCustomModuleMenuItemLocation : ICustomModuleMenuItemLocation

	[Serializable]
	public class CCustomModuleMenuItemLocation : ICustomModuleMenuItemLocation
	{
		private String menuPath;
		private String pathDelimiter;

		#region Konstruktory

		/// <summary>
		/// Defaults the delimiter to a single backslash, so a path such as A\B means two levels.
		/// </summary>
		public CCustomModuleMenuItemLocation(String menuPath)
			: this(menuPath, "\\")
		{ }

		/// <summary>
		/// Neither argument is checked here; an item built on this location splits LocationPath by
		/// pathDelimiter when it counts depth.
		/// </summary>
		public CCustomModuleMenuItemLocation(String menuPath, String pathDelimiter)
		{
			this.menuPath = menuPath;
			this.pathDelimiter = pathDelimiter;
		}

		#endregion // Konstruktory

		#region ICustomModuleMenuItemLocation Members

		public String LocationPath
		{
			get { return menuPath; }
		}

		public String LocationPathDelimiter
		{
			get { return pathDelimiter; }
		}

		#endregion
	}

	#endregion CCustomModuleMenuItemLocation : ICustomModuleMenuItemLocation

	#region CModuleMenuItem : IModuleMenuItem

	[Serializable]
	public class CModuleMenuItem : IModuleMenuItem, IComparable<IModuleMenuItem>
	{
		private String pathId;
		private MenuItemPredefinedLocation location;
		private ICustomModuleMenuItemLocation customLocation;
		private ToolStripMenuItem menuItem;
		/// <summary>
		/// Cached segment count of the location: 1 for predefined locations and recounted for
		/// custom ones, so CompareTo need not split this item's path each time.
		/// </summary>
		private Int32 pathDepth;
		private Boolean hidden;

		#region Konstruktory

		public CModuleMenuItem(String pathId, MenuItemPredefinedLocation location, ToolStripMenuItem menuItem)
		{
			this.pathId = pathId;
			this.location = location;
			this.customLocation = null;
			this.menuItem = menuItem;

			// customLocation was set to null just above, so this always stores 1; the
			// custom-location constructors overwrite it once they assign their location.
			pathDepth = customLocation == null ? 1 : CountPathDepth(this);
		}

		public CModuleMenuItem(String pathId, MenuItemPredefinedLocation location) : this(pathId, location, null) { }

		public CModuleMenuItem(String pathId, MenuItemPredefinedLocation location, Boolean hidden)
			: this(pathId, location, null)         
		{
			// Set after the chained constructor has run; the overloads without this flag leave
			// hidden at false.
			this.hidden = hidden;
		}

		/// <summary>
		/// Runs the predefined constructor with Custom first, which leaves customLocation null and
		/// depth 1, then assigns the location, rejects null and recounts the depth.
		/// </summary>
		public CModuleMenuItem(String pathId, ICustomModuleMenuItemLocation customLocation, ToolStripMenuItem menuItem)
			: this(pathId, MenuItemPredefinedLocation.Custom, menuItem)
		{
			this.customLocation = customLocation;
			if (this.customLocation == null)
				throw new ArgumentNullException("customLocation");
			pathDepth = CountPathDepth(this);
		}

		public CModuleMenuItem(String pathId, ICustomModuleMenuItemLocation customLocation) : this(pathId, customLocation, null) { }

		public CModuleMenuItem(String pathId, ICustomModuleMenuItemLocation customLocation, Boolean hidden)
			: this(pathId, customLocation, null)
		{
			this.hidden = hidden;
		}

		#endregion // Konstruktory

		#region IModuleMenuItem Members

		public String PathId
		{
			get { return pathId; }
		}

		public MenuItemPredefinedLocation Location
		{
			get { return location; }
		}

		public ICustomModuleMenuItemLocation CustomLocation
		{
			get { return customLocation; }
		}

		public ToolStripMenuItem MenuItem
		{
			get { return menuItem; }
		}

		public Boolean Hidden
		{
			get { return hidden; }
		}

		#endregion // IModuleMenuItem Members

		#region IComparable<IModuleMenuItem> Members

		[ComVisible(false)]
		public int CompareTo(IModuleMenuItem other)
		{
			// Uses the cached depth when the other item is a CModuleMenuItem and otherwise splits
			// its path now; items at different paths with the same depth compare as equal.
			Int32 otherPathDepth = (other is CModuleMenuItem) ? (other as CModuleMenuItem).pathDepth : CountPathDepth(other);
			
			if (pathDepth < otherPathDepth)
				return -1;
			else if (pathDepth > otherPathDepth)
				return 1;
			else
				return 0;
		}

		#endregion // IComparable<IModuleMenuItem> Members

		protected Int32 CountPathDepth(IModuleMenuItem item)
		{
			if (item.Location == MenuItemPredefinedLocation.Custom)
			{
				// Empty segments are dropped, so with delimiter \ the path \A\\B\ counts 2, and an
				// empty path counts 0.
				return item.CustomLocation.LocationPath.Split(new String[] { item.CustomLocation.LocationPathDelimiter }, StringSplitOptions.RemoveEmptyEntries).Length;
			}
			return 1;
		}
	}

	#endregion CModuleMenuItem : IModuleMenuItem
}
