using PrilaDex.Navigation.Interfaces;
using System;

namespace PrilaDex.Navigation.Services.StatusItems
{
    /// <summary>
    /// Element repezentuje informację w stopce okna z dodatkową informacją odnośnie stanu aplikacji
    /// </summary>
    public class StatusInfoItem : StatusTextItem
    {
        /// <summary>
        /// The argument-less constructor is written out because every parameter of the other one is
        /// optional.
        /// </summary>
        public StatusInfoItem()
            : this(null, null, null, null)
        {
        }

        /// <summary>
        /// Tworzy element statusu aplikacji
        /// </summary>
        /// <param name="text">Tekst do wyświetlenia</param>
        /// <param name="param">Parametr przekazywany do komendy</param>
        /// <param name="execute">Metoda wykonująca daną operację</param>
        /// <param name="canExecute">Funkcja określająca czy dana operacja może być wykonana</param>
        public StatusInfoItem(string text = null, object param = null, Action<Object> execute = null, Func<Object, bool> canExecute = null)
            : base(text, param, execute, canExecute)
        {

        }
    }
}
