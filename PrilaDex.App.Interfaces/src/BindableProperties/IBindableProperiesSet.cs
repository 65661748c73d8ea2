/*
 * Exposes a list's current item id, selection count, filter text and WPF input bindings.
 */
using System.Windows.Input;

namespace PrilaDex.App.Interfaces.BindableProperties
{
    public interface IBindableProperiesSet
    {
        int? CurrentItemId { get; }

        int SelectedItemsCount { get; }

        string FilterString { get; set; }

        InputBindingCollection InputBindings { get; }
    }
}
