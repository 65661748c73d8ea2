using System.Windows.Input;
using PrilaDex.App.Interfaces.Commands;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public class DgcCommandToolbarWrapperPlugin<T> : CommandWrapperPluginBase<T>
    {
        public DgcCommandToolbarWrapperPlugin(ICommand command)
            : base(command)
        {
        }

        /// <summary>
        /// The toolbar command runs with whatever parameter the grid gives it.
        /// </summary>
        protected override bool TryGetCommandParameter(object parameter, out object commandParameter)
        {
            commandParameter = parameter;
            return true;
        }
    }
}
