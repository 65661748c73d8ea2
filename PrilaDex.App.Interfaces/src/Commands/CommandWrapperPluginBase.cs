namespace PrilaDex.App.Interfaces.Commands
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// A command plugin that wraps a command (usually a RoutedUICommand whose handlers a module
    /// registers with the shell) and carries what a toolbar or menu shows of it. The derived
    /// plugins decide which parameter the wrapped command gets.
    /// </summary>
    /// <typeparam name="T">The type of the items the command acts on.</typeparam>
    public abstract class CommandWrapperPluginBase<T> : ICommandPlugin<T>
    {
        private string headerInfo;
        private Orientation orientation;
        private string imageSourceName;
        private string toolbarTipContent;
        private string activeImageSourceName;
        private string disabledImageSourceName;
        private bool showCommandLabel = true;
        private bool isVisibleInContextMenu = true;

        protected CommandWrapperPluginBase(ICommand command)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));

            WrappedCommand = command;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The command is asked again whenever WPF asks the wrapped command again.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { WrappedCommand.CanExecuteChanged += value; }
            remove { WrappedCommand.CanExecuteChanged -= value; }
        }

        /// <summary>
        /// The wrapped command; card indexes read it (by name) to bind the context menu items and
        /// the key gestures of their command plugins.
        /// </summary>
        public ICommand WrappedCommand { get; }

        /// <summary>
        /// The key bindings of the command; card indexes read them (by name) for the shortcuts of
        /// their context menu.
        /// </summary>
        public List<InputBinding> InputBindings { get; } = new List<InputBinding>();

        /// <summary>
        /// Whether the card index also shows the command in its context menu.
        /// </summary>
        public bool IsVisibleInContextMenu
        {
            get { return isVisibleInContextMenu; }
            set { SetProperty(ref isVisibleInContextMenu, value); }
        }

        public string HeaderInfo
        {
            get { return headerInfo; }
            set { SetProperty(ref headerInfo, value); }
        }

        public Orientation Orientation
        {
            get { return orientation; }
            set { SetProperty(ref orientation, value); }
        }

        public string ImageSourceName
        {
            get { return imageSourceName; }
            set { SetProperty(ref imageSourceName, value); }
        }

        public string ToolbarTipContent
        {
            get { return toolbarTipContent; }
            set { SetProperty(ref toolbarTipContent, value); }
        }

        public string ActiveImageSourceName
        {
            get { return activeImageSourceName; }
            set { SetProperty(ref activeImageSourceName, value); }
        }

        public string DisabledImageSourceName
        {
            get { return disabledImageSourceName; }
            set { SetProperty(ref disabledImageSourceName, value); }
        }

        public bool ShowCommandLabel
        {
            get { return showCommandLabel; }
            set { SetProperty(ref showCommandLabel, value); }
        }

        public Type GetCommandDataType()
        {
            return typeof(T);
        }

        public bool CanExecute(object parameter)
        {
            object commandParameter;
            return TryGetCommandParameter(parameter, out commandParameter) && WrappedCommand.CanExecute(commandParameter);
        }

        public void Execute(object parameter)
        {
            object commandParameter;
            if (TryGetCommandParameter(parameter, out commandParameter))
                WrappedCommand.Execute(commandParameter);
        }

        /// <summary>
        /// Gives the parameter the wrapped command gets for the parameter this plugin was called
        /// with; false when the command cannot run with it.
        /// </summary>
        protected abstract bool TryGetCommandParameter(object parameter, out object commandParameter);

        protected void SetProperty<TValue>(ref TValue field, TValue value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<TValue>.Default.Equals(field, value))
                return;

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Tells the bindings that a property changed (also when its value is the same, to make
        /// them read it again).
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
