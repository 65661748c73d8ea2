/*
 * Wraps a property grid in a managed control that shows one or several
 * DaltedorManagedCustomPropertyCollection objects and drives their save, cancel and edit cycle
 * from toolbar buttons. Data arrives through ReadData, which SelectObject and SelectObjects call
 * with a dictionary keyed by the two ReadParams names. With UseDefaultImplementation on, the
 * chosen collections become ControlDataObject, whose setter moves the grid selection and the
 * AfterDataChange subscription from the old data to the new. Edits stay buffered in the
 * collections until WriteData, CancelChanges or auto-save handles them. ManageToolStripState sets
 * the buttons for the current EditMode and pushes the editable flag into the collections. Freeze
 * and Unfreeze let the host block and release surrounding UI around an edit.
 */
namespace Lorvomex.Common.UI.Controls
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Security;
	using Lorvomex.Common.Defs;
	using Lorvomex.Common.Resources;

	[
    ToolboxBitmap(typeof(System.Windows.Forms.PropertyGrid)),
	ToolboxItem(true),
	Browsable(true)
	]
	public class DaltedorManagedPropertyGrid : Lorvomex.Common.UI.Controls.DaltedorManagedControl
	{
		/// <summary>
		/// Freeze is raised when Edit is pressed, and its Confirmed answer decides whether editing
		/// starts; Unfreeze is raised after a successful save or cancel and after an auto-save.
		/// </summary>
		public event FreezeEnvironentRequestEvent Freeze;
		public event FreezeEnvironentRequestEvent Unfreeze;

        private bool disabledParametrization = false;
        public bool DisabledParametrization
        {
            get { return disabledParametrization; }
            set { disabledParametrization = value; }
        }

        /// <summary>
        /// Zwraca odczytane parametry. Jeśli DisabledParametrization=true, wtedy zwraca ParametrizationLevel.Suppress.
        /// </summary>
        public override Lorvomex.Common.Defs.ParametrizationLevel ParametrizationLevel
        {
            get 
            {
                // When parametrization is disabled, Suppress is returned whatever the base class has
                // read.
                if (disabledParametrization) return Defs.ParametrizationLevel.Suppress;
                return base.ParametrizationLevel;
            }
        }

        private DaltedorPropertyGrid daltedorPropertyGrid;
        private System.ComponentModel.IContainer components;

        DaltedorToolStripButton buttonSave;
        DaltedorToolStripButton buttonCancel;
        DaltedorToolStripButton buttonEdit;
        DaltedorToolStripButton buttonSortByCategory;
        DaltedorToolStripButton buttonSortByAlphabet;

        /// <summary>
        /// Keys for the ReadData dictionary: this one carries a single collection, the next an
        /// array of collections. When both keys are present, ReadData uses the array key.
        /// </summary>
        private const string readParams_SelectedObjectKeyName = "ReadParams_SelectedObjectKeyName";
        public static string ReadParams_SelectedObjectKeyName
        {
            get { return readParams_SelectedObjectKeyName; }
        }

        private const string readParams_SelectedObjectsKeyName = "ReadParams_SelectedObjectsKeyName";
        public static string ReadParams_SelectedObjectsKeyName
        {
            get { return readParams_SelectedObjectsKeyName; }
        }

        /// <summary>
        /// When false, ReadData clears the displayed data and lets the base class fill the control.
        /// WriteData, CancelChanges, IsDataChanged and ManageToolStripState then leave the
        /// collections alone and rely on the base class.
        /// </summary>
        private bool useDefaultImplementation = false;
        public bool UseDefaultImplementation
        {
            get { return useDefaultImplementation; }
            set { useDefaultImplementation = value; }
        }

        /// <summary>
        /// Wskazuje, czy jest wybrany wiele obiektów, czy pojedynczy obiekt
        /// </summary>
        protected bool SelectedMultiObject
        {
            get { return selectedMultiObject; }
            set { selectedMultiObject = value; }
        }
        private bool selectedMultiObject = false;

        /// <summary>
        /// The getter reads back from the grid, so it yields the array only while the multi-object
        /// flag is set.
        /// </summary>
        protected override object ControlDataObject
        {
            get
            {
                if (SelectedMultiObject) return daltedorPropertyGrid.SelectedObjects;
                else return daltedorPropertyGrid.SelectedObject;
            }
            set
            {
                // Must run first: it unsubscribes using the old mode flag and old value, before
                // the code below overwrites either.
                DisconnectEventsFromControlDataObject();

                // Any array except a PropertyDescriptor[] becomes a multi-selection. The other
                // grid property is cleared first, so only one of SelectedObject and
                // SelectedObjects is set. For example, an array of two collections takes this
                // branch, while a single collection or null takes the else branch.
                if (!(value is PropertyDescriptor[]) && value is Array)
                {
                    SelectedMultiObject = true;
                    daltedorPropertyGrid.SelectedObject = null;
                    daltedorPropertyGrid.SelectedObjects = (object[])value;
                }
                else
                {
                    SelectedMultiObject = false;
                    daltedorPropertyGrid.SelectedObjects = null;
                    daltedorPropertyGrid.SelectedObject = value;
                }

                // The base class gets the value after the grid has been updated. The
                // AfterDataChange handler is then attached to the new data.
                base.ControlDataObject = value;

                ConnectEventsToControlDataObject();
            }
        }

		/// <summary>
		/// Buttons start disabled; with no data yet, ManageToolStripState also disables the sort
		/// buttons and hides Edit.
		/// </summary>
		public DaltedorManagedPropertyGrid()
		{
			InitializeComponent();

			Verbose = false;

			// create toolstrip buttons
			buttonSave = CreateToolStripButton(ControlsResources.Save, DaltedorStandardIcons.Save, new EventHandler(DaltedorEditor_Save));
			buttonCancel = CreateToolStripButton(ControlsResources.Cancel, DaltedorStandardIcons.Cancel, new EventHandler(DaltedorEditor_Cancel));
			buttonEdit = CreateToolStripButton(ControlsResources.Edit, DaltedorStandardIcons.Edit, new EventHandler(DaltedorEditor_Edit));

			// The sort buttons carry only an icon and a tooltip, no text.
			buttonSortByCategory = CreateToolStripButton("", DaltedorStandardIcons.ByCategories, new EventHandler(DaltedorEditor_SortByCategory));
			buttonSortByAlphabet = CreateToolStripButton("", DaltedorStandardIcons.Alphabetical, new EventHandler(DaltedorEditor_SortByAlphabet));
			buttonSortByCategory.ToolTipText = ControlsResources.SortByCategory;
			buttonSortByAlphabet.ToolTipText = ControlsResources.SortByAlphabet;

			buttonSave.Enabled = false;
			buttonCancel.Enabled = false;
			buttonEdit.Enabled = false;
			ManageToolStripState();
		}

		/// <summary>
		/// Odświeża zawartość dialogu odczytując dane z bazy danych
		/// </summary>
		/// <returns>Rezultat operacji</returns>
		public virtual IResult RefreshData()
		{
			CResult result = new CResult("DaltedorManagedPropertyGrid.RefreshData");

			try
			{
				// Unlike the other operations, this ignores UseDefaultImplementation. The
				// control's editable flag is pushed into the collections before they re-read their
				// values, and any exception is added to the result instead of propagating.
				DaltedorManagedCustomPropertyCollection propertyCollection = ControlDataObject as DaltedorManagedCustomPropertyCollection;
				if (propertyCollection != null)
				{
					propertyCollection.Editable = editable;
					propertyCollection.RefreshData();
				}

				DaltedorManagedCustomPropertyCollection[] propertyCollections = ControlDataObject as DaltedorManagedCustomPropertyCollection[];
				if (propertyCollections != null)
				{
					foreach (DaltedorManagedCustomPropertyCollection collection in propertyCollections)
					{
						collection.Editable = editable;
						collection.RefreshData();
					}
				}

				daltedorPropertyGrid.Refresh();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Wskazuje właściwość do wyświetlenia
		/// </summary>
		/// <param name="obj">wyświetlana właściwość</param>
		/// <returns></returns>
		public IResult SelectObject(DaltedorManagedCustomPropertyCollection obj)
		{
			// Both selection methods put the argument under their key and go through ReadData, so
			// the unsaved-changes prompt and the toolbar update apply; errors come back in the
			// result.
			CResult result = new CResult("DaltedorManagedPropertyGrid.SelectObject");

			try
			{
                Dictionary<string, object> readParams = new Dictionary<string, object>();
                readParams.Add(ReadParams_SelectedObjectKeyName, obj);
				result.Add(ReadData(new ReadDataParameters(readParams)));
			}
			catch (Exception exception)
			{
				result.Add(exception);
			}
			return result;
		}

        /// <summary>
        /// Wskazuje wyiwetlane właściowości dla wybranych obiektów
        /// </summary>
        /// <param name="obj">Obiekty wyświetlane w kontrolce</param>
        /// <returns></returns>
        public IResult SelectObjects(DaltedorManagedCustomPropertyCollection[] obj)
        {
            CResult result = new CResult("DaltedorManagedPropertyGrid.SelectObject");

            try
            {
                Dictionary<string, object> readParams = new Dictionary<string, object>();
                readParams.Add(ReadParams_SelectedObjectsKeyName, obj);
                result.Add(ReadData(new ReadDataParameters(readParams)));
            }
            catch (Exception exception)
            {
                result.Add(exception);
            }
            return result;
        }

		// czy kontrolka jest w trybie edycji?
		bool editable = false;

		/// <summary>
		/// Metoda umożliwia wypełnienie kontrolki danymi do edycji
		/// </summary>
		/// <param name="readParams">Parametry odczytu danych</param>
		/// <returns>Rezultat operacji</returns>
		public override IResult ReadData(ReadDataParameters readParams)
		{
			CResult result = new CResult("DaltedorManagedPropertyGrid.ReadData");
			try
			{
				// Only the default implementation understands the two keys; otherwise the data is
				// cleared and only base.ReadData fills the control.
				if (UseDefaultImplementation)
				{
					// Pending edits may be saved before the data is replaced. Yes writes them, and
					// any other answer lets the new data replace them unsaved. The parent form's
					// title, if there is one, becomes the caption.
					if (IsDataChanged(new IsDataChangedParameters()))
					{
						Form parentForm = FindForm();
						string captionName = "";
						if (parentForm != null)
							captionName = parentForm.Text;
						InteractionResult dialogResult = UserInteraction.ShowMessage(ControlsResources.WantSaveChanges, captionName, PossibleInteractions.YesNo, InteractionType.Question);
						if (dialogResult == InteractionResult.Yes)
							result.Add(WriteData(new WriteDataParameters()));
					}

					// Explicit edit mode is left, so newly read data starts read-only until Edit
					// is pressed.
					if (ExplicitEditMode)
						editable = false;

					// Clearing first lets the setter detach handlers from the old data even if the
					// new value is rejected below.
					ControlDataObject = null;

					// A value of the wrong type throws, and the outer catch records it in the
					// result. base.ReadData, the toolbar update and the refresh are then skipped,
					// and the control stays empty.
					if (readParams.ContainsKey(ReadParams_SelectedObjectsKeyName))		//2'nd param check
					{
						if (readParams[ReadParams_SelectedObjectsKeyName] == null)
						{
							//getting no object property to display
							ControlDataObject = null;
						}
						else if (readParams[ReadParams_SelectedObjectsKeyName] is DaltedorManagedCustomPropertyCollection[])
						{
							ControlDataObject = readParams[ReadParams_SelectedObjectsKeyName];

							// The setter has already attached AfterDataChange to each collection,
							// so the existing subscription is removed first and only one remains.
							foreach (DaltedorManagedCustomPropertyCollection collection in ControlDataObject as DaltedorManagedCustomPropertyCollection[])
							{
								collection.AfterDataChange -= new EventHandler(ControlDataObject_AfterDataChange);
								collection.AfterDataChange += new EventHandler(ControlDataObject_AfterDataChange);
							}
						}
						else
							throw new Exception(ControlsResources.NotManagetReadDataType);
					}
					else if (readParams.ContainsKey(ReadParams_SelectedObjectKeyName))		//1'st param check
					{
						if (readParams[ReadParams_SelectedObjectKeyName] == null)
						{
							//getting no object property to display
							ControlDataObject = null;
						}
						else if (readParams[ReadParams_SelectedObjectKeyName] is DaltedorManagedCustomPropertyCollection)
						{
							// As in the multi-object branch, the existing subscription is removed
							// first so only one remains.
							ControlDataObject = readParams[ReadParams_SelectedObjectKeyName];

							(ControlDataObject as DaltedorManagedCustomPropertyCollection).AfterDataChange -= new EventHandler(ControlDataObject_AfterDataChange);
							(ControlDataObject as DaltedorManagedCustomPropertyCollection).AfterDataChange += new EventHandler(ControlDataObject_AfterDataChange);						
						}
						else
							throw new Exception(ControlsResources.NotManagetReadDataType);
					}

				}
				else
					ControlDataObject = null;


				
				// base.ReadData runs in both modes once the data object is set, and the toolbar is
				// then recomputed for that data.
				result.Add(base.ReadData(readParams));
				ManageToolStripState();
				daltedorPropertyGrid.Refresh();
			}
			catch (Exception exception)
			{
				result.Add(exception);
			}
			return result;
		}

		/// <summary>
		/// Metoda umożliwia zapisanie zawartości edytora do bazy danych
		/// </summary>
		/// <param name="writeParams">Parametry zapisu danych</param>
		/// <returns>Rezultat operacji</returns>
		public override IResult WriteData(WriteDataParameters writeParams)
		{
			CResult result = new CResult("DaltedorManagedPropertyGrid.WriteData");
			try
			{
				// Under the default implementation only collections with pending changes are
				// written; base.WriteData runs afterwards in every case.
				DaltedorManagedCustomPropertyCollection propertyCollection = ControlDataObject as DaltedorManagedCustomPropertyCollection;
				if ((propertyCollection != null) && UseDefaultImplementation)
				{
                    if (propertyCollection.IsDataChanged()) propertyCollection.WriteData();
				}

				DaltedorManagedCustomPropertyCollection[] propertyCollections = ControlDataObject as DaltedorManagedCustomPropertyCollection[];
				if ((propertyCollections != null) && UseDefaultImplementation)
				{
					foreach (DaltedorManagedCustomPropertyCollection collection in propertyCollections)
                        if (collection.IsDataChanged()) collection.WriteData();
				}

				result.Add(base.WriteData(writeParams));
			}
			catch (Exception exception)
			{
				result.Add(exception);
			}
			return result;
		}

		/// <summary>
		/// Anuluje zmiany wykonane w trybie AutoSave przez odczytanie danych z bazy danych
		/// </summary>
		/// <param name="cancelParams">Parametry anulowania zmian</param>
		/// <returns></returns>
		public override IResult CancelChanges(CancelChangesParameters cancelParams)
		{
			CResult result = new CResult("DaltedorManagedPropertyGrid.CancelChanges");
			try
			{
				// Each collection re-reads its values, discarding buffered edits, before
				// base.CancelChanges runs.
				DaltedorManagedCustomPropertyCollection propertyCollection = ControlDataObject as DaltedorManagedCustomPropertyCollection;
				if ((propertyCollection != null) && UseDefaultImplementation)
				{
					propertyCollection.CancelChanges();
				}

				DaltedorManagedCustomPropertyCollection[] propertyCollections = ControlDataObject as DaltedorManagedCustomPropertyCollection[];
				if ((propertyCollections != null) && UseDefaultImplementation)
				{
					foreach (DaltedorManagedCustomPropertyCollection collection in propertyCollections)
						collection.CancelChanges();
				}

				result.Add(base.CancelChanges(cancelParams));
			}
			catch (Exception exception)
			{
				result.Add(exception);
			}
			return result;
		}

		/// <summary>
		/// Overload with default parameters; ManageToolStripState calls it to decide whether Save
		/// and Cancel are enabled in AlwaysEditable mode.
		/// </summary>
		public virtual bool IsDataChanged()
		{
			return IsDataChanged(new IsDataChangedParameters());
		}
		public override bool IsDataChanged(IsDataChangedParameters isChangedParams)
		{
			// The base answer is checked first and short-circuits. A single changed collection, or
			// any changed collection in the array, then counts; without the default implementation
			// only the base answer matters.
			if (base.IsDataChanged(isChangedParams))
				return true;

			DaltedorManagedCustomPropertyCollection propertyCollection = ControlDataObject as DaltedorManagedCustomPropertyCollection;
			if ((propertyCollection != null) && UseDefaultImplementation)
			{
				if (propertyCollection.IsDataChanged()) return true;
			}

			DaltedorManagedCustomPropertyCollection[] propertyCollections = ControlDataObject as DaltedorManagedCustomPropertyCollection[];
			if ((propertyCollections != null) && UseDefaultImplementation)
			{
				foreach (DaltedorManagedCustomPropertyCollection collection in propertyCollections)
					if (collection.IsDataChanged()) return true;
			}

			return false;
		}

		/// <summary>
		/// In AutoSave mode a change is saved at once, and Unfreeze and a redraw follow only when
		/// SaveChanges succeeds. The toolbar is recomputed either way.
		/// </summary>
		private void daltedorPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			if (EditMode ==  EditModeType.AutoSaveMode)
			{
				if (SaveChanges())
				{
					OnUnfreeze();
					daltedorPropertyGrid.Refresh();
				}
			}

			ManageToolStripState();
		}

		/// <summary>
		/// Connect and Disconnect pair up only if they see the same mode flag and value; the setter
		/// calls Disconnect before changing either and Connect after.
		/// </summary>
		private void ConnectEventsToControlDataObject()
		{
			if (SelectedMultiObject)
			{
				if (ControlDataObject is DaltedorManagedCustomPropertyCollection[])
					foreach (DaltedorManagedCustomPropertyCollection collection in ControlDataObject as DaltedorManagedCustomPropertyCollection[])
						collection.AfterDataChange += new EventHandler(ControlDataObject_AfterDataChange);
			}
			else
			{
				if (ControlDataObject is DaltedorManagedCustomPropertyCollection)
					(ControlDataObject as DaltedorManagedCustomPropertyCollection).AfterDataChange += new EventHandler(ControlDataObject_AfterDataChange);
			}
		}

		private void DisconnectEventsFromControlDataObject()
		{
			if (SelectedMultiObject)
			{
				if (ControlDataObject is DaltedorManagedCustomPropertyCollection[])
					foreach (DaltedorManagedCustomPropertyCollection collection in ControlDataObject as DaltedorManagedCustomPropertyCollection[])
						collection.AfterDataChange -= new EventHandler(ControlDataObject_AfterDataChange);
			}
			else
			{
				if (ControlDataObject is DaltedorManagedCustomPropertyCollection)
					(ControlDataObject as DaltedorManagedCustomPropertyCollection).AfterDataChange -= new EventHandler(ControlDataObject_AfterDataChange);
			}
		}

		/// <summary>
		/// Reached through the collection relay whenever a descriptor's SetValue runs, whether from
		/// the grid or from code. It applies the same auto-save rule as the grid handler above.
		/// </summary>
		private void ControlDataObject_AfterDataChange(object sender, EventArgs e)
		{
			if (EditMode ==  EditModeType.AutoSaveMode)
			{
				if (SaveChanges())
				{
					OnUnfreeze();
					daltedorPropertyGrid.Refresh();
				}
			}

			ManageToolStripState();
		}

        #region IToolstripControl_Members

        /// <summary>
        /// The data handed to the base class is the current selection itself, a single collection
        /// or an array.
        /// </summary>
        protected override object PrepareDataObject()
        {
            return ControlDataObject;
        }

        /// <summary>
        /// Derives button state and the editable flag from EditMode. AutoSave and AlwaysEditable
        /// force editing on and ReadOnly forces it off. ExplicitEditMode keeps whatever Edit, Save
        /// or Cancel last set, and shows Edit enabled exactly when editing is off.
        /// </summary>
        public override void ManageToolStripState()
		{
			if (ControlDataObject != null)
			{
				// enable/disable standard buttons
				switch (EditMode)
				{
					case EditModeType.AutoSaveMode:
						buttonCancel.Visible = false;
						buttonSave.Visible = false;
						buttonEdit.Visible = false;
						editable = true;
						break;
					case EditModeType.AlwaysEditable:
						buttonCancel.Visible = true;
						buttonSave.Visible = true;
						buttonEdit.Visible = false;

						bool dataChanged = IsDataChanged();
						buttonCancel.Enabled = dataChanged;
						buttonSave.Enabled = dataChanged;
						editable = true;
						break;
					case EditModeType.ExplicitEditMode:
						buttonCancel.Visible = true;
						buttonSave.Visible = true;
						buttonEdit.Visible = true;

						buttonSave.Enabled = editable;
						buttonCancel.Enabled = editable;
						buttonEdit.Enabled = !editable;
						break;
					case EditModeType.ReadOnlyMode:
						buttonCancel.Visible = false;
						buttonSave.Visible = false;
						buttonEdit.Visible = false;
						editable = false;
						break;
					default:
						break;
				}

				buttonSortByAlphabet.Enabled = true;
				buttonSortByCategory.Enabled = true;

				// definiujemy EditMode dla kolekcji property
				DaltedorManagedCustomPropertyCollection propertyCollection = ControlDataObject as DaltedorManagedCustomPropertyCollection;
				// Pushing the flag here switches the descriptors' IsReadOnly, which the grid picks
				// up on its next refresh.
				if ((propertyCollection != null) && UseDefaultImplementation)
				{
					propertyCollection.Editable = editable;
				}

				DaltedorManagedCustomPropertyCollection[] propertyCollections = ControlDataObject as DaltedorManagedCustomPropertyCollection[];
				if ((propertyCollections != null) && UseDefaultImplementation)
				{
					foreach (DaltedorManagedCustomPropertyCollection collection in propertyCollections)
						collection.Editable = editable;
				}
			}
			else
			{
                // disable toolstrip
				buttonCancel.Enabled = false;
				buttonSave.Enabled = false;
				// With no data, Edit is hidden rather than disabled, while Save and Cancel stay
				// visible but disabled.
				buttonEdit.Visible = false;
				buttonSortByAlphabet.Enabled = false;
				buttonSortByCategory.Enabled = false;
			}
		}

		#endregion

		#region Toolstrip handlers

		/// <summary>
		/// Both sort handlers change only the grid's PropertySort; the data is untouched.
		/// </summary>
		protected virtual void DaltedorEditor_SortByCategory(object sender, EventArgs e)
		{
			daltedorPropertyGrid.PropertySort = PropertySort.CategorizedAlphabetical;
		}

		protected virtual void DaltedorEditor_SortByAlphabet(object sender, EventArgs e)
		{
			daltedorPropertyGrid.PropertySort = PropertySort.Alphabetical;
		}

		/// <summary>
		/// After a successful save, explicit edit mode returns to read-only. The toolbar is
		/// recomputed before Unfreeze notifies the host.
		/// </summary>
		protected virtual void DaltedorEditor_Save(object sender, EventArgs e)
		{
			if (SaveChanges()) 
			{
				if (ExplicitEditMode)
					editable = false;

				ManageToolStripState();
				OnUnfreeze();
				daltedorPropertyGrid.Refresh();
			}
		}

		protected virtual void DaltedorEditor_Cancel(object sender, EventArgs e)
		{
			// Verbose is switched off for the cancel and restored afterwards, whatever
			// CancelChanges returns.
			bool commonVerbose = Verbose;
			Verbose = false;

			if (CancelChanges())
			{
				if (ExplicitEditMode) 
					editable = false;

				ManageToolStripState();
				OnUnfreeze();
				daltedorPropertyGrid.Refresh();
			}

			Verbose = commonVerbose;
		}
 
		protected virtual void DaltedorEditor_Edit(object sender, EventArgs e)
		{
			// Editing starts only when no Freeze handler is attached or the handlers leave
			// Confirmed set.
			if (OnFreeze())
			{
				editable = true;				
				ManageToolStripState();
				daltedorPropertyGrid.Refresh();
			}
		}

		/// <summary>
		/// All handlers share one args object, so the last one to set Confirmed decides the answer.
		/// </summary>
		protected virtual bool OnFreeze()
		{
			if (Freeze != null)
			{
				FreezeEventArgs args = new FreezeEventArgs();
				Freeze(this, args);
				return args.Confirmed;
			}

			return true;
		}

		protected virtual void OnUnfreeze()
		{
			if (Unfreeze != null)
			{
				FreezeEventArgs args = new FreezeEventArgs();
				Unfreeze(this, args);
			}
		}

		#endregion

        #region IDaltedorAdvancedControl Members

        /// <summary>
        /// Save and Cancel are always listed, with their visibility left to ManageToolStripState;
        /// Edit is listed only in explicit edit mode. BeginGroup opens a new group at the sort
        /// buttons.
        /// </summary>
        public override List<IDaltedorToolStripItem> GetToolbarItems(DaltedorToolStripItemLocation location)
		{
			List<IDaltedorToolStripItem> result = new List<IDaltedorToolStripItem>();
            
            result.Add(buttonSave);
			result.Add(buttonCancel);
			if (ExplicitEditMode) result.Add(buttonEdit);

			((IDaltedorToolStripItemExt)buttonSortByCategory).BeginGroup = true;

			result.Add(buttonSortByCategory);
			result.Add(buttonSortByAlphabet);
			return result;
		}

		#endregion

        #region Component Code

        /// <summary>
        /// The inner grid's own toolbar is hidden because this control supplies its sort buttons
        /// through GetToolbarItems.
        /// </summary>
        private void InitializeComponent()
        {
			this.daltedorPropertyGrid = new Lorvomex.Common.UI.Controls.DaltedorPropertyGrid();
			this.SuspendLayout();

			// 
			// daltedorPropertyGrid
			// 
			this.daltedorPropertyGrid.BackColor = System.Drawing.SystemColors.Control;
			this.daltedorPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.daltedorPropertyGrid.Location = new System.Drawing.Point(0, 25);
			this.daltedorPropertyGrid.Name = "daltedorPropertyGrid";
			this.daltedorPropertyGrid.TabIndex = 1;
			this.daltedorPropertyGrid.Size = new System.Drawing.Size(277, 249);
			this.daltedorPropertyGrid.ToolbarVisible = false;

			// 
			// DaltedorManagedPropertyGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.daltedorPropertyGrid);
			this.Name = "DaltedorManagedPropertyGrid";
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        /// <summary>
        /// Disposes the components container, if set, only when disposing managed resources, then
        /// lets the base class finish.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#endregion
	}
}
