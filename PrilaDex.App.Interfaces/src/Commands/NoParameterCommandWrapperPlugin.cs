namespace PrilaDex.App.Interfaces.Commands
{
    using System.Windows.Input;

    /// <summary>
    /// A command plugin whose wrapped command needs no item: it runs with no parameter, whatever
    /// item is current (e.g. "new bank account").
    /// </summary>
    /// <typeparam name="T">The type of the items of the list the command stands on.</typeparam>
    public class NoParameterCommandWrapperPlugin<T> : CommandWrapperPluginBase<T>
    {
        public NoParameterCommandWrapperPlugin(ICommand command)
            : base(command)
        {
        }

        protected override bool TryGetCommandParameter(object parameter, out object commandParameter)
        {
            commandParameter = null;
            return true;
        }
    }
}
