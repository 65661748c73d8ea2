using System;
using System.ComponentModel;
using System.Windows.Input;

namespace PrilaDex.Navigation.Services.StatusItems
{
    /// <summary>
    /// Podstawa elementów stopki okna: komenda z parametrem, widoczność i strona dokowania.
    /// </summary>
    public abstract class BaseStatusItem : INotifyPropertyChanged
    {
        private bool isVisible = true;
        private string dockSide = "Left";

        /// <summary>
        /// Tworzy element statusu aplikacji, widoczny i zadokowany z lewej
        /// </summary>
        /// <param name="param">Parametr przekazywany do komendy</param>
        /// <param name="execute">Metoda wykonująca daną operację; bez niej element nie ma komendy</param>
        /// <param name="canExecute">Funkcja określająca czy dana operacja może być wykonana</param>
        protected BaseStatusItem(object param, Action<object> execute, Func<object, bool> canExecute)
        {
            CommandParameter = param;
            if (execute != null)
                Command = new RelayCommand(execute, canExecute);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand Command { get; }

        public object CommandParameter { get; }

        public bool IsVisible
        {
            get => isVisible;
            set
            {
                isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Strona stopki, przy której stoi element: "Left" albo "Right".
        /// </summary>
        public string DockSide
        {
            get => dockSide;
            set
            {
                dockSide = value;
                OnPropertyChanged("DockSide");
            }
        }

        /// <summary>
        /// Zgłasza zmianę możliwości wykonania komendy elementu, tak żeby UI odczytało ją ponownie.
        /// </summary>
        public void UpdateCommandCanExecute()
        {
            (Command as RelayCommand)?.OnCanExecuteChanged();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
