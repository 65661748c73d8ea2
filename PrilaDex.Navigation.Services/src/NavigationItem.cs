using PrilaDex.Navigation.Interfaces;
using System;
using System.Windows.Input;
using System.Windows.Media;

namespace PrilaDex.Navigation.Services
{
    /// <summary>
    /// Implementacja elementu nawigacji, może mieć przypisywaną komendę.
    /// </summary>
    public class NavigationItem : BaseNavigationItem
    {
        /// <summary>
        /// Tworzy instancję elementu nawigacji
        /// </summary>
        /// <param name="title">Tytuł do wyświetlenia</param>
        /// <param name="param">Parametr ktory jest przekazywany do komendy podczas ewentualnego wywołania</param>
        /// <param name="execute">Funkcja (Delegat) wywoływany w czasie nawigacji</param>
        /// <param name="canExecute">Funkcja (Delegat) wyznaczający czy element nawigacji może być wywołany (nawigowany)</param>
        /// <param name="isVisible">Funkcja (delegat) wyznaczający widoczność w UI</param>
        public NavigationItem(string title, object param = null, Action<Object> execute = null, Func<Object, bool> canExecute = null, Func<Object, bool> isVisible = null, 
            double order = 1000, SolidColorBrush foreground = null) :
            base(title, param, execute, canExecute, isVisible, order, foreground)
        {

        }

        /// <summary>
        /// Tworzy instancję elementu nawigacji
        /// </summary>
        /// <param name="title">Tytuł do wyświetlenia</param>
        /// <param name="oldTitle">Stary tytuł</param>
        /// <param name="showOldTitle">Pokazuj stary tytuł</param>
        /// <param name="param">Parametr ktory jest przekazywany do komendy podczas ewentualnego wywołania</param>
        /// <param name="execute">Funkcja (Delegat) wywoływany w czasie nawigacji</param>
        /// <param name="canExecute">Funkcja (Delegat) wyznaczający czy element nawigacji może być wywołany (nawigowany)</param>
        /// <param name="isVisible">Funkcja (delegat) wyznaczający widoczność w UI</param>
        public NavigationItem(string title, string oldTitle, Func<bool> showOldTitle, object param = null, Action<Object> execute = null, Func<Object, bool> canExecute = null, Func<Object, bool> isVisible = null,
                              double order = 1000) :
            base(title, oldTitle, showOldTitle, param, execute, canExecute, isVisible, order)
        {

        }

        /// <summary>
        /// Tworzy instancję elementu nawigacji
        /// </summary>
        /// <param name="title">Tytuł do wyświetlenia</param>
        /// <param name="param">Parametr ktory jest przekazywany do komendy podczas ewentualnego wywołania</param>
        /// <param name="command">Komenda wywoływana w czasie nawigacji</param>
        /// <param name="isVisible">Funkcja (delegat) wyznaczający widoczność w UI</param>
        public NavigationItem(string title, object param = null, ICommand command = null, Func<Object, bool> isVisible = null,
            double order = 1000)
            : base(title, param, command, isVisible, order)
        {

        }
    }
}
