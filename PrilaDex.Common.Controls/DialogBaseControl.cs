using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// Base of the views shown as modal dialogs by the shell navigators. Setting DialogResult raises
    /// DialogResultSet, on which the navigator sets the result of the dialog window holding the view
    /// (and so closes it and returns the result to the caller of ShowDialog). Its own properties the view
    /// binds to itself, with change notification through OnPropertyChanged.
    /// </summary>
    public class DialogBaseControl : UserControl, IDialogResultInform, INotifyPropertyChanged
    {
        private bool? dialogResult;

        public event Action<bool?> DialogResultSet;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                DialogResultSet?.Invoke(value);
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
