using System;
using System.Collections.ObjectModel;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Wpf.ViewModel;
using Unity;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The list of saved layouts of a document's positions grid. The view (LayoutDropDown) applies,
    /// saves and compares the grid layouts; this model keeps the names and the choice.
    /// </summary>
    public class LayoutDropDownViewModel : ViewModelBase
    {
        private ObservableCollection<string> positionsGridLayouts = new ObservableCollection<string>();
        private string selectedPositionsGridLayout;
        private string newGridLayoutName;

        public LayoutDropDownViewModel(ILayoutSettingsService layoutSettingsService, IShellNavigator shellNavigator,
            IUnityContainer container)
        {
            LayoutSettingsService = layoutSettingsService;
            ShellNavigator = shellNavigator;
            Container = container;
        }

        public ILayoutSettingsService LayoutSettingsService { get; }

        public IShellNavigator ShellNavigator { get; }

        public IUnityContainer Container { get; }

        /// <summary>
        /// The layout saved from the grid's own columns the first time, which cannot be removed or
        /// overwritten.
        /// </summary>
        public string DefaultLayoutName => "Domyślny";

        /// <summary>
        /// The document type whose positions grid the layouts belong to; part of the settings key.
        /// </summary>
        public string PositionGridDocumentTypeName { get; set; }

        public ObservableCollection<string> PositionsGridLayouts
        {
            get { return positionsGridLayouts; }
            set
            {
                positionsGridLayouts = value;
                OnPropertyChanged(nameof(PositionsGridLayouts));
            }
        }

        public string SelectedPositionsGridLayout
        {
            get { return selectedPositionsGridLayout; }
            set
            {
                selectedPositionsGridLayout = value;
                OnPropertyChanged(nameof(SelectedPositionsGridLayout));
            }
        }

        /// <summary>
        /// Set by the save dialog; the view saves the grid layout under this name when it changes.
        /// </summary>
        public string NewGridLayoutName
        {
            get { return newGridLayoutName; }
            set
            {
                newGridLayoutName = value;
                OnPropertyChanged(nameof(NewGridLayoutName));
            }
        }

        /// <summary>
        /// Set by the view: whether the grid still has the layout last restored or saved.
        /// </summary>
        public Func<bool> DoesLayoutStringsAreEqual { get; set; }

        /// <summary>
        /// Set by the view: opens the dialog that saves the grid layout under a new name.
        /// </summary>
        public Action AddPositionsGridLayout { get; set; }

        /// <summary>
        /// Set by the view: saves the grid's current layout under the given name.
        /// </summary>
        public Action<string> SavePositionsGridLayout { get; set; }

        /// <summary>
        /// Loads the names of the layouts saved for the grid.
        /// </summary>
        public void InitializePositionsGridLayouts(string positionsGridName)
        {
            PositionsGridLayouts = new ObservableCollection<string>(LayoutSettingsService.GetLayoutSettings(positionsGridName));
        }

        /// <summary>
        /// Removes the selected layout and goes back to the default one; the default layout stays.
        /// </summary>
        public void RemovePositionsGridLayout(string positionsGridName)
        {
            var layoutName = SelectedPositionsGridLayout;
            if (string.IsNullOrEmpty(layoutName) || string.Equals(layoutName, DefaultLayoutName))
            {
                return;
            }

            LayoutSettingsService.RemoveLayoutSettings(positionsGridName, layoutName);
            PositionsGridLayouts.Remove(layoutName);
            SelectedPositionsGridLayout = DefaultLayoutName;
        }
    }
}
