using PrilaDex.Navigation.Interfaces;
using System;

namespace PrilaDex.Navigation.Services.StatusItems
{
    /// <summary>
    /// Element repezentuje informację w stopce okna z dodatkową informacją odnośnie stanu aplikacji
    /// </summary>
    public class StatusLogoItem : StatusImageItem
    {
        /// <summary>
        /// Tworzy element statusu aplikacji
        /// </summary>
        public StatusLogoItem()
           : this(null, null, null)
        {
            // This is redundant with the chained constructor, which already sets Left.
            this.DockSide = "Left";
        }

        /// <summary>
        /// Tworzy element statusu aplikacji
        /// </summary>
        /// <param name="param">Parametr przekazywany do komendy</param>
        /// <param name="execute">Metoda wykonująca daną operację</param>
        /// <param name="canExecute">Funkcja określająca czy dana operacja może być wykonana</param>
        public StatusLogoItem(object param = null, Action<Object> execute = null, Func<Object, bool> canExecute = null)
            : base("SageIcon", "Sage", param, execute, canExecute)
        {

            // Overrides the Right docking set by StatusImageItem.
            this.DockSide = "Left";
        }
    }
}
