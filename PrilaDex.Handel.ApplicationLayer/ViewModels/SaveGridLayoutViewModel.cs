using System;
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The "save layout" dialog opened from the layout drop-down: the name entered is handed to the
    /// drop-down's view model, whose view saves the grid layout under it.
    /// </summary>
    public class SaveGridLayoutViewModel : ViewModelBase
    {
        private LayoutDropDownViewModel parent;
        private string gridLayoutName;

        public SaveGridLayoutViewModel()
        {
            SaveCommand = new DelegateCommand(Save);
        }

        public string GridLayoutName
        {
            get { return gridLayoutName; }
            set
            {
                gridLayoutName = value;
                OnPropertyChanged(nameof(GridLayoutName));
            }
        }

        /// <summary>
        /// Closes the dialog window with the given result; set by the view that opens the dialog.
        /// </summary>
        public Action<bool> CloseDialog { get; set; }

        public DelegateCommand SaveCommand { get; private set; }

        public void SetParent(LayoutDropDownViewModel parent)
        {
            this.parent = parent;
        }

        private void Save()
        {
            if (string.IsNullOrWhiteSpace(GridLayoutName))
            {
                return;
            }

            parent.NewGridLayoutName = GridLayoutName;
            CloseDialog?.Invoke(true);
        }
    }
}
