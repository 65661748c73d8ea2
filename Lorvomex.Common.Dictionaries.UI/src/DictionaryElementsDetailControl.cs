/*
 * Shows one dictionary element as a single non-expandable card, with an embedded attributes
 * control in the group box below it. New, Read and Write first store the Dictionary and
 * ElementKindId parameters (Write skips this), then let the base class load or save the data.
 * They, and CancelChanges, then copy the element's account number and refresh the toolstrip state.
 * That refresh makes the account-number column editable only while the stored number is not a
 * non-negative integer. For an unsaved element, typing a name fills in the shortcut until the user
 * edits the shortcut in the current edit session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Users;
using Lorvomex.Common.Dictionaries.DataSuppliers;

namespace Lorvomex.Common.Dictionaries.UI
{
	[DaltedorDataSupplierParameters("TomatoMode", "AccountNo", "Dictionary")]
	[DaltedorADMHelp(HelpKeyWord = "176180")]
	public partial class DictionaryElementsDetailControl : DaltedorDetailGrid
	{

		/// <summary>
		/// Updated only by GetAccountNo in FullProff mode and parsed by ManageToolStripState; it
		/// keeps its old value when no single element is loaded.
		/// </summary>
		private string								m_AccountNo;
		private IIdentifier						m_ElementKindId;
		private IDict							m_Dictionary;
		/// <summary>
		/// Set by any change to a shortcut cell and cleared by EnterEditMode; while it is true,
		/// name edits no longer overwrite the shortcut.
		/// </summary>
		private bool						colShortcutUserModified = false;
		private TomatoMode m_TomatoMode = TomatoMode.FullProff;

		private RepositoryItemCheckEdit chkEdit;
		private RepositoryItemTextEdit nameTextEdit;
		private RepositoryItemTextEdit shortcutTextEdit;
		private RepositoryItemTextEdit accountNoTextEdit;
		private RepositoryItemMemoEdit descriptionTextEdit;

		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colShortcut;
		private DevExpress.XtraGrid.Columns.GridColumn colActive;
		private DevExpress.XtraGrid.Columns.GridColumn colAccountNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private Lorvomex.Common.UI.Controls.DaltedorGroupControl groupControl;
		private DictionaryElementAttributesControl attributesControl;

		/// <summary>
		/// The parameterless constructor passes Simple, so this form hides the account-number
		/// column.
		/// </summary>
		public DictionaryElementsDetailControl() : this(TomatoMode.Simple)
		{
		}

		/// <summary>
		/// Inicjuje nową instancję klasy <see cref="DictionaryElementsDetailControl"/>.
		/// </summary>
		public DictionaryElementsDetailControl(TomatoMode tomatoMode)
		{
			// InitializeComponent must run first, because SetupGridView uses the columns and
			// repository items it creates.
			InitializeComponent();

			this.DataSupplier = new DictionaryElementsDetailDataSupplier();

			// SetupGridView reads the mode once to decide the account-number column's visibility,
			// so the mode has to be assigned before that call.
			this.TomatoMode = tomatoMode;
			this.SaveCancelButtonsLocation = DaltedorToolStripItemLocation.External;
			SetupGridView();
			this.IsMainDetailControl = true;
			this.DeepSearchEnterEditMode = true;
			this.Label = "Właś&ciwości elementu";
		}
		public TomatoMode TomatoMode
		{
			get { return m_TomatoMode; }
			set { m_TomatoMode = value; }
		}

		/// <summary>
		/// Pobiera bieżącą wartość numeru konta impotowanego konta księgowego.
		/// </summary>
		public string AccountNo
		{
			get	{ return m_AccountNo; }
		}

		/// <summary>
		/// Pobiera słownik (klasę nadrzędną) aktualnie edytowanego elementu.
		/// </summary>
		protected IDict Dictionary
		{
			get { return m_Dictionary; }
		}

		/// <summary>
		/// Pobiera aktualnie edytowany element.
		/// </summary>
		protected CElement Element
		{
			get 
			{
				// Returns null unless the data object is an ElementsBindingList with exactly one
				// item, e.g. for an empty list or a list of two elements.
				ElementsBindingList elements = this.ControlDataObject as ElementsBindingList;
				
				if (elements == null || elements.Count != 1) {
					return null;
				}

				return elements[0];
			}
		}

		private void SetupGridView()
		{
			if (this.TomatoMode != TomatoMode.FullProff)
			{
				this.colAccountNo.Visible = false;
			}

			// The typed table is built only to read its column MaxLength values, so the editors
			// cap input at the storage limits.
			DataSetStruct.ElementsDataTable table = new DataSetStruct.ElementsDataTable();

			this.nameTextEdit.MaxLength = table.TitleColumn.MaxLength; 
			this.shortcutTextEdit.MaxLength = table.ShortcutColumn.MaxLength; 
			this.accountNoTextEdit.MaxLength = table.AccountNoColumn.MaxLength; 
			this.descriptionTextEdit.MaxLength = table.DescriptionColumn.MaxLength; 

			this.View.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.View_CellValueChanged);
			this.View.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.View_CellValueChanging);
		}


		/// <summary>
		/// Raised while the user edits a cell, before the value is committed; this tells a typed
		/// shortcut apart from one filled in from the name.
		/// </summary>
		private void View_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (e.Column == colShortcut) {
				colShortcutUserModified = true;
			}
		}

		/// <summary>
		/// Przypisanie skrótu obiektowi, gdy zdefiniowana jest tylko jego nazwa.
		/// </summary>
		private void View_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// The auto-fill applies only to an element whose Id is null or empty, i.e. one that
			// has not been saved yet.
			IElement currElement = Element;
			if (currElement == null || !CIdentifier.IsNullOrEmpty(currElement.Id)) {
				return;
			}

			if (e.Column == colName && !colShortcutUserModified) {
				string title = e.Value as string;
				// The name is cut to the shortcut editor's limit; if that limit were 5, the name
				// "Materials" would give the shortcut "Mater".
				if (title != null && title.Length > 0) {
					if (title.Length > shortcutTextEdit.MaxLength) {
						title = title.Substring(0, shortcutTextEdit.MaxLength);
					}
					View.SetRowCellValue(e.RowHandle, colShortcut, title);
				}
			}
		}

		protected override object PrepareDataObject()
		{
			// The empty list is what the base class and data supplier fill with the loaded or new
			// element.
			return new ElementsBindingList();
		}

		/// <summary>
		/// Przygotowuje parametry dla kontrolki podrzędnej <see cref="DictionaryElementAttributesControl"/>.
		/// </summary>
		/// <param name="dataParams">Parametry dostarczane przez kontrolkę wyższego rzędu.</param>
		/// <returns>Wynik operacji.</returns>
		public override IResult PrepareDataSupplierParametersForChildControls(DataSupplierParameters dataParams)
		{
			CResult result = new CResult("PrepareDataSupplierParametersForChildControls");
			
			try {
				result.CheckAndVerify(base.PrepareDataSupplierParametersForChildControls(dataParams));
							
				attributesControl.Element = this.Element;
				// The dictionary is handed to the attributes control only together with an
				// element, so with no single element both are null.
				attributesControl.Dictionary = (Element != null ? this.Dictionary : null);
			} catch (Exception exc) {
				result.Add(exc);
			}

			return result;
		}

		private IResult GatherDataSupplierParameters(DataSupplierParameters dataParams)
		{
			CResult result = new CResult("GatherDataSupplierParameters");
			
			try {
				// If ElementKindId is missing, the earlier value is kept, whereas a missing
				// Dictionary resets the field to null; a non-IDict value throws, and the exception
				// is recorded in the result.
				if (dataParams.ContainsKey("ElementKindId")) {
					m_ElementKindId = dataParams["ElementKindId"] as IIdentifier;
				}

				if (dataParams.ContainsKey("Dictionary")) {
					m_Dictionary = (IDict)dataParams["Dictionary"];
				} else {
					m_Dictionary = null;
				}
			} catch(Exception exc) {
				result.Add(exc);
			}

			return result;
		}

		public override IResult NewData(NewDataParameters newDataParams)
		{
			CResult result = new CResult("NewData");
			// When gathering the parameters fails, the base NewData is not called at all.
			if (!result.Check(GatherDataSupplierParameters(newDataParams))) {
				return result;
			}
			result.Check(base.NewData(newDataParams));

			// This runs even if the base call failed, and its errors go into the same result.
			GetAccountNo(result);
			
			return result;
		}

		public override IResult ReadData(ReadDataParameters readParams)
		{
			CResult result = new CResult("ReadData");
			try {
				if (!result.Check(GatherDataSupplierParameters(readParams))) {
					return result;
				}
				result.Check(base.ReadData(readParams));

				GetAccountNo(result);
			} catch (Exception exc) {
				result.Add(exc);
			}
			return result;
		}

		public override IResult WriteData(WriteDataParameters writeParams)
		{
			CResult result = CResult.New(Resource.WriteElement);
			try {
				result.Check(base.WriteData(writeParams));
				// The account number is re-read only after a successful write, so a failed write
				// keeps the previous number and column lock.
				if (result) {
					this.GetAccountNo(result);
				}

				if (!result) {
					ObjectConflictException[] conflictEx = result.GetErrors<ObjectConflictException>(true);
					if (conflictEx != null) {
						foreach (ObjectConflictException objConflict in conflictEx) {
							// A conflict on AccountNo replaces all user-facing infos with one
							// message saying an element with that position already exists.
							if (objConflict.ConflictedFieldsAsString == "AccountNo") {
								result.ClearUsersInfos();
								result.AddInfo(Resource.ElementWithEnteredPositionAlreadyExists);
							}
						}
					}
				}
			} catch (Exception exc) {
				result.Add(exc);
			} finally {
				// Being in finally, the warning dialog is shown even after an exception; it
				// depends on Verbose and on an exact match of the warning message text.
				if (Verbose) {
					EVRIVIKWarning[] warns = result.GetWarnings(true);
					foreach (EVRIVIKWarning warn in warns) {
						if (warn.Message == "FKF_Position_999999") {
							UserInteraction.ShowMessage(
								Resource.FKF_Position_999999_No_Service,
								Resource.WriteElement,
								PossibleInteractions.OK,
								InteractionType.Warning);
						}
					}
				}
			}

			return result;
		}

		public override IResult CancelChanges(CancelChangesParameters cancelParams)
		{
			// The base result is wrapped so that errors from re-reading the account number are
			// added to it.
			CResult result = new CResult(base.CancelChanges(cancelParams));
			GetAccountNo(result);
			return result;
		}

		private void GetAccountNo(CResult res)
		{
			if (this.TomatoMode == TomatoMode.FullProff)
			{
				try
				{
					IElement currElement = Element;
					// With no single element, m_AccountNo and the toolstrip state stay as they
					// were.
					if (currElement == null) return;

					m_AccountNo = currElement.AccountNo;

					this.ManageToolStripState();
				}
				catch (Exception exc)
				{
					res.Add(exc);
				}
			}
		}


		public override bool EnterEditMode()
		{
			// Each edit session starts with the shortcut again following the name.
			colShortcutUserModified = false;
			return base.EnterEditMode();
		}



		/// <summary>
		/// Determines whether the user can edit elements of the selected dictionary.
		/// </summary>
		/// <param name="outMsg">The output message.</param>
		/// <returns>
		///   <c>true</c> if [can edit local]; otherwise, <c>false</c>.
		/// </returns>
		public override bool MayEditLocal(out string outMsg)
		{
			// object can not be edited if base class does not allow it
			if (!base.MayEditLocal(out outMsg))
				return false;

			// element lock
			ElementsBindingList elements = this.ControlDataObject as ElementsBindingList;

			// Returns false here without setting a message of its own; only the list's lock
			// supplies one.
			if (elements == null || elements.Count != 1)
				return false;

			if (elements.EditBlocked)
				outMsg = elements.EditBlockedMsg;

			return !elements.EditBlocked;
		}



		public override bool MayEdit(out string outMsg)
		{
			//jesli sie nie da, jest <false>
			if (!base.MayEdit(out outMsg)) return false;

			try
			{
				//jesli nie ma slownika jest <false>
				if (this.m_Dictionary == null) return false;

				//jesli slownik na to nie pozwala, to nie
				if (!this.m_Dictionary.EditableInUI)
				{
					outMsg = String.Format("Modyfikowanie elementów słownika '{0}' z interfejsu użytkownika jest zablokowane.", m_Dictionary.Name);
					return false;
				}

				//jesli dostep do zasobu jest zablokowany i detal nie moze zmieniac atrybutow elementu, to jest <false>
				string attributesMsg;
				// A locked element still counts as editable when the attributes control allows
				// editing; outMsg then holds the lock message from MayEditLocal.
				if (!this.MayEditLocal(out outMsg) && !this.attributesControl.MayEdit(out attributesMsg)) return false;

			}
			catch
			{
				// Any exception during the checks makes the element read-only instead of
				// propagating.
				return false;
			}

			return true;
		}

		public override void ManageToolStripState()
		{
			base.ManageToolStripState();
			try
			{
				if (this.TomatoMode == TomatoMode.FullProff)
				{
					int currentAccountNo;
					// For example, "123" locks the column, while "-1", "abc" or null leave it
					// editable.
					bool accountNoIsInt = Int32.TryParse(this.m_AccountNo, out currentAccountNo);
					this.colAccountNo.OptionsColumn.AllowEdit = ((accountNoIsInt == false) || (currentAccountNo < 0));
				}
			}
			catch
			{
			}
		}

		private void groupControl_SizeChanged(object sender, EventArgs e)
		{
			// Stretches the group box to the control's full width and down to its bottom; with a
			// 397x479 control and the box at y = 217 the size becomes 397x262. The comparison
			// avoids setting the bounds again, since setting them would raise SizeChanged once
			// more.
			Rectangle newGroupControlBounds = new Rectangle(this.groupControl.Bounds.Location, new Size(this.Width, this.Height - this.groupControl.Bounds.Location.Y));
			if (this.groupControl.Bounds != newGroupControlBounds) {
				this.groupControl.Bounds = newGroupControlBounds;
			}
		}
	}
}
