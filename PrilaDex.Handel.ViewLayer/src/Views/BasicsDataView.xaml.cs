/*
 * Hosts a document's basic data: a positions grid, a contractor lookup and a series lookup.
 * Columns and row-cell menu items reach the grid through dependency properties and are copied into
 * PositionsGrid on each Loaded; menu items are also reapplied whenever MenuCustomizations changes.
 * The contractor dropdown's grid layout is read from SettingsService when the popup opens and
 * written back when it closes. Both use the key type name plus "ContractorDrop", and FilterString
 * is left out of the saved layout. The open-contractor button either edits an incidental
 * contractor in a dialog or opens the contractor through the HMF navigator.
 */
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Core.ServerMode;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.XtraReports.UI;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Enums;
using PrilaDex.Contractors.Controls;
using PrilaDex.Contractors.Views;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.Interfaces.DTO.Contractors;
using PrilaDex.Handel.Interfaces.DTO.Orders;
using PrilaDex.Handel.Interfaces.DTO.Sale;
using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.Interfaces.ViewModels.Documents;
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Label = System.Windows.Controls.Label;
using UserControl = System.Windows.Controls.UserControl;
using Window = DevExpress.Xpf.Core.DXWindow;

namespace PrilaDex.Handel.ViewLayer.Views;

/// <summary>
///   Logika interakcji dla klasy BasicsDataView.xaml
/// </summary>
public partial class BasicsDataView : UserControl, IClosingFrame
{
    /// <summary>
    /// Names of dependency properties that AllowSavePropertyInLayout keeps out of a saved grid
    /// layout, so a filter applied in the contractor grid is not stored with it.
    /// </summary>
    private static List<string> exludedFromSaveProperties = new() { "FilterString" };

    public static readonly DependencyProperty InitializeGridPositionCommandProperty =
        DependencyProperty.Register(nameof(InitializeGridPositionCommand), typeof(ICommand), typeof(UserControl));

    /// <summary>
    /// Unlike GridColumns, later changes reach the grid at once through
    /// MenuCustomizationsPropertyChanged.
    /// </summary>
    public static readonly DependencyProperty MenuCustomizationsProperty = DependencyProperty.Register(
        nameof(MenuCustomizations), typeof(Array), typeof(BasicsDataView),
        new PropertyMetadata(MenuCustomizationsPropertyChanged));

    /// <summary>
    /// No change callback is registered, so the columns are copied into the grid only in
    /// BasicsDataView_Loaded.
    /// </summary>
    public static readonly DependencyProperty GridColumnsProperty = DependencyProperty.Register(nameof(GridColumns),
        typeof(Array), typeof(BasicsDataView),
        new PropertyMetadata());

    /// <summary>
    /// When this is unset, layout saving and restoring are skipped.
    /// </summary>
    public static readonly DependencyProperty SettingsServiceProperty = DependencyProperty.Register(
        nameof(SettingsService), typeof(ISettingsService), typeof(BasicsDataView));

    public BasicsDataView()
    {
        Loaded += BasicsDataView_Loaded;
        InitializeComponent();
    }

    public LayoutDropDownViewModel LayoutDropDownViewModel { get; set; }

    public ICommand InitializeGridPositionCommand
    {
        get => (ICommand)GetValue(InitializeGridPositionCommandProperty);
        set => SetValue(InitializeGridPositionCommandProperty, value);
    }

    public Array MenuCustomizations
    {
        get => (Array)GetValue(MenuCustomizationsProperty);
        set => SetValue(MenuCustomizationsProperty, value);
    }

    /// <summary>
    /// A new value that is null or not an Array is ignored, and the grid keeps its current menu
    /// items.
    /// </summary>
    private static void MenuCustomizationsPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
    {
        if (sender is BasicsDataView control && args.NewValue is Array customizations)
        {
            control.UpdateMenuCustomizations(customizations);
        }
    }

    public Array GridColumns
    {
        get => (Array)GetValue(GridColumnsProperty);
        set => SetValue(GridColumnsProperty, value);
    }

    public ISettingsService SettingsService
    {
        get => (ISettingsService)GetValue(SettingsServiceProperty);
        set => SetValue(SettingsServiceProperty, value);
    }

    public GridControl GetPositionsGrid() => PositionsGrid;

    /// <summary>
    /// Clearing first keeps repeated calls, such as one on every Loaded, from duplicating columns.
    /// Every item must be a GridColumn, or the foreach cast throws. BeginDataUpdate and
    /// EndDataUpdate bracket the additions.
    /// </summary>
    internal void UpdateGridColumnsCollection(System.Collections.IEnumerable columns)
    {
        PositionsGrid.Columns.Clear();
        PositionsGrid.BeginDataUpdate();
        foreach (GridColumn column in columns)
        {
            PositionsGrid.Columns.Add(column);
        }
        PositionsGrid.EndDataUpdate();
    }

