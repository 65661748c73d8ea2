/*
 * Shows a dialog where the user ticks which add-in modules may load and reports the choices back
 * to the caller. FillView reads each assembly's file version resource and builds one checkable
 * list item per module in allModulesList. Items whose full name appears in modulesList go into the
 * list view, and the rest go into hiddenModules, which ShowAll moves in and out of the view when
 * the show-all box changes. Accepting scans visible and hidden items for unticked required
 * modules. After the dialog closes, the caller reads AcceptLoadingModules, SaveConfig and
 * GetLoadModuleValueFromView. The constructor, then FillView, must run before the form is shown or
 * ClearView is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Modules.ModulesManager
{
    /// <summary>
    /// Dialog that asks which add-in modules to load. Modules in modulesList are listed, and the
    /// rest of allModulesList stay hidden until "show all" is ticked. FillView must run before the
    /// dialog is shown.
    /// </summary>
    public class ExternalModuleInfoForm : DaltedorForm
    {
        /// <summary>
        /// Only FillView reads this list, and it uses only the assembly full names, to decide which
        /// items start out visible.
        /// </summary>
        List<Pair<IModuleToLoad, bool>> modulesList;
		/// <summary>
		/// Every module here gets a list item. The bool in each pair is the inverse of the item's
		/// initial Checked state.
		/// </summary>
		List<Pair<IModuleToLoad, bool>> allModulesList;
		/// <summary>
		/// Keyed by assembly full name and created by FillView, so it is null until then. Entries
		/// stay here even while ShowAll(true) has put them in the view.
		/// </summary>
		private Dictionary<string, ListViewItem> hiddenModules;

        /// <summary>
        /// Only these two items depend on the selection. ManageMenuItems enables them, and the
        /// other three stay enabled.
        /// </summary>
        private DaltedorContextMenuItem checkSelectedToolStripMenuItem;
        private DaltedorContextMenuItem unCheckSelectedToolStripMenuItem;
        private DaltedorContextMenuItem checkAllToolStripMenuItem;
        private DaltedorContextMenuItem checkNoneToolStripMenuItem;
        private DaltedorContextMenuItem checkInvertToolStripMenuItem;

        public ExternalModuleInfoForm(List<Pair<IModuleToLoad, bool>> modulesList, List<Pair<IModuleToLoad, bool>> allModulesList)
        {
            this.modulesList = modulesList;
			this.allModulesList = allModulesList;
            // Runs before the menu items are added, because gridContextMenuStrip is created here.
            InitializeComponent();

            this.checkSelectedToolStripMenuItem = new DaltedorContextMenuItem("Zaznacz wybrane");
            this.unCheckSelectedToolStripMenuItem = new DaltedorContextMenuItem("Odznacz wybrane");
            this.checkAllToolStripMenuItem = new DaltedorContextMenuItem("Zaznacz wszystkie");
            this.checkNoneToolStripMenuItem = new DaltedorContextMenuItem("Odznacz wszystkie");
            this.checkInvertToolStripMenuItem = new DaltedorContextMenuItem("Odwróć");

            // The array order is the order the items take in the context menu.
            gridContextMenuStrip.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.checkSelectedToolStripMenuItem,
                this.unCheckSelectedToolStripMenuItem,
                this.checkAllToolStripMenuItem,
                this.checkNoneToolStripMenuItem,
                this.checkInvertToolStripMenuItem});

            checkSelectedToolStripMenuItem.Click += new EventHandler(checkSelectedToolStripMenuItem_Click);
            unCheckSelectedToolStripMenuItem.Click += new EventHandler(unCheckSelectedToolStripMenuItem_Click);
            checkAllToolStripMenuItem.Click += new EventHandler(checkAllToolStripMenuItem_Click);
            checkNoneToolStripMenuItem.Click += new EventHandler(checkNoneToolStripMenuItem_Click);
            checkInvertToolStripMenuItem.Click += new EventHandler(checkInvertToolStripMenuItem_Click);

			// Runs once the form is shown, after the caller's FillView.
			this.Load += new EventHandler(ExternalModuleInfoForm_Load);
        }

		/// <summary>
		/// The counts are compared, not the names: with 3 of 5 modules listed the box stays
		/// enabled, and with 5 of 5 it is disabled.
		/// </summary>
		void ExternalModuleInfoForm_Load(object sender, EventArgs e)
		{
			// With nothing hidden, "show all" would change nothing.
			if (modulesList.Count == allModulesList.Count)
			{
				checkBoxShowAll.Enabled = false;
			}

			// Attached after the enabled state is set, and only once the form loads.
			checkBoxShowAll.StateChanged += new EventHandler(checkBoxShowAll_StateChanged);
		}

		/// <summary>
		/// Checked adds the hidden items to the view and unchecked takes them back out.
		/// </summary>
		void checkBoxShowAll_StateChanged(object sender, EventArgs e)
		{
			this.ShowAll(this.checkBoxShowAll.Checked);
		}

		private void modulesListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Check and uncheck of the selection stay disabled while nothing is selected.
			ManageMenuItems();

			//Opis modułu
			if (modulesListView.FocusedItem != null && modulesListView.FocusedItem.Tag != null)
			{
				// Tag holds the assembly's Comments text, set in FillView.
				this.moduleComments.Text = modulesListView.FocusedItem.Tag.ToString();
			}
			else
			{
				this.moduleComments.Text = string.Empty;
			}
		}

        /// <summary>
        /// Set to true only after the required-module check passes. Every other path leaves or
        /// resets it to false.
        /// </summary>
        bool AcceptLoading = false;
        private void dontAcceptButton_Click(object sender, EventArgs e)
        {
            // The button's DialogResult closes the form. This only records that loading was
            // declined.
            AcceptLoading = false;
        }

        private void acceptLoadingButton_Click(object sender, EventArgs e)
        {
            // On refusal the form stays open so the user can tick the required modules.
            if (!AreRequiredModulesChecked())
            {
                UserInteraction.ShowMessage(Resource.RequiredModulesNotAccepted, Resource.RequiredModulesNotAcceptedCaption, PossibleInteractions.OK, Common.Defs.InteractionType.Warning);
                AcceptLoading = false;
                return;
            }
            else
            {
                AcceptLoading = true;
            }

            // Reached only when every required module is ticked.
            Close();
        }

        /// <summary>
        /// Called on every selection change and at the end of FillView, so the menu follows the
        /// current selection.
        /// </summary>
        void ManageMenuItems()
        {
            bool selectedItemsExists = modulesListView.SelectedItems.Count > 0 ? true : false;

            checkSelectedToolStripMenuItem.Enabled = selectedItemsExists;
            unCheckSelectedToolStripMenuItem.Enabled = selectedItemsExists;
        }

		/// <summary>
		/// Merges visible and hidden items into one map keyed by assembly full name, the same key
		/// FillView gives each item's Name.
		/// </summary>
		private Dictionary<string, ListViewItem> _GetAllItems()
		{
			Dictionary<string, ListViewItem> dict = new Dictionary<string, ListViewItem>();

			foreach (ListViewItem item in this.modulesListView.Items)
			{
				// Throws if two visible items share a name.
				dict.Add(item.Name, item);
			}

			// Hidden items already added to the view by ShowAll(true) appear in both sources. The
			// name check keeps each one once.
			foreach (ListViewItem item in this.hiddenModules.Values)
			{
				if (!dict.ContainsKey(item.Name))
				{
					dict.Add(item.Name, item);
				}
			}

			return dict;
		}

		/// <summary>
		/// Copies the merged values into a list so AreRequiredModulesChecked can walk them by
		/// index.
		/// </summary>
		private List<ListViewItem> GetAllItems()
		{
			return new List<ListViewItem>(this._GetAllItems().Values);
		}

        /// <summary>
        /// Returns false at the first required item that is unticked, and true otherwise, including
        /// when there are no items. Example: required A ticked and required B unticked gives false,
        /// so the accept handler shows its warning.
        /// </summary>
        private bool AreRequiredModulesChecked()
        {
            // Hidden items are included, so a required module left unticked while hidden still
            // blocks acceptance.
            List<ListViewItem> items = this.GetAllItems();

            int count = items.Count;

            for (int i = 0; i < count; i++)
            {
                try
                {
                    // Compares by reference with the group instance named "required", the same
                    // instance FillView assigned. Hidden items keep it even when they are outside
                    // the view.
                    bool isRequired = (items[i].Group == modulesListView.Groups["required"] ? true : false);

                    bool isChecked = items[i].Checked;

                    if (isRequired && !isChecked)
                    {
                        return false;
                    }
                }
                catch (Exception Exc)
                {
                    // The error is shown and the loop goes on, so a failing item does not block
                    // acceptance.
                    UserInteraction.ShowMessage("Exc: " + Exc.Message);
                }
            }

            return true;
        }

        /// <summary>
        /// Pobiera informację, czy użytkownik zaakceptował ładowanie listy modułów
        /// </summary>
        internal bool AcceptLoadingModules()
        {
            return AcceptLoading;
        }

        /// <summary>
        /// Pobiera informację, czy użytkownik chce zapamiętać konfigurację
        /// </summary>
        internal bool SaveConfig()
        {
            // Reflects the check box at the moment of the call, so read it after the dialog
            // closes.
            return RememberConfigCheckBox.Checked;
        }

        /// <summary>
        /// Wyczyść listę modułów
        /// </summary>
        internal void ClearView()
        {
            // Drops both visible and hidden items. The next FillView then starts from an empty
            // view.
            this.modulesListView.Items.Clear();
			// Throws if FillView has not yet created hiddenModules.
			this.hiddenModules.Clear();
        }

		/// <summary>
		/// Wyświetl wszystkie moduły
		/// </summary>
		internal void ShowAll(bool show)
		{
			// Removals are collected first, so the second loop can write into hiddenModules
			// without altering it while its Values are being enumerated.
			List<ListViewItem> itemsToRemove = new List<ListViewItem>();

			foreach (ListViewItem item in this.hiddenModules.Values)
			{
				if (show)
				{
					// Shown items also stay in hiddenModules, so the next ShowAll(false) can take
					// them out again.
					this.modulesListView.Items.Add(item);
				}
				else
				{
					itemsToRemove.Add(item);
				}
			}

			if (!show)
			{
				foreach (ListViewItem item in itemsToRemove)
				{
					// The group is read before removal and set back afterwards so the item still
					// carries it while hidden. AreRequiredModulesChecked recognises required
					// modules only by Group.
					var group = item.Group;
					this.modulesListView.Items.Remove(item);
					item.Group = group;
					if (this.hiddenModules.ContainsKey(item.Name))
					{
						this.hiddenModules[item.Name] = item;
					}
				}
			}
		}

        /// <summary>
        /// Ustawienie zawartości kontrolki listy modułów
        /// </summary>
        internal void FillView()
        {
            // Full names of the modules that start visible. Contains checks against this list
            // below.
            List<string> loadedModulesNames = new List<string>();
            foreach (var m in modulesList)
                loadedModulesNames.Add(m.First.AssemblyName.FullName);

            // Walks allModulesList, not modulesList, so every known module gets an item, visible
            // or hidden.
            List<Pair<IModuleToLoad, bool>> modules = this.allModulesList;
			this.hiddenModules = new Dictionary<string, ListViewItem>();
            int modCount = modules.Count;
            for (int i = 0; i < modCount; i++)
            {
                IModuleToLoad module = modules[i].First;
                // Loads each module's assembly to read its file version resource. A missing
                // assembly throws and aborts the fill.
                FileVersionInfo assemblyVersionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.Load(module.AssemblyName).Location);
                // Example: a pair with Second = true gives an unticked item, and Second = false
                // gives a ticked one.
                bool hideValue = modules[i].Second;
                // True when the module is absent from modulesList. Such items go into
                // hiddenModules rather than the list view.
                bool isLoaded = !loadedModulesNames.Contains(module.AssemblyName.FullName);
                // The three texts fill the name, company and version columns in that order. The
                // group follows module.Required, and Tag carries the Comments text shown when the
                // item gets focus.
                var item = new ListViewItem(new string[] {
                        assemblyVersionInfo.FileDescription,
                        assemblyVersionInfo.CompanyName,
                        assemblyVersionInfo.FileVersion }, -1,
                            (module.Required ?
                            modulesListView.Groups["required"] :
                            modulesListView.Groups["optional"]))
                        { Tag = assemblyVersionInfo.Comments, Name = module.AssemblyName.FullName, Checked = !hideValue };

				if (isLoaded)
				{
					// Throws on a duplicate assembly full name, because the name is the dictionary
					// key.
					this.hiddenModules.Add(item.Name, item);
				}
				else
				{
					this.modulesListView.Items.Add(item);
				}
            }

            // Sets the selection-dependent menu items for the freshly filled list.
            ManageMenuItems();
        }

        /// <summary>
        /// Searches hidden items too, so a module never shown still reports its initial Checked
        /// value, the inverse of its pair's bool.
        /// </summary>
        internal bool GetLoadModuleValueFromView(string fullName)
        {
            // Throws KeyNotFoundException when no item, visible or hidden, has this full name.
            return this._GetAllItems()[fullName].Checked;
        }

        private void checkInvertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Invert, all and none act only on visible items; hidden ones keep their state.
            foreach (ListViewItem item in modulesListView.Items)
            {
                item.Checked = !item.Checked;
            }
        }

        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in modulesListView.Items)
            {
                item.Checked = true;
            }
        }

        private void checkNoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in modulesListView.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Acts only on selected items. The menu item is disabled when there are none.
        /// </summary>
        private void unCheckSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in modulesListView.SelectedItems)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// The counterpart of the uncheck handler above, with the same selection rule.
        /// </summary>
        private void checkSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in modulesListView.SelectedItems)
            {
                item.Checked = true;
            }
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases components. The base class handles the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Wymagane", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Opcjonalne", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalModuleInfoForm));
            this.panelLeft = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.label5 = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.modulesListView = new Lorvomex.Common.UI.Controls.DaltedorListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCompany = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.gridContextMenuStrip = new Lorvomex.Common.UI.Controls.DaltedorContextMenuStrip();
            this.ExternalModuleInfoFormbarManager = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelRight = new Lorvomex.Common.UI.Controls.DaltedorPanel();
            this.daltedorTableLayoutPanel1 = new Lorvomex.Common.UI.Controls.DaltedorTableLayoutPanel();
            this.moduleComments = new Lorvomex.Common.UI.Controls.DaltedorMemoEdit();
            this.label6 = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.splitContainer = new Lorvomex.Common.UI.Controls.DaltedorSplitContainer();
            this.label2 = new Lorvomex.Common.UI.Controls.DaltedorLabel();
            this.acceptLoadingButton = new Lorvomex.Common.UI.Controls.DaltedorButton();
            this.dontAcceptButton = new Lorvomex.Common.UI.Controls.DaltedorButton();
            this.RememberConfigCheckBox = new Lorvomex.Common.UI.Controls.DaltedorCheckBox();
            this.checkBoxShowAll = new Lorvomex.Common.UI.Controls.DaltedorCheckBox();
            this.toolTip = new Lorvomex.Common.UI.Controls.DaltedorToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContextMenuStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExternalModuleInfoFormbarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).BeginInit();
            this.panelRight.SuspendLayout();
            this.daltedorTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moduleComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RememberConfigCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxShowAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLeft.Controls.Add(this.label5);
            this.panelLeft.Controls.Add(this.modulesListView);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(482, 244);
            this.panelLeft.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.label5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label5.Location = new System.Drawing.Point(14, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(338, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Czy zgadzasz się na uruchomienie następujących modułów:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // modulesListView
            // 
            this.modulesListView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.modulesListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.modulesListView.CheckBoxes = true;
            this.modulesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderCompany,
            this.columnHeaderVersion});
            this.modulesListView.FrameColor = System.Drawing.SystemColors.ActiveBorder;
            this.modulesListView.FullRowSelect = true;
            listViewGroup1.Header = "Wymagane";
            listViewGroup1.Name = "required";
            listViewGroup2.Header = "Opcjonalne";
            listViewGroup2.Name = "optional";
            this.modulesListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.modulesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.modulesListView.Location = new System.Drawing.Point(0, 22);
            this.modulesListView.Name = "modulesListView";
            this.ExternalModuleInfoFormbarManager.SetPopupContextMenu(this.modulesListView, this.gridContextMenuStrip);
            this.modulesListView.Size = new System.Drawing.Size(482, 219);
            this.modulesListView.TabIndex = 5;
            this.modulesListView.UseCompatibleStateImageBehavior = false;
            this.modulesListView.View = System.Windows.Forms.View.Details;
            this.modulesListView.SelectedIndexChanged += new System.EventHandler(this.modulesListView_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Nazwa";
            this.columnHeaderName.Width = 206;
            // 
            // columnHeaderCompany
            // 
            this.columnHeaderCompany.Text = "Producent";
            this.columnHeaderCompany.Width = 189;
            // 
            // columnHeaderVersion
            // 
            this.columnHeaderVersion.Text = "Wersja";
            this.columnHeaderVersion.Width = 75;
            // 
            // gridContextMenuStrip
            // 
            this.gridContextMenuStrip.Manager = this.ExternalModuleInfoFormbarManager;
            this.gridContextMenuStrip.Name = "gridContextMenuStrip";
            // 
            // ExternalModuleInfoFormbarManager
            // 
            this.ExternalModuleInfoFormbarManager.DockControls.Add(this.barDockControlTop);
            this.ExternalModuleInfoFormbarManager.DockControls.Add(this.barDockControlBottom);
            this.ExternalModuleInfoFormbarManager.DockControls.Add(this.barDockControlLeft);
            this.ExternalModuleInfoFormbarManager.DockControls.Add(this.barDockControlRight);
            this.ExternalModuleInfoFormbarManager.Form = this;
            this.ExternalModuleInfoFormbarManager.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(684, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 368);
            this.barDockControlBottom.Size = new System.Drawing.Size(684, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 368);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(684, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 368);
            // 
            // panelRight
            // 
            this.panelRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRight.Controls.Add(this.daltedorTableLayoutPanel1);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(0, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(169, 244);
            this.panelRight.TabIndex = 0;
            // 
            // daltedorTableLayoutPanel1
            // 
            this.daltedorTableLayoutPanel1.ColumnCount = 1;
            this.daltedorTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.daltedorTableLayoutPanel1.Controls.Add(this.moduleComments, 0, 1);
            this.daltedorTableLayoutPanel1.Controls.Add(this.label6, 0, 0);
            this.daltedorTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.daltedorTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.daltedorTableLayoutPanel1.Name = "daltedorTableLayoutPanel1";
            this.daltedorTableLayoutPanel1.RowCount = 2;
            this.daltedorTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.daltedorTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.daltedorTableLayoutPanel1.Size = new System.Drawing.Size(169, 244);
            this.daltedorTableLayoutPanel1.TabIndex = 0;
            // 
            // moduleComments
            // 
            this.moduleComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleComments.Enabled = false;
            this.moduleComments.Location = new System.Drawing.Point(3, 23);
            this.moduleComments.MaxLength = 0;
            this.moduleComments.Name = "moduleComments";
            this.moduleComments.Properties.AcceptsReturn = false;
            this.moduleComments.Properties.AllowFocused = false;
            this.moduleComments.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.moduleComments.Properties.Appearance.Options.UseForeColor = true;
            this.moduleComments.Properties.Appearance.Options.UseTextOptions = true;
            this.moduleComments.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.moduleComments.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.moduleComments.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.moduleComments.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.moduleComments.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.moduleComments.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.moduleComments.Properties.AppearanceDisabled.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.moduleComments.Properties.AppearanceDisabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.moduleComments.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Black;
            this.moduleComments.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.moduleComments.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.moduleComments.Properties.ReadOnly = true;
            this.moduleComments.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.moduleComments.Properties.UseParentBackground = true;
            this.moduleComments.ReadOnly = true;
            this.moduleComments.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.moduleComments.SelectionColor = System.Drawing.Color.Empty;
            this.moduleComments.SelectionFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.moduleComments.Size = new System.Drawing.Size(163, 218);
            this.moduleComments.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.label6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Opis modułu:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.splitContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitContainer.IsSplitterFixed = false;
            this.splitContainer.Location = new System.Drawing.Point(12, 68);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.panelLeft);
            this.splitContainer.Panel1Collapsed = false;
            this.splitContainer.Panel1MinSize = 0;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.panelRight);
            this.splitContainer.Panel2Collapsed = false;
            this.splitContainer.Panel2MinSize = 0;
            this.splitContainer.Size = new System.Drawing.Size(660, 248);
            this.splitContainer.SplitterDistance = 482;
            this.splitContainer.SplitterPosition = 482;
            this.splitContainer.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(665, 39);
            this.label2.TabIndex = 1;
            this.label2.Text = resources.GetString("label2.Text");
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // acceptLoadingButton
            // 
            this.acceptLoadingButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.acceptLoadingButton.Location = new System.Drawing.Point(451, 326);
            this.acceptLoadingButton.Name = "acceptLoadingButton";
            this.acceptLoadingButton.Shortcut = System.Windows.Forms.Keys.None;
            this.acceptLoadingButton.Size = new System.Drawing.Size(103, 30);
            this.acceptLoadingButton.TabIndex = 4;
            this.acceptLoadingButton.Text = "Zgadzam się";
            this.acceptLoadingButton.Click += new System.EventHandler(this.acceptLoadingButton_Click);
            // 
            // dontAcceptButton
            // 
            this.dontAcceptButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.dontAcceptButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.dontAcceptButton.Location = new System.Drawing.Point(570, 326);
            this.dontAcceptButton.Name = "dontAcceptButton";
            this.dontAcceptButton.Shortcut = System.Windows.Forms.Keys.None;
            this.dontAcceptButton.Size = new System.Drawing.Size(102, 30);
            this.dontAcceptButton.TabIndex = 3;
            this.dontAcceptButton.Text = "Nie zgadzam się";
            this.dontAcceptButton.Click += new System.EventHandler(this.dontAcceptButton_Click);
            // 
            // RememberConfigCheckBox
            // 
            this.RememberConfigCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.RememberConfigCheckBox.Location = new System.Drawing.Point(12, 328);
            this.RememberConfigCheckBox.Name = "RememberConfigCheckBox";
            this.RememberConfigCheckBox.Properties.Caption = "Zapamiętaj wybór";
            this.RememberConfigCheckBox.Size = new System.Drawing.Size(131, 19);
            this.RememberConfigCheckBox.TabIndex = 8;
            // 
            // checkBoxShowAll
            // 
            this.checkBoxShowAll.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.checkBoxShowAll.Location = new System.Drawing.Point(149, 328);
            this.checkBoxShowAll.Name = "checkBoxShowAll";
            this.checkBoxShowAll.Properties.Caption = "Pokaż na liście moduły z zapamiętanym wyborem";
            this.checkBoxShowAll.Size = new System.Drawing.Size(300, 19);
            this.checkBoxShowAll.TabIndex = 15;
            // 
            // ExternalModuleInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 368);
            this.ControlBox = false;
            this.Controls.Add(this.dontAcceptButton);
            this.Controls.Add(this.acceptLoadingButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RememberConfigCheckBox);
            this.Controls.Add(this.checkBoxShowAll);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 280);
            this.Name = "ExternalModuleInfoForm";
            this.m_HelpProvider.SetShowHelp(this, false);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ładowanie zewnętrznych modułów";
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContextMenuStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExternalModuleInfoFormbarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).EndInit();
            this.panelRight.ResumeLayout(false);
            this.daltedorTableLayoutPanel1.ResumeLayout(false);
            this.daltedorTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moduleComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RememberConfigCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxShowAll.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Lorvomex.Common.UI.Controls.DaltedorLabel label2;
        /// <summary>
        /// Has no DialogResult of its own. The form closes only through Close in its handler, once
        /// the required check passes.
        /// </summary>
        private Lorvomex.Common.UI.Controls.DaltedorButton acceptLoadingButton;
        /// <summary>
        /// Its DialogResult of Cancel closes the form after the click handler clears AcceptLoading.
        /// </summary>
        private Lorvomex.Common.UI.Controls.DaltedorButton dontAcceptButton;
        /// <summary>
        /// SaveConfig reads this box after the dialog closes.
        /// </summary>
        private Lorvomex.Common.UI.Controls.DaltedorCheckBox RememberConfigCheckBox;
        private Lorvomex.Common.UI.Controls.DaltedorLabel label5;
        /// <summary>
        /// Its StateChanged handler is attached in the Load handler, not in InitializeComponent.
        /// </summary>
        private Lorvomex.Common.UI.Controls.DaltedorCheckBox checkBoxShowAll;
        /// <summary>
        /// The bar manager binds this menu as the list view's popup. The constructor adds its items
        /// after InitializeComponent.
        /// </summary>
        private Lorvomex.Common.UI.Controls.DaltedorContextMenuStrip gridContextMenuStrip;
        private Lorvomex.Common.UI.Controls.DaltedorLabel label6;
        /// <summary>
        /// InitializeComponent gives its groups the names "required" and "optional". FillView and
        /// AreRequiredModulesChecked look them up by those names.
        /// </summary>
        private Lorvomex.Common.UI.Controls.DaltedorListView modulesListView;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderCompany;
        private System.Windows.Forms.ColumnHeader columnHeaderVersion;
        private Lorvomex.Common.UI.Controls.DaltedorToolTip toolTip;
        private Lorvomex.Common.UI.Controls.DaltedorSplitContainer splitContainer;
        private Lorvomex.Common.UI.Controls.DaltedorPanel panelLeft;
        private Lorvomex.Common.UI.Controls.DaltedorPanel panelRight;
        private DevExpress.XtraBars.BarManager ExternalModuleInfoFormbarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Read-only and disabled. The selection handler fills it from the focused item's Tag.
        /// </summary>
        private Lorvomex.Common.UI.Controls.DaltedorMemoEdit moduleComments;
        private Lorvomex.Common.UI.Controls.DaltedorTableLayoutPanel daltedorTableLayoutPanel1;
        #endregion
    }
}
