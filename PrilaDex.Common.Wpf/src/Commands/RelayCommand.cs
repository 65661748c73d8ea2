using System;
using System.Windows.Input;

namespace PrilaDex.Common.Wpf.Commands
{
    /// <summary>
    /// Komenda wywołująca przekazane delegaty.
    /// Zmiana możliwości wykonania jest zgłaszana na żądanie (<see cref="OnCanExecuteChanged"/>).
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        /// <summary>
        /// Tworzy komendę
        /// </summary>
        /// <param name="execute">Delegat wywoływany w czasie wykonania</param>
        /// <param name="canExecute">Delegat wyznaczający czy komenda może być wykonana; bez niego zawsze może</param>
        public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }

        /// <summary>
        /// Zgłasza zmianę możliwości wykonania komendy, tak żeby UI ponownie odpytało <see cref="CanExecute"/>.
        /// </summary>
        public void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
