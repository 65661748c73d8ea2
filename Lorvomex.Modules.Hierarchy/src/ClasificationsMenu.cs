/*
 * Builds the module menu entry for classification definitions and holds the handlers that open the
 * classification, dimension and dimensioning windows. Each simple handler first tries to bring
 * forward an open MDI child that hosts the same control type, and only creates and runs a new
 * non-modal control when none is found. The dimensioning handler first asks for a classification
 * in a modal dialog. It then loads that classification's type table and reads its distinct key and
 * shortcut values into tree elements. Finally it opens the dimensioning tree over those elements.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lorvomex.Common.Clasifications.UI.Clasification;
using Lorvomex.Common.Clasifications.UI.Dimensions;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Dictionaries.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.Resources;
using DAL = Lorvomex.Common.DAL;
using StructTree = Lorvomex.Common.StructTree;

namespace Lorvomex.Modules.Hierarchy
{
	internal class ClasificationsMenu : CModuleMenu
	{


		/// <summary>
		/// Menu item id; HierarchyModule looks it up by this id to show or hide the item when a
		/// user logs on or off.
		/// </summary>
		internal const string MI_CLASIFICATIONDEFS = "COMMON_CLASIFICATIONDEFS";

		#region Constructor

		/// <summary>
		/// Starts from an empty item array, so the classification definitions item added here is
		/// the only item until HierarchyModule inserts the dictionaries item before it.
		/// </summary>
		public ClasificationsMenu():base(new IModuleMenuItem[0])
		{
			Add(
				new CModuleMenuItem(
				  MI_CLASIFICATIONDEFS,
				  new CCustomModuleMenuItemLocation("PMI_FOLDERS"),
				  new DaltedorToolStripMenuItem(
				    "Klasyfikacja &wymiarowania",
				    DaltedorStandardIcons.Details,
				    OnInvokeClasificationDefsForm,
						true)
				  ));
		}
		#endregion

		#region menu event handlers

		/// <summary>
		/// ActivateMdiChildWithControlOfType returns true when it brought an existing window
		/// forward, so a second click never opens a second editor.
		/// </summary>
		private void OnInvokeClasificationDefsForm( object sender, EventArgs args )
		{
			// jeżeli już jest uruchomiony control to go aktywuj
			if( !FOGS.ActivateMdiChildWithControlOfType( typeof( ClasificationDefsControl ) ) )
			{
				EVRIVIKUtility.Verify( FOGS.RunControl( new ClasificationDefsControl( ), "Definicje klasyfikacji", FOGS.RunState.NonModal, DaltedorStandardIcons.Details ) );
			}
		}

		private void OnInvokeDimensionsForm( object sender, EventArgs args )
		{
			// jeżeli już jest uruchomiony control to go aktywuj
			if( !FOGS.ActivateMdiChildWithControlOfType( typeof( DimensionsControl ) ) )
			{
				EVRIVIKUtility.Verify( FOGS.RunControl( new DimensionsControl( ), "Wymiary", FOGS.RunState.NonModal, DaltedorStandardIcons.Details ) );
			}
		}

		private void OnInvokeClasificationsForm( object sender, EventArgs args )
		{
			// jeżeli już jest uruchomiony control to go aktywuj
			if( !FOGS.ActivateMdiChildWithControlOfType( typeof( ClasificationsControl ) ) )
			{
				EVRIVIKUtility.Verify( FOGS.RunControl( new ClasificationsControl( ), "Klasyfikacje", FOGS.RunState.NonModal, DaltedorStandardIcons.Details ) );
			}
		}

		private void OnInvokeDimensioningForm( object sender, EventArgs args )
		{
			// jeżeli już jest uruchomiony control to go aktywuj
			if( FOGS.ActivateMdiChildWithControlOfType( typeof( DimensioningTreeMasterControl ) ) )
				return;

			// Stays null unless the selector closes with OK, so a cancelled dialog ends the
			// handler at the IsNullOrEmpty check.
			IIdentifier _visualClasificationId = null;
			using (SelectClasificationsControl _clasificationSelector = new SelectClasificationsControl())
			{
				if( FOGS.RunControl( _clasificationSelector, "Wybór klasyfikacji", FOGS.RunState.Modal ).ModalResult == System.Windows.Forms.DialogResult.OK )
				{
					_visualClasificationId = _clasificationSelector.SelectedItem;
				}
			}

			if (CIdentifier.IsNullOrEmpty(_visualClasificationId))
				return;

			StructTree.Struct.IClasification _visualClasification;
			// The lookup result goes to Verify, but a null classification still ends the handler
			// silently.
			EVRIVIKUtility.Verify(StructTree.Struct.FClasifications.GetClasification(_visualClasificationId, out _visualClasification));
			if (_visualClasification == null)
				return;

			System.Data.DataTable _visualTable;
			EVRIVIKUtility.Verify(DAL.FDALInstaller.GetTableFromTotalDataSet(_visualClasification.TypeTable, out _visualTable));
			if (_visualTable == null)
				return;

			// An empty FK column name falls back to the "Guid" column.
			string _fkColumnName = _visualClasification.FKColumnName;
			if (string.IsNullOrEmpty(_fkColumnName))
				_fkColumnName = "Guid";

			// Picks the display column: "Shortcut" first, then "skrot", else the first string
			// column whose MaxLength exceeds 3. For example, a string column with MaxLength 3, or
			// the unlimited default of -1, is skipped.
			System.Data.DataColumn _skrotColumn = null;
			if (_visualTable.Columns.Contains("Shortcut"))
				_skrotColumn = _visualTable.Columns["Shortcut"];
			else if (_visualTable.Columns.Contains("skrot"))
				_skrotColumn = _visualTable.Columns["skrot"];
			else
				foreach (System.Data.DataColumn _column in _visualTable.Columns)
					if (_column.DataType == typeof(string) && _column.MaxLength > 3)
					{
						_skrotColumn = _column;
						break;
					}

			// Column order is what the reader loop relies on: ordinal 0 is the key and ordinal 1
			// is the shortcut, present only when a shortcut column was found.
			List<DAL.IResultColumn> _resultColumns = new List<DAL.IResultColumn>();
			_resultColumns.Add(new DAL.CResultColumn(_visualTable.Columns[_fkColumnName]));
			if (_skrotColumn != null)
				_resultColumns.Add(new DAL.CResultColumn(_skrotColumn));

			// Distinct makes each key and shortcut pair come back once; the other request parts
			// are left null.
			DAL.IDALResult _elementsResult = DAL.DALFExec.ExecuteCmd(
				new DAL.CDALRequest(
					_visualTable,
					_resultColumns, 
					null, 
					null, 
					null, 
					null, 
					DAL.ResultSetModifiers.Distinct));
			EVRIVIKUtility.Verify(_elementsResult);

			List<Lorvomex.Common.Clasifications.UI.Clasification.TreeListElement> _elements = new List<Lorvomex.Common.Clasifications.UI.Clasification.TreeListElement>();
			using (DAL.DALDataReader _reader = _elementsResult.DataReader)
			{
				while (_reader.Read())
				{
					Lorvomex.Common.Clasifications.UI.Clasification.TreeListElement _element = new Lorvomex.Common.Clasifications.UI.Clasification.TreeListElement();
					// UseIntFK decides whether the key at ordinal 0 is read as an Int32 or as a
					// Guid.
					if (_visualClasification.UseIntFK)
						_element.Id = _reader.GetInt32(0);
					else
						_element.Id = _reader.GetGuid(0);

					// Without a shortcut column the element's name is the key's text form.
					if (_skrotColumn != null)
						_element.Name = _reader.GetString(1);
					else
						_element.Name = _element.Id.ToString();

					_elements.Add(_element);
				}
			}


			Lorvomex.Common.Clasifications.UI.Clasification.DimensioningTreeMasterControl _tree = new Lorvomex.Common.Clasifications.UI.Clasification.DimensioningTreeMasterControl();
			// The tree gets the classification's Guid, Guid.Empty as the second id, and the
			// element list built above.
			_tree.InitData(_visualClasification.Id.GuidId, Guid.Empty, _elements);
			// The visible column binds to the shortcut column, or to the key column when there is
			// none, under the header "Nazwa".
			_tree.AddElementsColumn(_skrotColumn != null ? _skrotColumn.ColumnName : _fkColumnName, "Nazwa", true, true);
			EVRIVIKUtility.Verify(FOGS.RunControl(_tree, "Wymiarowanie", FOGS.RunState.NonModal, DaltedorStandardIcons.Details));

		}
		#endregion
	}
}
