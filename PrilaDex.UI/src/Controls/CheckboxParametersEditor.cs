using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using System.ComponentModel;

namespace PrilaDex.UI.Controls
{
    public partial class CheckboxParametersEditor : TableLayoutPanel
    {
        /// <summary>
        /// Null until one of the Load methods succeeds. Every public method checks for null and
        /// then does nothing.
        /// </summary>
        private IEnumerable<ParametersGroupData> _data;
        private bool _displayInGroups = true;
        private float groupIndentionSize = 20f;
        private float operationCellSize = 300f;
        private float rowHeight = 20f;


        /// <summary>
        /// Set only by a row edit. It is cleared only by a save that succeeds, so a failed save
        /// leaves the changes pending.
        /// </summary>
        private bool _changed = false;
        public event NotifyEventHandler DataChanged;
        public bool UnsavedChanges 
        {
            get { return _changed; }
        }


        #region Properties

        /// <summary>
        /// Inforumje o tym czy parametry prezentowane sa standardowo czy wywietlane w grupach
        /// </summary>
        public bool DisplayInGroups
        {
            get { return _displayInGroups; }
            set
            {
                // The table is rebuilt only on a real change. That matters because rebuilding
                // throws away every control and its row.
                if (_displayInGroups != value)
                {
                    SuspendLayout();
                    _displayInGroups = value;
                    _DisplayTable();
                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Rozmiar wcicia elementw grupy
        /// </summary>
        [Category("Size")]
        public float GroupIndentionSize
        {
            // Only groups created later take the new value. Panels already shown keep their size
            // until the table is rebuilt.
            get { return groupIndentionSize; }
            set { groupIndentionSize = value; }
        }
        
        /// <summary>
        /// Rozmiar kontrolki zawierajcej opis parametru
        /// </summary>
        [Category("Size")]
        public float OperationCellSize
        {
            get { return operationCellSize; }
            set { operationCellSize = value; }
        }
        
        /// <summary>
        /// Wysoko pojedynczego wiersza z parametrem
        /// </summary>
        [Category("Size")]
        public float RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        #endregion
        public CheckboxParametersEditor()
        {
            // Double buffering cuts flicker when the whole table is rebuilt.
            DoubleBuffered = true;
            
            InitializeComponent();

            // The 1px bottom padding keeps room for the separator line drawn in OnPaintBackground.
            Padding = new Padding(0, 0, 0, 1);

            //Tworzenie kolumn (jest tu tylko jedna)
            ColumnStyles.Clear();
            ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Draws a line along the bottom pixel row, at Height - 1, as a border under the table.
            e.Graphics.DrawLine(new Pen(SystemColors.ControlDark), 0, Height - 1, Width - 1, Height - 1);
        }

        #region Funkcje publiczne
        /// <summary>
        /// Metoda zapisujca wartoci wszystkich parametrw, jeli ktrykolwiek z nich zosta zmieniony
        /// </summary>
        /// <returns></returns>
        /// <reference>PrilaDex.Tools.ParametersService.SetBoolParametersValues</reference>
        public Lorvomex.Common.Defs.IResult SaveParameters()
        {
            // Sends every loaded parameter, not just the edited ones, but only after some row has
            // been changed. With no change, or no data, the result is empty and successful.
            var result = new CResult("CheckboxParametersEditor.SaveParameters");

            try
            {
                if (_changed && _data != null)
                {
                    bool saved = false;
                    try
                    {
                        var zmienioneParametry = new List<ParameterValue>();
                        foreach (var group in _data)
                        {
                            foreach (var parm in group.Parameters)
                            {
                                zmienioneParametry.Add(parm.Value);
                            }
                        }

                        if (result.Check(Tools.ParametersService.SetBoolParametersValues(zmienioneParametry)).Error) return result;
                        saved = true;
                    }
                    finally
                    {
                        // This runs in finally, so even an early return on a service error reaches
                        // it. The flag is cleared only when the result is a success.
                        if (saved && result.Success)
                        {
                            _changed = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Metoda wczytujca pobrane parametry i wywietlajca je w kontrolce
        /// </summary>
        /// <reference>PrilaDex.Tools.ParametersService.GetAllDefinedBoolParametersWithValues</reference>
        public IResult LoadParameters()
        {
            var result = new CResult("CheckboxParametersEditor.LoadParameters");

            try
            {
                // On an error the old table and _data stay as they were.
                IEnumerable<ParametersGroupData> data;
                if (result.Check(Tools.ParametersService.GetAllDefinedBoolParametersWithValues(out data)).Error) return result;

                _data = data;
                _DisplayTable();
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

		/// <summary>
		/// Same as LoadParameters, but it loads the defined parameters without their stored values.
		/// </summary>
		public IResult LoadEmptyParameters()
		{
			var result = new CResult("CheckboxParametersEditor.LoadEmptyParameters");

			try
			{
				IEnumerable<ParametersGroupData> data;
				if (result.Check(Tools.ParametersService.GetAllDefinedBoolParameters(out data)).Error) return result;

				_data = data;
				_DisplayTable();
			}
			catch (Exception e)
			{
				result.Add(e);
			}

			return result;
		}

        /// <summary>
        /// Metoda zwracajca obecne wartoci parametrw, znajdujcych si w tabeli
        /// </summary>
        public IEnumerable<ParametersGroupData> GetParameters()
        {
            // This is the live collection that the row editors change, not a copy. It is null
            // before any load.
            return _data;
        }

        /// <summary>
        /// Metoda do zaznaczania wszystkich pl w grupach edytora parametrw
        /// </summary>
        public void CheckAll()
        {
            // Works on the group panels now shown. The group editors are expected to raise
            // RowEdited, which marks the data as changed.
            if (_data == null) return;

            foreach (Control control in Controls)
            {
                CheckboxParametersGroupEditor group = control as CheckboxParametersGroupEditor;

                if (group != null)
                {
                    group.CheckAll();
                }
            }
        }

        /// <summary>
        /// Metoda do odznaczania wszystkich pl w grupach edytora parametrw
        /// </summary>
        public void UncheckAll()
        {
            if (_data == null) return;

            foreach (Control control in Controls)
            {
                CheckboxParametersGroupEditor group = control as CheckboxParametersGroupEditor;

                if (group != null)
                {
                    group.UncheckAll();
                }
            }
        }
        #endregion

        #region Funkcje prywatne
        /// <summary>
        /// Metoda wywietlajca z wczeniej przygotowanych danych (wczytanych poprzez metod LoadParameters)
        /// w postaci tabeli. W przypadku zaznaczenia _displayInGroups parametry wywietlane s w grupach
        /// z wyszczeglnieniem kategorii. W przeciwnym wypadku wszystkie parametry
        /// zostan wywietlone w jednej grupie bez nagwka
        /// </summary>
        /// <remarks>Uwaga: ta metoda usuwa z tabeli wszystkie wczeniej znajdujce si w niej pola (tabela jest odtwarzana w caoci)</remarks>
        private void _DisplayTable()
        {
            try
            {
                SuspendLayout();

                RowStyles.Clear();
                // Clearing the controls drops the old panels without disposing them, and their
                // event handlers stay attached to this editor.
                Controls.Clear();

                if (_data != null)
                {
                    if (_displayInGroups)
                    {
                        foreach (var group in _data)
                        {
                            CheckboxParametersGroupEditor newPanel = CreateNewGroupPanel(group, true);
                            newPanel.ShowHeader = true;

                            RowStyles.Add(new RowStyle(SizeType.AutoSize));

                            // The new row's index is RowStyles.Count - 1. With three groups, the
                            // panels go to rows 0, 1 and 2.
                            Controls.Add(newPanel, 0, RowStyles.Count - 1);
                        }
                    }
                    else
                    {
                        ParametersGroupData oneGroup = new ParametersGroupData();
                        foreach (var group in _data)
                        {
                            oneGroup.Add(group.Parameters);
                        }

                        CheckboxParametersGroupEditor newPanel = CreateNewGroupPanel(oneGroup, true);
                        newPanel.ShowHeader = false;

                        RowStyles.Add(new RowStyle(SizeType.AutoSize));


                        Controls.Add(newPanel, 0, RowStyles.Count - 1);

                    }
                }

            }
            finally
            {
                // The finally block keeps SuspendLayout and ResumeLayout paired even when building
                // a panel throws.
                ResumeLayout();
            }
        }

        /// <summary>
        /// Metoda odpowiedzialna za stworzenie nowego panelu grupy parametrw, przekazanie mu parametrw
        /// oraz ustawie rozmiarw i podpicie zdarze
        /// </summary>
        /// <returns>Nowy panel stworzony przez t metod</returns>
        private CheckboxParametersGroupEditor CreateNewGroupPanel(ParametersGroupData groupData, bool showRows)
        {
            CheckboxParametersGroupEditor panel = new CheckboxParametersGroupEditor();
            panel.SetParameters(groupData);
            panel.GroupIndentionSize = this.groupIndentionSize;
            panel.OperationCellSize = this.operationCellSize;
            panel.RowHeight = this.rowHeight;
            panel.ShowRows = showRows;
            panel.HeightChanged += new NotifyEventHandler<int>(groupPanel_HeightChanged);
            panel.RowEdited += new NotifyEventHandler(groupPanel_RowEdited);

            return panel;
        }

        private void groupPanel_RowEdited()
        {
            _changed = true;

            if (DataChanged != null)
            {
                DataChanged();
            }
        }

        private void groupPanel_HeightChanged(int size)
        {
        }
        #endregion

        #region ContextMenuStrip
        private void CheckAllItem_Click(object sender, EventArgs e)
        {
            CheckAll();    
        }

        private void UncheckAllItem_Click(object sender, EventArgs e)
        {
            UncheckAll();
        }
        #endregion
    }
}
