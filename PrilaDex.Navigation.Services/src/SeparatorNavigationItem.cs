using PrilaDex.Navigation.Interfaces;
using System;

namespace PrilaDex.Navigation.Services
{
    /// <summary>
    /// Element nawigacji odpowiedzialny za rysowanie separatorów między elementami nawigacji. 
    /// </summary>
    public class SeparatorNavigationItem : BaseNavigationItem
    {
        /// <summary>
        /// Tworzy instancję elementu nawigacji
        /// </summary>
        /// <param name="isVisible">Funkcja (delegat) wyznaczający widoczność w UI</param>
        public SeparatorNavigationItem(Func<bool> isVisible = null, double order = 1000) :
            base(null, null, null, null, isVisible == null ? null : (obj) => isVisible(), order)
        {
        }
    }
}