    /// <summary>
    /// Uses the same replace-all pattern as the columns; every item must implement
    /// IBarManagerControllerAction.
    /// </summary>
    internal void UpdateMenuCustomizations(Array customizations)
    {
        PositionsGrid.View.RowCellMenuCustomizations.Clear();
        foreach (IBarManagerControllerAction item in customizations)
        {
            PositionsGrid.View.RowCellMenuCustomizations.Add(item);
        }
    }

    private void BasicsDataView_Loaded(object sender, RoutedEventArgs e)
    {
        UpdateGridColumnsCollection(GridColumns);
        UpdateMenuCustomizations(MenuCustomizations);
        // Sedno ustaiwnia focusa na pole serii siejakorz w HMF tak mamy tutaj
        SeriesLookupEdit.Focus();
    }

    #region Actions on ContractorDrop
    /// <summary>
    /// A read-only contractor lookup never opens its dropdown.
    /// </summary>
    private void ContractorDrop_OnPopupOpening(object sender, EventArgs e)
    {
        (e as OpenPopupEventArgs).Cancel = (sender as LookUpEdit).IsReadOnly;
    }

    private void ContractorDrop_OnPopupOpened(object sender, EventArgs e)
    {
        var contractorDrop = (sender as LookUpEdit).GetGridControl();
        // Passing restoreDespiteLoaded as true is what lets RestoreGridLayout read the saved
        // layout. The search box is then emptied so that each opening starts without earlier
        // search text.
        RestoreGridLayout(contractorDrop, "ContractorDrop", restoreDespiteLoaded: true);
        var searchControl = contractorDrop.View.SearchControl as GridSearchControl;
        var searchControlEditor = LayoutHelper.FindElementByName(searchControl, "PART_Editor") as TextBox;
        searchControlEditor.Text = string.Empty;
    }

    private void ContractorDrop_OnPopupClosed(object sender, EventArgs e)
    {
        var contractorDrop = (sender as LookUpEdit).GetGridControl();
        // The handler is attached only around this save, so FilterString is excluded from this
        // layout alone. RemoveHandler works with a new delegate because delegates with the same
        // target and method compare equal.
        contractorDrop.AddHandler(DXSerializer.AllowPropertyEvent,
            new AllowPropertyEventHandler(AllowSavePropertyInLayout));
        SaveGridLayout(contractorDrop, "ContractorDrop");
        contractorDrop.RemoveHandler(DXSerializer.AllowPropertyEvent,
            new AllowPropertyEventHandler(AllowSavePropertyInLayout));
    }

