using PrilaDex.Navigation.Interfaces;
using System;

namespace PrilaDex.Navigation.Services.StatusItems
{
    /// <summary>
    /// Element repezentuje informację w stopce okna z dodatkową informacją odnośnie stanu aplikacji
    /// </summary>
    public class StatusDayItem : StatusImageItem
    {
        private DateTime day;

        /// <summary>
        /// Tworzy element statusu aplikacji
        /// </summary>
        /// <param name="day">Dzień do wyświetlenia</param>
        /// <param name="param">Parametr przekazywany do komendy</param>
        /// <param name="execute">Metoda wykonująca daną operację</param>
        /// <param name="canExecute">Funkcja określająca czy dana operacja może być wykonana</param>
        public StatusDayItem(DateTime day, object param = null, Action<object> execute = null, Func<object, bool> canExecute = null)
            : base("DayIcon", string.Empty, param, execute, canExecute)
        {
            this.Day = day;
        }

        public DateTime Day
        {
            get => day;
            set
            {
                day = value;
                // DateTime.MinValue and other year-1 dates show no text. A date in years 2 to 1970
                // still shows text but the item is hidden.
                if (day.Year > 1)
                    Text = day.ToShortDateString();
                else
                    Text = string.Empty;
                // Dates up to and including 1970 count as unset, so the item is hidden.
                IsVisible = day.Year > 1970;
            }
        }
    }
}
