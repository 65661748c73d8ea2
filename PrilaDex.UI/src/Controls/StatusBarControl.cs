using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using System.Drawing;

namespace PrilaDex.UI.Controls
{
	/// <summary>
	/// Control do wyświetlania Stats <see cref="StatusItem"/> na  <see cref="StatusStrip"/>.
	/// Stats ułożone są w prawym i lewym regionie, opcjonalnie region centralny z etykietą.
	///</summary>
	public class StatusBarControl : StatusStrip
	{
		#region Identyfikatory stats
		/// <summary>
		/// Tag of the centre label. It tells that label apart from item labels, whose Tag is a
		/// StatusItemID.
		/// </summary>
		private const string centralPanelID = "49444f99-df2c-4112-bc5f-76bee957cb36";
		#endregion

		#region Fields
		/// <summary>
		/// Keyed by StatusItem ID. Cleaning a stat keeps the key with a null value, so its label is
		/// shown blank rather than skipped.
		/// </summary>
		private Dictionary<string, StatusItem> _register;
		private List<StatusPanelSettings> _rightPanels;
		private List<StatusPanelSettings> _leftPanels;
		ToolStripStatusLabel _centerPanel;
		private Dictionary<ToolStripStatusLabel, StatusItem> _shownItems = new Dictionary<ToolStripStatusLabel, StatusItem>();
		#endregion

		#region Constructors
		/// <summary>
		/// Stats bar
		/// </summary>
		///<remarks>Obsługuje konstelację paneli.</remarks>
		public StatusBarControl()
			: base()
		{
			_register = new Dictionary<string, StatusItem>();
			_rightPanels = new List<StatusPanelSettings>();
			_leftPanels = new List<StatusPanelSettings>();
			_centerPanel = new ToolStripStatusLabel ();
			// Spring makes the centre label take the remaining width, which pushes the right-hand
			// panels to the right edge.
			_centerPanel.Spring = true;
			_centerPanel.Padding = new Padding(5);
			_centerPanel.Margin = new Padding(10,0,10,0);
			_centerPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			_centerPanel.Tag = centralPanelID;
			ShowItemToolTips = true;
			Padding = new Padding(10,0,20,0);
		}
		#endregion

		#region Public 

		/// <summary>
		/// Rejestracja Stats o wskazanym identyfikatorze w prawym regionie StatusBar
		/// z domyślną szerokością panelu.
		/// </summary>
		/// <param name="id">Identyfikator Stats do umiejscowienia na statusbar'ze.</param>
		public void RegisterPanel ( string id )
		{
			// The width of 100 is in 96-DPI units and is scaled to the screen DPI in
			// _AddToolStripItem.
			StatusPanelSettings setting = new StatusPanelSettings (100);
			setting.StatusItemID = id;
			RegisterPanel (setting, false); ;
		}
		#endregion

		#region Random Methods
		/// <summary>
		/// Rejestruje panel do wyświetlenia w wybranej strefie.
		/// </summary>
		/// <param name="panel">Ustawienia rejestrowanego panelu.</param>
		/// <param name="left">Jeżeli <value> true </value> panel ustawiany jest w strefie lewej, 
		/// jeżeli <value> false </value> panel ustawiany jest w strefie prawej.</param>
		/// <remarks>Metoda powoduje przebudowanie kontrolki.</remarks>
		public void RegisterPanel(StatusPanelSettings panel, bool left)
		{
			if (left)
			{
				lock (_leftPanels)
				{
					_leftPanels.Add(panel);
				}
			}
			else 
			{
				lock (_rightPanels)
				{
					_rightPanels.Add(panel);
				}
			}
			// Every registration rebuilds all items from scratch.
			Init();
		}
		/// <summary>
		/// Metoda uaktualnia zawartość kontrolki na podstawie przesłanych informacji
		/// </summary>
		/// <param name="stats">Lista nowych Stats zawierajaca ich zawartość.</param>
		/// <param name="clean"> Jeżeli <value>true</value> czyści zawartość paneli przekazanych Stats,
		/// w przeciwnym wypadku ustawia ich nową zawartość.
		/// </param>
		public void SetStats(List<StatusItem> stats, bool clean)
		{
			foreach (StatusItem item in stats)
			{
				if (!clean) _SetStat(item);
				else _CleanStat(item.ID);
			}
		}
		#endregion

		#region  Private
		private void Init()
		{
			// The order is left panels, then the centre label (only when right panels exist), then
			// the right panels in reverse, so the first registered right panel ends up at the far
			// right.
			ClearItems ();
			foreach (StatusPanelSettings item in _leftPanels)
				_AddToolStripItem(item);
			List<StatusPanelSettings> pans = null;
			bool addCenter = false;
			lock (_rightPanels)
			{
				pans = _rightPanels;
				addCenter = _rightPanels.Count > 0;
			}
			if (addCenter)
				SetItems (_centerPanel);
			if (pans == null) return;
			for (int i = pans.Count-1; i >= 0; i--)
				_AddToolStripItem (pans[i]);
		}

