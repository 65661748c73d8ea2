using PrilaDex.Navigation.Interfaces;
using System;

namespace PrilaDex.Navigation.Services.StatusItems
{
    /// <summary>
    /// Element repezentuje informację w stopce okna z dodatkową informacją odnośnie stanu aplikacji
    /// </summary>
    public class StatusYearItem : StatusImageItem
    {
        private string year;

        /// <summary>
        /// Tworzy element statusu aplikacji
        /// </summary>
        /// <param name="year">Rok do wyświetlenia</param>
        /// <param name="param">Parametr przekazywany do komendy</param>
        /// <param name="execute">Metoda wykonująca daną operację</param>
        /// <param name="canExecute">Funkcja określająca czy dana operacja może być wykonana</param>
        public StatusYearItem(string year, object param = null, Action<object> execute = null, Func<object, bool> canExecute = null)
            : base("YearIcon", string.Empty, param, execute, canExecute)
        {
            this.Year = year;
        }

        public string Year
        {
            get => year;
            set
            {
                year = value;
                // An empty or null year leaves the text empty and hides the item.
                Text = $"{year}";
                IsVisible = !String.IsNullOrEmpty(year);
            }
        }
    }
}
