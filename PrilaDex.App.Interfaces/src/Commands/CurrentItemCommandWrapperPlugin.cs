namespace PrilaDex.App.Interfaces.Commands
{
    using System.Windows.Input;

    /// <summary>
    /// A command plugin whose wrapped command acts on the current item (e.g. "edit bank account"):
    /// it runs with what it is called with (the current item, or what the view hands over for it),
    /// and cannot run while nothing is current.
    /// </summary>
    /// <typeparam name="T">The type of the items the command acts on.</typeparam>
    public class CurrentItemCommandWrapperPlugin<T> : CommandWrapperPluginBase<T>
    {
        public CurrentItemCommandWrapperPlugin(ICommand command)
            : base(command)
        {
        }

        protected override bool TryGetCommandParameter(object parameter, out object commandParameter)
        {
            commandParameter = parameter;
            return parameter != null;
        }
    }
}
