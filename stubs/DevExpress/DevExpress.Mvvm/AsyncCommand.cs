// Stand-in for DevExpress.Mvvm.AsyncCommand (DevExpress MVVM): replaces the DevExpress command that runs a
// Task-returning delegate and stays disabled (IsExecuting) until the task has finished.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// Unlike the DevExpress class, this stub has no cancellation: there is no CancelCommand and no
    /// CancellationTokenSource.
    /// </summary>
    public class AsyncCommand : ICommand
    {
        private readonly Func<object, Task> execute;
        private readonly Func<object, bool> canExecute;
        private bool isExecuting;

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null)
            : this(execute == null ? null : _ => execute(), canExecute == null ? null : _ => canExecute())
        {
        }

        internal AsyncCommand(Func<object, Task> execute, Func<object, bool> canExecute)
        {
            this.execute = execute ?? throw new ArgumentNullException("execute");
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>True while the task started by Execute has not finished.</summary>
        public bool IsExecuting
        {
            get { return isExecuting; }
            private set
            {
                if (isExecuting == value) return;
                isExecuting = value;
                RaiseCanExecuteChanged();
            }
        }

        public bool CanExecute(object parameter)
        {
            return !IsExecuting && (canExecute == null || canExecute(parameter));
        }

        public async void Execute(object parameter)
        {
            if (!CanExecute(parameter)) return;
            IsExecuting = true;
            try
            {
                await execute(parameter);
            }
            finally
            {
                IsExecuting = false;
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
