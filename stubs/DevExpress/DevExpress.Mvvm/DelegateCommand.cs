// Stand-in for DevExpress.Mvvm.DelegateCommand (DevExpress MVVM): replaces the DevExpress command that runs
// a delegate, asks an optional can-execute delegate, and lets the view model raise CanExecuteChanged.
// The POCO view models get one of these for each public method (see POCO/ViewModelSource.cs).
using System;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public DelegateCommand(Action execute, Func<bool> canExecute = null)
            : this(execute == null ? null : _ => execute(), canExecute == null ? null : _ => canExecute())
        {
        }

        internal DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            this.execute = execute ?? throw new ArgumentNullException("execute");
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(parameter)) return;
            execute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
