/*
 * Extends the DevExpress grid control with four optional tooltip events, a record of data rows
 * hidden under collapsed groups, per-view layout persistence, and export of grid and card views as
 * data tables. Setting ShowCustomToolTips hooks the grid's own ToolTipController, and each hover
 * over a cell, header, row indicator or group panel raises one of the four events so a handler can
 * supply the text. Layouts are kept as bytes per view name in one dictionary; ConfigurationData
 * saves the current views into it or restores from it, and views registered later are restored
 * from it when they appear. Outside design mode, parameters are loaded when the control gets a
 * parent and stored when its form closes, and both steps are skipped while no session is open.
 * ProvidedDataViews turns every grid or card view into a CAmDataView table that holds the cell
 * values plus flag columns for visibility, collapse, selection and focus.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lorvomex.Common.Defs;
using System;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// The attribute names the private ConfigurationData property as the value kept in database
    /// scope. The grid is also a data view provider (ProvidedDataViews) and a parametrized object
    /// (the three Object/Parametrization members at the end of the class).
    /// </summary>
    [ToolboxBitmap(typeof(GridControl))]
    [ToolboxItem(true)]
    [DaltedorParametrizedAttribute(ConfigEntryScope.Database, ParametrizationLevel.PerClass, "ConfigurationData")]
    public class DaltedorXtraGrid : GridControl, 
        IAmDataViewProvider, 
        IDaltedorParametrizedObject
    {
        /// <summary>
        /// Raised from toolTipController_GetActiveObjectInfo, and only while ShowCustomToolTips is
        /// true. Handlers fill in Text, Title and IconType on the args, and the tooltip is built
        /// from those values after the handler returns.
        /// </summary>
        public event CellToolTipInfoRequiredEventHandler CellToolTipInfoRequired;
        public event ColumnHeaderToolTipInfoRequiredEventHandler ColumnHeaderToolTipInfoRequired;
        public event RowIndicatorToolTipInfoRequiredEventHandler RowIndicatorToolTipInfoRequired;
        public event GroupPanelToolTipInfoRequiredEventHandler GroupPanelToolTipInfoRequired;

        /// <summary>
        /// Backing value for ShowCustomToolTips. It is false from the constructor on, so no custom
        /// tooltips appear until a caller turns them on.
        /// </summary>
        private bool showToolTips;
        /// <summary>
        /// Created once in the constructor and assigned to the base ToolTipController property, so
        /// the handler subscribed here runs for this grid's own tooltips.
        /// </summary>
        private ToolTipController toolTipController;

        /// <summary>
        /// Turning this on subscribes the tooltip lookup handler, and turning it off removes it.
        /// While it is off, the controller's own behaviour applies and none of the four tooltip
        /// events is raised.
        /// </summary>
        public bool ShowCustomToolTips
        {
            set
            {
                showToolTips = value;
                if (showToolTips)
                {
                    // The subscription is made on every set to true and is not checked against the
                    // current state, so the property is meant to be toggled between the two
                    // values.
                    toolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(toolTipController_GetActiveObjectInfo);
                }
                else
                {
                    toolTipController.GetActiveObjectInfo -= new ToolTipControllerGetActiveObjectInfoEventHandler(toolTipController_GetActiveObjectInfo);
                }
            }
            get
            {
                return showToolTips;
            }
        }

        /// <summary>
        /// This field and the color fields that follow are hidden from the property grid, from code
        /// completion and from designer serialization, and they carry an Obsolete message pointing
        /// callers to DevExpress skin coloring. Nothing in this class reads any of them.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public bool InformAboutColorSchemeChange = false;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridRowTextColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridRowBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridRowBackColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridRowBorderColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridFocusedRowTextColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridFocusedRowBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridFocusedRowBackColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridFocusedRowBorderColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridHideSelectionRowTextColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridHideSelectionRowBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridHideSelectionRowBackColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridHideSelectionRowBorderColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridFocusedCellTextColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridFocusedCellBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridFocusedCellBackColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridFocusedCellBorderColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridHorzLineColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridHorzLineColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridVertLineColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridVertLineColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridGroupPanelTextColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridGroupPanelBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridGroupPanelBackColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridGroupPanelBorderColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridEmptySpaceBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridEvenRowBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color GridOddRowBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardTextColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardBackColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardBorderColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardFieldCaptionTextColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardFieldCaptionBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardFieldCaptionBackColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardFieldCaptionBorderColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardFieldValueTextColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardFieldValueBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardFieldValueBackColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardFieldValueBorderColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardCaptionFocusedBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardCaptionFocusedFrameColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardCaptionFocusedForeColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardCaptionSelectedBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardCaptionSelectedFrameColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]

        public Color CardCaptionSelectedForeColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardCaptionTextColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardCaptionBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardCaptionBackColor2;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardCaptionBorderColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardEmptySpaceBackColor;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public Color CardEmptySpaceBackColor2;

        /// <summary>
        /// Wires the events that drive the grid's life cycle here: Load for group setup, and
        /// ViewRegistered for restoring layouts of views added after ConfigurationData was
        /// assigned.
        /// </summary>
        public DaltedorXtraGrid() : base()
        {
            this.Load += new EventHandler(DaltedorXtraGrid_Load);
            showToolTips = false;
            toolTipController = new ToolTipController();
            // Without this assignment the grid would not use the controller created on the line
            // above, and the GetActiveObjectInfo subscription made by ShowCustomToolTips would
            // never be raised for it.
            ToolTipController = toolTipController;

            // Restores any saved layout as soon as a view is registered. Views that exist when
            // ConfigurationData is set are handled by its setter instead.
            ViewRegistered += new ViewOperationEventHandler(DaltedorXtraGrid_ViewRegistered);
        }

        /// <summary>
        /// If a cell editor is open, its value is posted before the base resize runs. An
        /// in-progress edit is thus written to the view and is not left in an editor whose bounds
        /// are about to change.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (MainView != null && MainView.ActiveEditor != null)
                MainView.PostEditor();
            base.OnResize(e);
        }

        /// <summary>
        /// Handles of data rows that sit directly under a collapsed group row. It is kept only by
        /// the GroupRowCollapsed and GroupRowExpanded handlers of a GridView main view, and no
        /// handle is ever added twice.
        /// </summary>
        private List<int> collapsedHandles = new List<int>();
        /// <summary>
        /// Returns a new array each time, so callers cannot change the tracked list through it.
        /// </summary>
        public int[] CollapsedRows
        {
            get { return collapsedHandles.ToArray(); }
        }

        /// <summary>
        /// The base call runs first so that FindForm sees the new parent. In design mode nothing is
        /// hooked or loaded, which keeps the designer from reaching the parameter store.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (!DesignMode)
            {
                // Can be null while the control is not yet inside a form. Then no FormClosed hook
                // is made, and parameters are still loaded but nothing stores them on close.
                Form form = FindForm();

                if (form != null)
                    form.FormClosed += new FormClosedEventHandler(DaltedorXtraGrid_FormClosed);

                // Runs on each parent change outside design mode. It returns at once when no
                // session is open (see OnLoadParameters).
                OnLoadParameters();
            }
        }

        /// <summary>
        /// Only applies when the main view is a GridView. Card views or other main views get no
        /// collapse tracking and keep their own appearance options.
        /// </summary>
        private void DaltedorXtraGrid_Load(object sender, EventArgs e)
        {
            if (MainView != null && MainView is GridView)
            {
                GridView gridView = MainView as GridView;

                // These two handlers keep collapsedHandles in line with the user's actions on
                // groups. Because they read MainView, they follow whatever view is the main view
                // at the time the event fires.
                gridView.GroupRowCollapsed += new RowEventHandler(gv_GroupRowCollapsed);
                gridView.GroupRowExpanded += new RowEventHandler(gv_GroupRowExpanded);

                // All groups start expanded, which matches collapsedHandles starting empty.
                gridView.ExpandAllGroups();

                // Hide-selection, even-row and odd-row appearances are switched off so that row
                // colors come from the skin instead of these per-state appearances.
                gridView.OptionsSelection.EnableAppearanceHideSelection = false;
                gridView.OptionsView.EnableAppearanceEvenRow = false;
                gridView.OptionsView.EnableAppearanceOddRow = false;
            }
        }


        /// <summary>
        /// Serialized layout bytes keyed by view name. A view with no entry is left untouched on
        /// restore, and two views that share a name share one entry.
        /// </summary>
        private Dictionary<string, byte[]> viewsConfig = new Dictionary<string, byte[]>();

        /// <summary>
        /// Runs for each view the grid registers, including views created after ConfigurationData
        /// was assigned.
        /// </summary>
        private void DaltedorXtraGrid_ViewRegistered(object sender, ViewOperationEventArgs e)
        {
            RestoreLayoutForView(e.View);
        }

        /// <summary>
        /// Restores the view from the saved bytes under its name, if any. A new MemoryStream is
        /// opened over the stored array each time, so one entry can be restored into several views
        /// or many times over.
        /// </summary>
        private void RestoreLayoutForView(BaseView bv)
        {
            // Kiedy zostawiamy pusty ListaView dostajemy wyjątek. By uniknąć wyjątków po
            // prostu zabezpieczenie.
            if (viewsConfig.ContainsKey(bv.Name))
            {
                using (MemoryStream ms = new MemoryStream(viewsConfig[bv.Name]))
                {
                    bv.RestoreLayoutFromStream(ms);
                }
            }
        }

        /// <summary>
        /// Private, and named by the class attribute, which makes it the value kept by the
        /// parametrization. Reading it first saves the layout of every current view into
        /// viewsConfig and then returns that same dictionary instance, not a copy.
        /// </summary>
        private Dictionary<string, byte[]> ConfigurationData
        {
            get
            {
                // Every view in ViewCollection is saved, including detail views. An entry for a
                // view that no longer exists stays in the dictionary and is returned along with
                // the rest.
                foreach (BaseView bv in ViewCollection)
                {
                    byte[] bvConfig = null;

                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Zapamiętujemy wszystko
                        OptionsLayoutGrid olg = new OptionsLayoutGrid();
                        // StoreAllOptions makes the saved layout include every option group, not
                        // only the default set, so a restore brings back the full view setup.
                        olg.StoreAllOptions = true;

                        bv.SaveLayoutToStream(ms, olg);
                        // ToArray copies the stream's contents, so the bytes remain valid after
                        // the stream is disposed at the end of the using block.
                        bvConfig = ms.ToArray();
                    }

                    if (bvConfig != null)
                    {
                        // Jeżeli ten element już jest w słowniku, należy go nadpisać.
                        if (viewsConfig.ContainsKey(bv.Name))
                        {
                            viewsConfig[bv.Name] = bvConfig;
                        }
                        else
                        {
                            viewsConfig.Add(bv.Name, bvConfig);
                        }
                    }
                }

                // Callers receive the live dictionary, so changes they make to it are seen by
                // later restores, including those triggered by ViewRegistered.
                return viewsConfig;
            }
            set
            {
                // The dictionary passed in replaces the current one and is applied to the views
                // that already exist. Later views are handled by DaltedorXtraGrid_ViewRegistered.
                viewsConfig = value;

                // The assigned value must not be null, since RestoreLayoutForView calls
                // ContainsKey on it for each view here and again for each view registered later.
                foreach (BaseView bv in ViewCollection)
                {
                    RestoreLayoutForView(bv);
                }
            }
        }

        /// <summary>
        /// Loading is skipped entirely without an open session, so a grid shown before login keeps
        /// its design-time layout.
        /// </summary>
        protected virtual void OnLoadParameters()
        {
            if (!FCommonServer.CurrentSessionOpened)
                return;

            // Layout is suspended around the load so that restored view settings cause one
            // relayout, not one for each change.
            SuspendLayout();

            try
            {
                FParametersHelper.LoadObjectParameters(this);
            }
            finally
            {
                // In finally so that layout resumes even when loading throws. The exception still
                // reaches the caller, which here is OnParentChanged.
                ResumeLayout();
            }
        }

        /// <summary>
        /// Like loading, storing is skipped when no session is open, so closing a form after the
        /// session ends does not save anything.
        /// </summary>
        protected virtual void OnStoreParameters()
        {
            if (!FCommonServer.CurrentSessionOpened)
                return;

            FParametersHelper.StoreObjectParameters(this);
        }

        /// <summary>
        /// Hooked in OnParentChanged on the containing form. Closing that form is the only point in
        /// this class at which parameters are stored.
        /// </summary>
        private void DaltedorXtraGrid_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnStoreParameters();
        }

        /// <summary>
        /// Decides which grid element is under the mouse and asks the matching event for the
        /// tooltip content. The checks run in a fixed order: cell, then any hit with a column, then
        /// row indicator, then group panel.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // The controller may be shared with other controls. For those this returns before the
            // try, so their e.Info is left as it was.
            if (e.SelectedControl != this)
                return;
            // Every return inside the try leaves through the finally, which writes this value into
            // e.Info. If no branch matches, e.Info becomes null and no tooltip is shown for that
            // spot.
            ToolTipControlInfo info = null;
            try
            {
                // Get the view at the current mouse position
                GridView gridView = GetViewAt(e.ControlMousePosition) as GridView;
                // If there is no view, do nothing and return
                if (gridView == null) return;
                // Obtain information about the control's sub-element (e.g., a column header or a row indicator) 
                // at the current mouse position
                GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
                // Check whether the mouse cursor is over a row cell
                if (hitInfo.InRowCell)
                {
                    // The tooltip already proposed by the controller, if any, becomes the default
                    // text, title and icon, so a handler that changes nothing keeps that tooltip.
                    // With no proposal, the defaults are an empty text and title and no icon.
                    CellToolTipInfoEventArgs args = new CellToolTipInfoEventArgs((e.Info == null) ? "" : e.Info.Text,
                        (e.Info == null) ? "" : e.Info.Title, (e.Info == null) ? ToolTipIconType.None : e.Info.IconType,
                        gridView, hitInfo.RowHandle, hitInfo.Column);
                    OnCellToolTipInfoRequired(sender, args);
                    //Provide information for a row cell's tooltip using an object that stores the 
                    //row handle and a column in a specific row
                    info = new ToolTipControlInfo(
                            new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"), args.Text, args.Title, args.IconType);
                    // The cell check comes first because a cell hit also carries a Column. Checked
                    // the other way round, cells would be reported as column headers.
                    return;
                }
                // Check whether the mouse cursor is over a column header
                if (hitInfo.Column != null)
                {
                    // Reached for any non-cell hit that has a column, such as a column header.
                    // Unlike the cell case, the args start from the column alone and not from the
                    // controller's proposal.
                    ColumnHeaderToolTipInfoEventArgs args = new ColumnHeaderToolTipInfoEventArgs(hitInfo.Column);
                    OnColumnHeaderToolTipInfoRequired(sender, args);
                    //Provide information for the column header's tooltip using the Column object
                    info = new ToolTipControlInfo(hitInfo.Column, args.Text, args.Title, args.IconType);
                    return;
                }
                // Check whether the mouse cursor is over a grid row indicator
                if (hitInfo.HitTest == GridHitTest.RowIndicator)
                {
                    // The object passed to ToolTipControlInfo is built from the text
                    // "RowIndicator" joined with the row handle, so each row's indicator is a
                    // different tooltip object. For example, handle 5 and handle 6 give two
                    // distinct keys, so moving between them counts as a new target.
                    ToolTipInfoEventArgs args = new ToolTipInfoEventArgs();
                    OnRowIndicatorToolTipInfoRequired(sender, args);
                    //Provide information for a row indicator's tooltip using an object that stores a test string and the row handle
                    info = new ToolTipControlInfo(
                            GridHitTest.RowIndicator.ToString() + hitInfo.RowHandle.ToString(), args.Text, args.Title, args.IconType);
                    return;
                }
                // Check whether the mouse cursor is over a grid's group panel
                if (hitInfo.HitTest == GridHitTest.GroupPanel)
                {
                    // The group panel uses the hit-test value itself as its tooltip object, so the
                    // whole panel counts as a single target.
                    ToolTipInfoEventArgs args = new ToolTipInfoEventArgs();
                    OnGroupPanelToolTipInfoRequired(sender, args);
                    // Provide information for the group panel's tooltip using a GridHitTest value
                    info = new ToolTipControlInfo(hitInfo.HitTest, args.Text, args.Title, args.IconType);
                    return;
                }
            }
            finally
            {
                // Assigned in finally so that the result, or null, is always handed back,
                // including when a return was taken or a handler threw.
                e.Info = info;
            }
        }

        /// <summary>
        /// Calls the subscribers with the same args object, so the last handler to set Text, Title
        /// or IconType decides the tooltip. Overrides can fill the args without any subscriber.
        /// </summary>
        protected virtual void OnCellToolTipInfoRequired(object sender, CellToolTipInfoEventArgs info)
        {
            if (CellToolTipInfoRequired != null)
                CellToolTipInfoRequired(sender, info);
        }

        protected virtual void OnColumnHeaderToolTipInfoRequired(object sender, ColumnHeaderToolTipInfoEventArgs info)
        {
            if (ColumnHeaderToolTipInfoRequired != null)
                ColumnHeaderToolTipInfoRequired(sender, info);
        }

        protected virtual void OnRowIndicatorToolTipInfoRequired(object sender, ToolTipInfoEventArgs info)
        {
            if (RowIndicatorToolTipInfoRequired != null)
                RowIndicatorToolTipInfoRequired(sender, info);
        }

        protected virtual void OnGroupPanelToolTipInfoRequired(object sender, ToolTipInfoEventArgs info)
        {
            if (GroupPanelToolTipInfoRequired != null)
                GroupPanelToolTipInfoRequired(sender, info);
        }

        /// <summary>
        /// Removes the direct data-row children of the expanded group from collapsedHandles. Child
        /// group rows are skipped, so data rows inside nested subgroups are neither added nor
        /// removed by either handler.
        /// </summary>
        private void gv_GroupRowExpanded(object sender, RowEventArgs e)
        {
            GridView gv = this.MainView as GridView;

            // Counts only the direct children of the expanded group row, whose handle is negative.
            // It does not descend into nested groups.
            int rowCount = gv.GetChildRowCount(e.RowHandle);
            for (int row = 0; row < rowCount; row++)
            {
                int rowHandle = gv.GetChildRowHandle(e.RowHandle, row);

                if (!gv.IsGroupRow(rowHandle))
                {
                    // Contains is checked first, so expanding a group whose rows were never
                    // recorded changes nothing.
                    if (collapsedHandles.Contains(rowHandle))
                        collapsedHandles.Remove(rowHandle);
                }
            }
        }

        /// <summary>
        /// Adds the direct data-row children of the collapsed group. The Contains check keeps each
        /// handle in the list once, even if the same group is collapsed again.
        /// </summary>
        private void gv_GroupRowCollapsed(object sender, RowEventArgs e)
        {
            GridView gv = this.MainView as GridView;

            int rowCount = gv.GetChildRowCount(e.RowHandle);
            for (int row = 0; row < rowCount; row++)
            {
                int rowHandle = gv.GetChildRowHandle(e.RowHandle, row);

                if (!gv.IsGroupRow(rowHandle))
                {
                    if (!collapsedHandles.Contains(rowHandle))
                        collapsedHandles.Add(rowHandle);
                }
            }
        }

        /// <summary>
        /// Builds one table column per view column, in gv.Columns order and including hidden
        /// columns, followed by five flag columns. A field named like a flag column, or two columns
        /// with the same FieldName, makes Columns.Add throw, and ProvidedDataViews catches that.
        /// </summary>
        protected virtual DataTable MakeAmDataViewFromGridView(GridView gv)
        {
            DataTable dataTable = new DataTable(gv.Name);

            // Utworzenie check kolumny
            foreach (GridColumn column in gv.Columns)
            {
                // The data column order matches gv.Columns, which lets the cell loop below fill
                // newRow[i] by position with the value of column i.
                DataColumn checkColumn = new DataColumn(column.FieldName, column.ColumnType);
                checkColumn.Caption = column.Caption;
                dataTable.Columns.Add(checkColumn);
            }

            // Utworzenie kolumn technicznch
            dataTable.Columns.Add(new DataColumn("visible", typeof(bool)));
            // Each flag column is filled per row by the matching Determine method, which
            // subclasses can override.
            dataTable.Columns.Add(new DataColumn("collapsed", typeof(bool)));
            dataTable.Columns.Add(new DataColumn("selected", typeof(bool)));
            dataTable.Columns.Add(new DataColumn("focused", typeof(bool)));
            dataTable.Columns.Add(new DataColumn("group", typeof(string)));

            // Zebranie danych
            int rowHandle;
            // Walks handles 0, 1, 2 … until the first invalid one. Group rows have negative
            // handles and are therefore never exported; only data rows appear, one table row per
            // handle.
            for (rowHandle = 0; gv.IsValidRowHandle(rowHandle); rowHandle++)
            {
                DataRow newRow = dataTable.NewRow();

                for (int i = 0; i < gv.Columns.Count; i++)
                {
                    object value = DetermineCellValue(gv, rowHandle, i);
                    // A null cell value is stored as DBNull because DataRow does not take null. A
                    // value whose type does not fit the column's ColumnType makes the assignment
                    // throw.
                    newRow[i] = value != null ? value : DBNull.Value;
                }

                newRow["visible"] = DetermineRowVisible(gv, rowHandle);
                newRow["collapsed"] = DetermineRowCollapsed(gv, rowHandle);
                newRow["selected"] = DetermineRowSelected(gv, rowHandle);
                newRow["focused"] = DetermineRowFocused(gv, rowHandle);
                newRow["group"] = DetermineRowGroup(gv, rowHandle);

                dataTable.Rows.Add(newRow);
            }

            return dataTable;
        }

        /// <summary>
        /// Indexes Columns for a GridView but VisibleColumns for a CardView, which matches how the
        /// two Make methods build their columns. For any other view type it returns DBNull.
        /// </summary>
        protected virtual object DetermineCellValue(BaseView bv, int rowHandle, int columnIndex)
        {
            if (bv is GridView)
            {
                GridView v = (GridView)bv;
                return v.GetRowCellValue(rowHandle, v.Columns[columnIndex]);
            }
            else if (bv is CardView)
            {
                CardView cv = (CardView)bv;
                // For a card view, index 0 is the first visible column. This only lines up with a
                // table built from VisibleColumns in the same order.
                return cv.GetRowCellValue(rowHandle, cv.VisibleColumns[columnIndex]);
            }
            else
                return DBNull.Value;
        }

        /// <summary>
        /// Returns an empty string for every row, so the "group" column is empty unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual string DetermineRowGroup(BaseView bv, int rowHandle)
        {
            return string.Empty;
        }

        /// <summary>
        /// True only for the row whose handle equals the view's focused handle, so at most one
        /// exported row is marked focused. A focused group row has a negative handle and is never
        /// exported.
        /// </summary>
        protected virtual bool DetermineRowFocused(BaseView bv, int rowHandle)
        {
            if (bv is GridView)
                return ((GridView)bv).FocusedRowHandle == rowHandle;
            else if (bv is CardView)
                return ((CardView)bv).FocusedRowHandle == rowHandle;
            else
                return false;
        }

        /// <summary>
        /// Reports the view's own selection state. Views other than grid and card views report
        /// false.
        /// </summary>
        protected virtual bool DetermineRowSelected(BaseView bv, int rowHandle)
        {
            if (bv is GridView)
                return ((GridView)bv).IsRowSelected(rowHandle);
            else if (bv is CardView)
                return ((CardView)bv).IsRowSelected(rowHandle);
            else
                return false;
        }

        /// <summary>
        /// Looks only at the row's direct parent. For example, a data row in expanded subgroup -2
        /// whose outer group -1 is collapsed gives false, because only -2 is checked.
        /// </summary>
        protected virtual bool DetermineRowCollapsed(BaseView bv, int rowHandle)
        {
            if (bv is GridView)
            {
                GridView v = (GridView)bv;
                // Only a valid negative parent handle, that is a group row, reaches GetRowExpanded.
                // A row with a non-negative or invalid parent handle reports false.
                int parentHandle = v.GetParentRowHandle(rowHandle);

                // A data row outside any group has a parent handle that is either not negative or
                // not valid, so it reports false instead of calling GetRowExpanded.
                if (parentHandle >= 0 || !v.IsValidRowHandle(parentHandle))
                    return false;
                else
                    return !v.GetRowExpanded(parentHandle);
            }
            else
                return false;
        }

        /// <summary>
        /// Partly visible rows count as visible, since only Hidden gives false. Card views are not
        /// GridViews, so they always export false here.
        /// </summary>
        protected virtual bool DetermineRowVisible(BaseView bv, int rowHandle)
        {
            if (bv is GridView)
                return ((GridView)bv).IsRowVisible(rowHandle) != RowVisibleState.Hidden;
            else
                return false;
        }

        /// <summary>
        /// Same shape as the grid version, but it uses only visible columns and has three flag
        /// columns, with no "collapsed" or "group", since card views have no grouping here.
        /// </summary>
        protected virtual DataTable MakeAmDataViewFromCardView(CardView cv)
        {
            DataTable dataTable = new DataTable(cv.Name);
            // Utworzenie check kolumny
            foreach (GridColumn column in cv.VisibleColumns)
            {
                // The column order follows VisibleColumns, which DetermineCellValue indexes for
                // card views, so each cell value lands in its own column.
                DataColumn checkColumn = new DataColumn(column.FieldName, column.ColumnType);
                checkColumn.Caption = column.Caption;
                dataTable.Columns.Add(checkColumn);
            }

            // Utworzenie kolumn technicznch
            dataTable.Columns.Add(new DataColumn("visible", typeof(bool)));
            dataTable.Columns.Add(new DataColumn("selected", typeof(bool)));
            dataTable.Columns.Add(new DataColumn("focused", typeof(bool)));

            // Zebranie danych
            int rowHandle;
            // Handles are walked from 0 until the first invalid one, just as for grid views.
            for (rowHandle = 0; cv.IsValidRowHandle(rowHandle); rowHandle++)
            {
                DataRow newRow = dataTable.NewRow();

                for (int i = 0; i < cv.VisibleColumns.Count; i++)
                {
                    object value = DetermineCellValue(cv, rowHandle, i);
                    newRow[i] = value != null ? value : DBNull.Value;
                }

                newRow["visible"] = DetermineRowVisible(cv, rowHandle);
                newRow["selected"] = DetermineRowSelected(cv, rowHandle);
                newRow["focused"] = DetermineRowFocused(cv, rowHandle);

                dataTable.Rows.Add(newRow);
            }

            return dataTable;
        }

        /// <summary>
        /// Returns null for views that are neither GridView nor CardView, and ProvidedDataViews
        /// leaves those out of its result.
        /// </summary>
        protected virtual CAmDataView MakeAmDataViewFromBaseView(BaseView bv)
        {
            DataTable dataTable = null;

            if (bv is GridView)
            {
                dataTable = MakeAmDataViewFromGridView(bv as GridView);
            }
            else if (bv is CardView)
            {
                dataTable = MakeAmDataViewFromCardView(bv as CardView);
            }

            if (dataTable != null && dataTable.TableName == string.Empty)
            {
                dataTable.TableName = bv.Name;
            }

            // Reached for unsupported view types, where no table was built.
            if (dataTable == null)
            {
                return null;
            }

            return new CAmDataView(dataTable);
        }

        /// <summary>
        /// The IResult carries any exception as an entry instead of throwing it. One failing view
        /// fails the whole call, since the exception leaves the loop.
        /// </summary>
        public virtual IResult ProvidedDataViews(out IEnumerable<IAmDataView> dataViews)
        {
            // Assigned before the try so the out parameter always holds an array. If a view
            // throws, this empty array is what the caller receives, and the tables built so far
            // are dropped.
            dataViews = new IAmDataView[] { };

            CResult result = new CResult("DaltedorXtraGrid.ProvidedDataViews");

            try
            {
                List<IAmDataView> lstDataViews = new List<IAmDataView>();

                foreach (BaseView bv in ViewCollection)
                {
                    var adv = MakeAmDataViewFromBaseView(bv);
                    if (adv != null)
                    {
                        lstDataViews.Add(adv);
                    }
                }

                // Only assigned after every view converted without error.
                dataViews = lstDataViews.ToArray();
            }
            catch (Exception e)
            {
                // The exception is added to the result so the caller checks the IResult and does
                // not need to catch anything.
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Uses the runtime type, so a subclass gets its own class id without overriding this
        /// property.
        /// </summary>
        public virtual string ObjectClassId
        {
            get
            {
                return this.GetType().FullName;
            }
        }

        /// <summary>
        /// Names the instance by its immediate parent and its own name. The id does not include the
        /// form, so two grids with the same name inside parents with the same name give the same
        /// id.
        /// </summary>
        public virtual string ObjectInstanceId
        {
            get
            {
                // Passed with the '{0}.{1}' pattern, which joins the parent's name, or
                // "<no_parent>" when there is none, to the grid's Name with a dot.
                return EVRIVIKUtility.FormatString("{0}.{1}",
                    (Parent != null) ? Parent.Name : "<no_parent>",
                    Name);
            }
        }

        /// <summary>
        /// Reports PerInstance from this property, and subclasses can override it to change the
        /// level they report.
        /// </summary>
        public virtual ParametrizationLevel ParametrizationLevel
        {
            get
            {
                return ParametrizationLevel.PerInstance;
            }
        }
    }
}
