/*
 * Exposes the status bar items as an untyped sequence for readers.
 */
using System.Collections.Generic;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IStatusItemsSource
    {
        IEnumerable<object> StatusItems { get; }
    }
}