    /// <summary>
    /// The layout is serialized to memory and stored per user and machine under the type name plus
    /// gridName, for example "BasicsDataViewContractorDrop". Without a SettingsService the
    /// serialized layout is discarded.
    /// </summary>
    private void SaveGridLayout(GridControl gridControl, string gridName)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            gridControl.SaveLayoutToStream(ms);
            if (SettingsService != null)
            {
                SettingsService.SaveSettings(SettingsLevel.UserMachine, this.GetType().Name + gridName, ms);
            }
        }
    }

    /// <summary>
    /// Only properties listed in exludedFromSaveProperties are vetoed; all others keep whatever
    /// Allow value they arrive with.
    /// </summary>
    private void AllowSavePropertyInLayout(object sender, AllowPropertyEventArgs e)
    {
        if (e.DependencyProperty != null && exludedFromSaveProperties.Contains(e.DependencyProperty.Name))
        {
            e.Allow = false;
        }
    }
    #endregion Actions on ContractorDrop

    private void RegisterAndPaymentFormComboBox_SelectedIndexChanged(object sender, RoutedEventArgs e)
    {
        if (sender is ComboBoxEdit ctrl)
        {
            // After a selection change the caret and horizontal scroll go back to the start, so a
            // long text shows its beginning; without a PART_Editor text box there is nothing to
            // reset.
            var textBox = LayoutTreeHelper.GetVisualChildren(ctrl)
                .OfType<TextBox>()
                .Where(x => x.Name == "PART_Editor")
                .FirstOrDefault();
            if (textBox is null)
            {
                return;
            }

            textBox.Select(0, 0);
            // scrolling is performed in the Input queue, 
            // so we have to add its handling for proper scrolling reset 
            Dispatcher.BeginInvoke(() =>
            {
                textBox.ScrollToHorizontalOffset(0);
            }, System.Windows.Threading.DispatcherPriority.Input);
        }
    }

    #region Actions on PositionsGrid
    /// <summary>
    /// When the inner table shows no vertical scroll bar, the wheel scrolls the outer viewer by
    /// half the delta: a Delta of 120 moves the offset up by 60. The event is not marked handled.
    /// </summary>
    private void PositionsGrid_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        if (this.GridTableView.VerticalScrollBarWidth == 0)
        {
            this.BasicsDataScrollViewer.ScrollToVerticalOffset(this.BasicsDataScrollViewer.VerticalOffset - (e.Delta / 2));
        }
    }

    private void RestoreGridLayout(GridControl gridControl, string gridName, bool restoreDespiteLoaded = false)
    {
        // not always we need to restore layout on contructor dropDown control
        // restoring in method ContractorDrop_OnPopupOpened causes some grid errors with ActiveModifiers property
        if (!restoreDespiteLoaded)
        {
            return;
        }

        // Restores only when a setting exists under the same key SaveGridLayout writes; otherwise
        // the grid keeps its current layout, and the stream is closed after a restore.
        if ((SettingsService != null) && SettingsService.IsExist(SettingsLevel.UserMachine, this.GetType().Name + gridName))
        {
            MemoryStream ms = null;
            SettingsService.ReadSettings(SettingsLevel.UserMachine, this.GetType().Name + gridName, out ms);
            if (ms != null)
            {
                gridControl.RestoreLayoutFromStream(ms);
                ms.Close();
            }
        }
    }

    private void PositionsGrid_MouseDown(object sender, MouseButtonEventArgs e)
    {
        // this event is handled become otherwise even after clicking inside the newly created editor,
        // creation of two-row grid layout is closed
        e.Handled = true;
    }
    #endregion Actions on PositionsGrid

    /// <summary>
    /// Called through IClosingFrame. It closes every FloatingContainer that is a logical child of
    /// the grid's table view; views of any other type are left untouched.
    /// </summary>
    public void ClosingFrame()
    {
        if (PositionsGrid.View is TableView tableView)
        {
            foreach (var item in LogicalTreeHelper.GetChildren(tableView))
            {
                if (item is FloatingContainer fc)
                {
                    fc.Close();
                }
            }
        }
    }

    private void ContractorDrop_OnOpenContractorButtonClicked(object sender, EventArgs e)
    {
        if (ContractorDrop.DataContext is IContractorDataViewModel viewModel)
        {
            // Incidental contractors are edited in a dialog; any other contractor is opened
            // through the HMF navigator, and only when it has an id.
            if (viewModel.IsIncidentalContractor)
            {
                var view = FServiceLocator.GetInstance<EditIncidentalContractorDialog>();
                var shellNavigator = FServiceLocator.GetInstance<IShellNavigator>();
                var viewModelSale = (ContractorDrop.DataContext as DocumentContractorAndDeliveryDataViewModel<ISaleDocumentDTO>);
                var viewModelForeignDoc = (ContractorDrop.DataContext as DocumentContractorAndDeliveryDataViewModel<IForeignOrderDTO>);
                ILockAndReadOnlyCheck viewModelCheckLock = null;

                // The lock check comes from the master view model of a sale or foreign-order
                // document; for any other data context none is found.
                if (viewModelSale != null)
                {
                    viewModelCheckLock = viewModelSale.MasterViewModel as ILockAndReadOnlyCheck;
                }
                else if (viewModelForeignDoc != null)
                {
                    viewModelCheckLock = viewModelForeignDoc.MasterViewModel as ILockAndReadOnlyCheck;
                }

                // For example, a sale document whose master is not read-only but forbids
                // contractor changes opens the dialog read-only; with no lock check the dialog
                // stays editable.
                view.IsReadOnly = viewModelCheckLock != null && (viewModelCheckLock.IsReadOnly || viewModelCheckLock.IsContractorChangeNotAllowed);
                view.SetContractorData(viewModel.GetContractorAddressData());
                if (shellNavigator.ShowDialog(view, "Kontrahent incydentalny", WindowLayoutType.Small) == true)
                {
                    // Edited data is written back only when the dialog returns true.
                    viewModel.SetIncidentalContractor(view.GetContractorData());
                }
            }
            else
            {
                var hmfNavigator = FServiceLocator.GetInstance<IHmfNavigator>();

                if (viewModel.ContractorId.HasValue)
                {
                    hmfNavigator.OpenContractor(viewModel.ContractorId.Value, false);
                }
            }
        }
    }
}
