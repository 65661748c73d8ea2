/*
 * A read-only view of one navigation entry: its title, its command and parameter, its sort order,
 * its foreground brush, and its active and visible flags.
 */
using System.Windows.Input;
using System.Windows.Media;

namespace PrilaDex.Navigation.Interfaces
{
    public interface INavigationItem
    {
        bool IsActive { get; }
        bool IsVisible { get; }
        string Title { get; }
        ICommand NavigateCommand { get; }
        object CommandParameter { get; }
        double Order { get; }
        SolidColorBrush Foreground { get; }
    }
}
