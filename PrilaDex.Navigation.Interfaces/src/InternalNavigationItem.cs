/*
 * A settable description of one internal navigation entry, keyed by title and path, with a
 * command, hot key and order. Its visibility comes from an optional delegate.
 */
using System;
using System.Windows.Input;

namespace PrilaDex.Navigation.Interfaces
{
    public class InternalNavigationItem
    {
        private Func<bool> funcVisible;

        public InternalNavigationItem()
        {
        }
        public InternalNavigationItem(string title, string path, ICommand command, Func<bool> funcVisible = null)
        {
            this.Title = title;
            this.Path = path;
            this.Command = command;
            this.funcVisible = funcVisible;
        }

        public string Title { get; set; }
        public string Path { get; set; }
        public KeyGesture HotKey { get; set; }
        public string Style { get; set; }
        public ICommand Command { get; set; }
        public object CommandParam { get; set; }
        public double Order { get; set; }
        /// <summary>
        /// Evaluated on every read; with no delegate, as after the parameterless constructor, the
        /// item is always visible.
        /// </summary>
        public bool Visible => funcVisible == null || funcVisible();
    }
}