		private void _AddToolStripItem( StatusPanelSettings panel )
		{
			// The result is null when no stat with this ID has been set yet, and the label then
			// starts empty.
			StatusItem item = _GetItem (panel.StatusItemID);
			ToolStripStatusLabel label = new ToolStripStatusLabel ();
			_SetItemToStatus ( item, label );
			// The DPI scale factor. For example, 120 DPI gives 1.25, so a width of 100 becomes 125
			// pixels.
			float p = this.CreateGraphics ().DpiX / 96.0f;
			
			label.Tag = panel.StatusItemID;
			label.Padding = new Padding (5);
			label.AutoSize = false;
			label.Width = (int)(panel.Width * p);
			label.TextAlign = panel.TextAlign;
			label.BorderStyle = panel.BorderStyle;
			label.BorderSides = panel.BorderSides;
			SetItems (label);
		}
		private StatusItem _GetItem ( string id )
		{
			lock ( _register )
			{
				if ( _register.ContainsKey ( id ) )
					return _register[id];
			}
			return null;
		}

		private void _SetStat(StatusItem item)
		{
			// Centre items are not stored in the register. They only write to the centre label.
			if (item.Position == Position.PositionCenter )
			{
				SetCentralPanel (item);
			}
			else
			{
				lock (_register)
				{
					if (_register.ContainsKey (item.ID))
						_register[item.ID] = item;
					else
						_register.Add (item.ID, item);
				}
			}
			// With false, labels whose ID is not in the register keep their current content.
			_PopulateChanges (false);
		}
		private void _CleanStat(string id)
		{
			lock (_register)
			{
				if (_register.ContainsKey (id))
					_register[id] = null;
			}
			// With true, labels whose Tag is not a registered ID are blanked. This includes the
			// centre label, because centralPanelID is never a register key.
			_PopulateChanges (true);
		}
		private void _PopulateChanges( bool cleanCenter )
		{
			foreach (ToolStripItem item in Items)
			{
				ToolStripStatusLabel label = item as ToolStripStatusLabel;
				if (label == null)
					continue;
				Dictionary<string, StatusItem> items = new Dictionary<string, StatusItem>();
				lock (_register)
				{
					items = _register;
				}
				// Every label added by this control has a Tag set, and lookup depends on it.
				if (items.ContainsKey (item.Tag.ToString ()))
					_SetItemToStatus (items[item.Tag.ToString ()], label);
				else if (cleanCenter)
					_SetItemToStatus (null, label);


			}
		}
		private void _SetItemToStatus( StatusItem item, ToolStripStatusLabel status )
		{
			// Updates are dropped while the control is not on a form.
			if (FindForm () == null)
				return;
			if (InvokeRequired)
			{
				// The marshal runs from a background task, so the caller does not wait and the
				// label changes later.
				Task t = Task.Factory.StartNew (() =>
				{
					this.Invoke (new Action<StatusItem, ToolStripStatusLabel> (_SetItemToStatus),
						new object[] { item, status });
				});
			}
			else
			{
				status.Text = item == null ? "" : item.Label;
				status.Image = item == null || item.Image == null ? null : item.Image;
				status.ToolTipText = item == null || item.Tip == null ? "" : item.Tip;
				// Removing the handler of the previous update before adding keeps repeated updates
				// from attaching the same handler twice.
				StatusItem shown;
				_shownItems.TryGetValue (status, out shown);
				status.Click -= shown == null || shown.CallBack == null ? null : shown.CallBack;
				status.Click += item == null || item.CallBack == null ? null : item.CallBack;
				_shownItems[status] = item;
			}
		}

		private void SetCentralPanel ( StatusItem item )
		{
			if (InvokeRequired)
			{
				Task t = Task.Factory.StartNew(()=> 
				{ 
					Invoke(new Action<StatusItem> (SetCentralPanel),
						new object[] { item });
				});
			}
			else
			{
				// A new item with a null Image or Tip leaves the previous image or tooltip in
				// place.
				_centerPanel.Text = item.Label;
				if (item.Image != null)
					_centerPanel.Image = item.Image;
				if (item.Tip != null)
					_centerPanel.ToolTipText = item.Tip;
			}
		}

		private void SetItems( ToolStripStatusLabel label )
		{
			if (InvokeRequired)
			{
				this.Invoke (new Action<ToolStripStatusLabel> (SetItems),
					new object[] { label });
			}
			else
			{
				Items.Add (label);
			}
		}
		private void ClearItems ()
		{
			if ( InvokeRequired )
				this.Invoke(new Action(ClearItems));
			else
			{
				Items.Clear();
				_shownItems.Clear();
			}
		}
		#endregion
	}
}
