using System.Windows;

namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// Control that hosts a card index grid.
    /// </summary>
    public interface ICardIndexControl
    {
        /// <summary>
        /// Gets the grid.
        /// </summary>
        /// <value>The grid.</value>
        /// <returns></returns>
        ICardIndexGrid Grid { get; }
        /// <summary>
        /// The underlying WPF grid control.
        /// </summary>
        DependencyObject GridControl { get;  }
    }
}
