using System.Windows;

namespace PrilaDex.Common.Application.ViewModels.SideBars
{
    /// <summary>
    /// Klasa bazowa sidebarów z filtrami listy.
    /// </summary>
    public abstract class SideBarFiltersViewModel : SideBarPluginViewModel
    {
        /// <summary>
        /// Identyfikator filtra wskazanego w sidebarze; null gdy żaden nie jest wskazany.
        /// </summary>
        public abstract int? SelectedFilterId { get; }

        /// <summary>
        /// Siatka sidebara, ustawiana przez jego widok; nad nią otwiera się okno edycji filtra.
        /// </summary>
        public DependencyObject GridControl { get; set; }
    }
}
