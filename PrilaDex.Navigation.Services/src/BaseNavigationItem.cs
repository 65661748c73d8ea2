using PrilaDex.Navigation.Interfaces;
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;

namespace PrilaDex.Navigation.Services
{
    /// <summary>
    /// Podstawa elementów nawigacji: tytuł, komenda z parametrem, widoczność i kolejność wyliczane na żądanie.
    /// </summary>
    public abstract class BaseNavigationItem : INavigationItem, INotifyPropertyChanged
    {
        private readonly string title;
        private readonly string oldTitle;
        private readonly Func<bool> showOldTitle;
        private readonly Func<object, bool> isVisible;

        /// <summary>
        /// Tworzy element nawigacji bez komendy (np. grupę)
        /// </summary>
        /// <param name="title">Tytuł do wyświetlenia</param>
        /// <param name="order">Określenie kolejności wyświetlania</param>
        protected BaseNavigationItem(string title, double order)
        {
            this.title = title;
            Order = order;
        }

        /// <summary>
        /// Tworzy element nawigacji wywołujący delegat
        /// </summary>
        /// <param name="title">Tytuł do wyświetlenia</param>
        /// <param name="param">Parametr ktory jest przekazywany do komendy podczas ewentualnego wywołania</param>
        /// <param name="execute">Funkcja (Delegat) wywoływany w czasie nawigacji; bez niej element nie ma komendy</param>
        /// <param name="canExecute">Funkcja (Delegat) wyznaczający czy element nawigacji może być wywołany (nawigowany)</param>
        /// <param name="isVisible">Funkcja (delegat) wyznaczający widoczność w UI; bez niej element jest widoczny</param>
        /// <param name="order">Określenie kolejności wyświetlania</param>
        /// <param name="foreground">Kolor tytułu</param>
        protected BaseNavigationItem(string title, object param, Action<object> execute, Func<object, bool> canExecute, Func<object, bool> isVisible,
            double order, SolidColorBrush foreground = null)
            : this(title, param, execute == null ? null : new RelayCommand(execute, canExecute), isVisible, order)
        {
            Foreground = foreground;
        }

        /// <summary>
        /// Tworzy element nawigacji wywołujący delegat, pokazujący stary tytuł, gdy <paramref name="showOldTitle"/> tak wskaże
        /// </summary>
        /// <param name="title">Tytuł do wyświetlenia</param>
        /// <param name="oldTitle">Stary tytuł</param>
        /// <param name="showOldTitle">Pokazuj stary tytuł</param>
        /// <param name="param">Parametr ktory jest przekazywany do komendy podczas ewentualnego wywołania</param>
        /// <param name="execute">Funkcja (Delegat) wywoływany w czasie nawigacji</param>
        /// <param name="canExecute">Funkcja (Delegat) wyznaczający czy element nawigacji może być wywołany (nawigowany)</param>
        /// <param name="isVisible">Funkcja (delegat) wyznaczający widoczność w UI</param>
        /// <param name="order">Określenie kolejności wyświetlania</param>
        protected BaseNavigationItem(string title, string oldTitle, Func<bool> showOldTitle, object param, Action<object> execute, Func<object, bool> canExecute,
            Func<object, bool> isVisible, double order)
            : this(title, param, execute, canExecute, isVisible, order)
        {
            this.oldTitle = oldTitle;
            this.showOldTitle = showOldTitle;
        }

        /// <summary>
        /// Tworzy element nawigacji z komendą
        /// </summary>
        /// <param name="title">Tytuł do wyświetlenia</param>
        /// <param name="param">Parametr ktory jest przekazywany do komendy podczas ewentualnego wywołania</param>
        /// <param name="command">Komenda wywoływana w czasie nawigacji</param>
        /// <param name="isVisible">Funkcja (delegat) wyznaczający widoczność w UI</param>
        /// <param name="order">Określenie kolejności wyświetlania</param>
        protected BaseNavigationItem(string title, object param, ICommand command, Func<object, bool> isVisible, double order)
            : this(title, order)
        {
            CommandParameter = param;
            NavigateCommand = command;
            this.isVisible = isVisible;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Czy element może być teraz wywołany: jego komenda istnieje i pozwala na wykonanie z parametrem.
        /// </summary>
        public bool IsActive
        {
            get { return NavigateCommand != null && NavigateCommand.CanExecute(CommandParameter); }
        }

        /// <summary>
        /// Wyliczana przy każdym odczycie z parametrem komendy; bez funkcji widoczności element jest widoczny.
        /// </summary>
        public virtual bool IsVisible
        {
            get { return isVisible == null || isVisible(CommandParameter); }
        }

        /// <summary>
        /// Stary tytuł, gdy podano funkcję pokazywania starego tytułu i zwraca ona true; wpp. tytuł.
        /// </summary>
        public string Title
        {
            get { return showOldTitle != null && showOldTitle() ? oldTitle : title; }
        }

        public ICommand NavigateCommand { get; }

        public object CommandParameter { get; }

        public double Order { get; }

        public SolidColorBrush Foreground { get; }

        /// <summary>
        /// Zgłasza w imieniu elementu zmianę właściwości wyliczanej poza nim (widoczność, tytuł), tak żeby UI ją odczytało ponownie.
        /// Zdarzenie jest zgłaszane z elementem jako nadawcą, bo po nim UI rozpoznaje źródło wiązania.
        /// </summary>
        /// <param name="sender">Kto zgłasza zmianę.</param>
        /// <param name="e">Zmieniona właściwość.</param>
        public void OnExternalPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }
}
