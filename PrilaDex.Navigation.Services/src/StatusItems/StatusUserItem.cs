using PrilaDex.Navigation.Interfaces;
using System;

namespace PrilaDex.Navigation.Services.StatusItems
{
    /// <summary>
    /// Element repezentuje informację w stopce okna z dodatkową informacją odnośnie stanu aplikacji
    /// </summary>
    public class StatusUserItem : StatusImageItem
    {
        private string userName;

        /// <summary>
        /// Tworzy element statusu aplikacji
        /// </summary>
        /// <param name="userName">Nazwa użytkownika do wyświetlenia</param>
        /// <param name="param">Parametr przekazywany do komendy</param>
        /// <param name="execute">Metoda wykonująca daną operację</param>
        /// <param name="canExecute">Funkcja określająca czy dana operacja może być wykonana</param>
        public StatusUserItem(string userName, object param = null, Action<object> execute = null, Func<object, bool> canExecute = null)
            : base("UserIcon", userName, param, execute, canExecute)
        {
            // Passing the name to base as well as through UserName also sets visibility: a null or
            // empty name hides the item.
            this.UserName = userName;
        }

        public string UserName
        {
            get => userName;
            set
            {
                userName = value;
                Text = userName;
                IsVisible = !String.IsNullOrEmpty(userName);
            }
        }
    }
}
