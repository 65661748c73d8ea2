namespace PrilaDex.App.Interfaces.Commands
{
    using System.Windows.Input;

    /// <summary>
    /// A command plugin of a form (the metadata renderer's toolbars and buttons) that wraps the
    /// form's own command and passes on whatever parameter it is called with. Besides what a
    /// toolbar shows of it, it carries its visibility on the toolbar and in the context menu, and
    /// tells its bindings when these or the command's executability change.
    /// </summary>
    /// <typeparam name="T">The type of the view model the command belongs to.</typeparam>
    public class CommandWrapperPlugin<T> : CommandWrapperPluginBase<T>
    {
        private bool isVisible = true;

        public CommandWrapperPlugin(ICommand command)
            : base(command)
        {
        }

        /// <summary>
        /// Whether the toolbar shows the command.
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set { SetProperty(ref isVisible, value); }
        }

        /// <summary>
        /// Asks the bindings of the command to query CanExecute again: the wrapped command raises
        /// its CanExecuteChanged (the plugin's handlers are on it).
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            var delegateCommand = WrappedCommand as Prism.Commands.DelegateCommandBase;
            if (delegateCommand != null)
                delegateCommand.RaiseCanExecuteChanged();
            else
                CommandManager.InvalidateRequerySuggested();
        }

        public void RaiseIsVisibleChanged()
        {
            OnPropertyChanged(nameof(IsVisible));
        }

        public void RaiseIsVisibleContextMenuChanged()
        {
            OnPropertyChanged(nameof(IsVisibleInContextMenu));
        }

        protected override bool TryGetCommandParameter(object parameter, out object commandParameter)
        {
            commandParameter = parameter;
            return true;
        }
    }
}
