/*
 * Lets the user pick, save and remove named column layouts for a DevExpress grid, stored through
 * the view model's LayoutSettingsService. Assigning GridToApplyLayout runs Initialize, which takes
 * the view model from DataContext, loads layout names and hands the view model delegates for
 * comparing, adding and saving layouts. The Loaded handler then uses that view model to create the
 * default layout and restore the last one. RestoredLayoutString holds the column state last
 * restored or saved, so unsaved column changes can be detected.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection.Emit;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using Unity;

namespace PrilaDex.Handel.ViewLayer.Views
{
    public partial class LayoutDropDown : UserControl
    {
        /// <summary>
        /// Changing this property re-runs Initialize through the callback, so DataContext must
        /// already hold a LayoutDropDownViewModel when the grid is assigned.
        /// </summary>
        public static readonly DependencyProperty GridToApplyLayoutProperty =
        DependencyProperty.Register(nameof(GridToApplyLayout), typeof(GridControl), typeof(LayoutDropDown),
            new PropertyMetadata(null, GridToApplyLayoutPropertyChangedCallback));

        private LayoutDropDownViewModel viewModel;

        public LayoutDropDown()
        {
            InitializeComponent();
            this.Loaded += LayoutDropDown_Loaded;
        }

        private void LayoutDropDown_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeGridLayout();
        }

        #region Public Dependency Properties

        public GridControl GridToApplyLayout
        {
            get { return (GridControl)GetValue(GridToApplyLayoutProperty); }
            set { SetValue(GridToApplyLayoutProperty, value); }
        }

        #endregion Public Dependency Properties

        #region Dependency Property Change Callbacks

        private static void GridToApplyLayoutPropertyChangedCallback(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
        {
            LayoutDropDown ctl = (LayoutDropDown)d;
            ctl.Initialize();
        }

        #endregion
        private void SetViewModel()
        {
            viewModel = (LayoutDropDownViewModel)DataContext;
        }

        public void Initialize()
        {
            SetViewModel();
            InitializeViewModel();
        }

        private void InitializeViewModel()
        {
            viewModel.InitializePositionsGridLayouts(
                GetPositionsGridName());
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
            viewModel.DoesLayoutStringsAreEqual = DoesLayoutStringsAreEqual;
            viewModel.AddPositionsGridLayout = AddPositionGridLayout;
            viewModel.SavePositionsGridLayout = SavePositionsGridLayout;
        }

        private void InitializeGridLayout()
        {
            string positionsGridName = GetPositionsGridName();
            // When nothing is stored under the default name, the grid's current columns are saved
            // as that default and put first in the list, giving a layout to fall back to.
            if (!viewModel.LayoutSettingsService.IsExist(positionsGridName,
                viewModel.DefaultLayoutName))
            {
                SavePositionsGridLayout(viewModel.DefaultLayoutName);
                viewModel.PositionsGridLayouts.Insert(0, viewModel.DefaultLayoutName);
            }

            // Restored explicitly here; assigning SelectedPositionsGridLayout may also restore
            // through ViewModel_PropertyChanged if the view model raises that change.
            viewModel.SelectedPositionsGridLayout = GetLastLayoutForUser();
            RestorePositionsGridLayout(viewModel.SelectedPositionsGridLayout);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(viewModel.SelectedPositionsGridLayout))
            {
                RestorePositionsGridLayout(viewModel.SelectedPositionsGridLayout);
            }

            if (e.PropertyName == nameof(viewModel.NewGridLayoutName))
            {
                // Blank names and the default name are ignored, so the default layout cannot be
                // overwritten through this path.
                if (string.IsNullOrWhiteSpace(viewModel.NewGridLayoutName) ||
                    string.Equals(viewModel.NewGridLayoutName, viewModel.DefaultLayoutName))
                {
                    return;
                }

                SavePositionsGridLayout(viewModel.NewGridLayoutName);
                // Refreshing RestoredLayoutString right after saving makes
                // DoesLayoutStringsAreEqual report no pending changes.
                RestoredLayoutString = GetCurrentLayoutString();
                // A name other than the selected one is a new entry and is added and selected;
                // saving under the selected name only overwrites its stored layout.
                if (!string.Equals(viewModel.NewGridLayoutName, viewModel.SelectedPositionsGridLayout))
                {
                    viewModel.PositionsGridLayouts.Add(viewModel.NewGridLayoutName);
                    viewModel.SelectedPositionsGridLayout = viewModel.NewGridLayoutName;
                }
            }
        }

        /// <summary>
        /// Does nothing when the layout is not stored or the stream read back is null. Otherwise
        /// the grid takes the layout, the stream is closed, RestoredLayoutString is refreshed and
        /// SelectedPositionsGridLayout, not layoutName, is stored as the last layout.
        /// </summary>
        public void RestorePositionsGridLayout(string layoutName)
        {
            string positionsGridName = GetPositionsGridName();
            if (!viewModel.LayoutSettingsService.IsExist(positionsGridName, layoutName))
            {
                return;
            }
            viewModel.LayoutSettingsService.ReadLayoutSettings(positionsGridName, layoutName,
                                                   out MemoryStream layoutSettingsStream);
            if (layoutSettingsStream != null)
            {
                GridToApplyLayout.RestoreLayoutFromStream(layoutSettingsStream);
                layoutSettingsStream.Close();
                RestoredLayoutString = GetCurrentLayoutString();
                SaveAsLastLayoutForUser();
            }
        }

        public string RestoredLayoutString { get; private set; }
        public string CurrentLayoutString => GetCurrentLayoutString();

        /// <summary>
        /// Builds a fingerprint from visible columns only, each as its visible index followed by
        /// its field name: columns Name at 0 and Price at 1 give 0Name1Price. Hidden columns and
        /// widths play no part.
        /// </summary>
        private string GetCurrentLayoutString()
        {
            var layoutSb = new StringBuilder();
            foreach (var column in GridToApplyLayout.Columns)
            {
                if (column.Visible)
                {
                    layoutSb.Append(column.ActualVisibleIndex);
                    layoutSb.Append(column.FieldName);
                }
            }
            return layoutSb.ToString();
        }

        /// <summary>
        /// Handed to the view model as a delegate; true when the visible columns match the state
        /// last restored or saved.
        /// </summary>
        public bool DoesLayoutStringsAreEqual()
        {
            return string.Equals(RestoredLayoutString, CurrentLayoutString);
        }

        /// <summary>
        /// Serialises the grid layout into a memory stream and hands it to the service under the
        /// grid key and layoutName; the stream is disposed when the using block ends.
        /// </summary>
        public void SavePositionsGridLayout(string layoutName)
        {
            string positionsGridName = GetPositionsGridName();
            using (var memoryStream = new MemoryStream())
            {
                GridToApplyLayout.SaveLayoutToStream(memoryStream);
                viewModel.LayoutSettingsService.SaveLayoutSettings(positionsGridName,
                    layoutName, memoryStream);
            }
        }

        /// <summary>
        /// Joins the control's assembly-qualified type name with the view model's document type
        /// name, so each document type keeps its own set of layouts.
        /// </summary>
        public string GetPositionsGridName()
        {
            return $"{GetType().AssemblyQualifiedName}_{viewModel.PositionGridDocumentTypeName}_PositionsGrid";
        }

        public string GetPositionsGridLastLayoutSettingName()
        {
            return $"{GetType().AssemblyQualifiedName}_{viewModel.PositionGridDocumentTypeName}_LastLayoutPositionsGrid";
        }

        private void SaveAsLastLayoutForUser()
        {
            viewModel.LayoutSettingsService.SaveSettings(GetPositionsGridLastLayoutSettingName(),
                   viewModel.SelectedPositionsGridLayout);
        }

        /// <summary>
        /// Falls back to DefaultLayoutName when IsExist reports no entry for the last-layout key;
        /// otherwise the stored name is read back and returned.
        /// </summary>
        private string GetLastLayoutForUser()
        {
            string layoutName = viewModel.DefaultLayoutName;
            if (!viewModel.LayoutSettingsService.IsExist(GetPositionsGridLastLayoutSettingName(),
                layoutName))
            {
                return layoutName;
            }

            viewModel.LayoutSettingsService.ReadSettings(GetPositionsGridLastLayoutSettingName(),
                out layoutName);
            return layoutName;
        }

        private void AddPositionGridLayoutButton_OnClick(object sender, RoutedEventArgs e)
        {
            AddPositionGridLayout();
        }

        /// <summary>
        /// Opens the save dialog resolved from the view model's container, prefilled with the
        /// selected layout name unless it is the default. Its view model gets the view's
        /// CloseWindow as close callback and this view model as parent.
        /// </summary>
        private void AddPositionGridLayout()
        {
            var view = viewModel.Container.Resolve<SaveGridLayoutView>();
            var vm = (SaveGridLayoutViewModel)view.DataContext;
            if (!string.Equals(viewModel.SelectedPositionsGridLayout, viewModel.DefaultLayoutName))
            {
                vm.GridLayoutName = viewModel.SelectedPositionsGridLayout;
            }

            vm.CloseDialog = new Action<bool>(view.CloseWindow);
            vm.SetParent(viewModel);
            viewModel.ShellNavigator.ShowDialog(view, "Zapisywanie widoku",
                App.Interfaces.Enums.WindowLayoutType.UserControl);
        }

        private void RemovePositionGridLayoutButton_OnClick(object sender, RoutedEventArgs e)
        {
            string positionsGridName = GetPositionsGridName();
            viewModel.RemovePositionsGridLayout(positionsGridName);
        }

        private void SelectLayoutCombo_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Funkcja odpowiedzialna za usunięcie zaznaczenia w comboBoxie z layoutami. Zaznaczenie pojawia się kiedy został wyczyszczony COntroller i nie ma uchwytu do kliknięcia, stąd pojawiało się zaznaczenie.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Queued through BeginInvoke so the selection is cleared after the editor finishes
                // handling the value change.
                SelectLayoutCombo.SelectionLength = 0;
            }));
        }
    }
}
