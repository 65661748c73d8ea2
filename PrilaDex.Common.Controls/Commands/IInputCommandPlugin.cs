using System.Collections.Generic;
using System.Windows.Input;

namespace PrilaDex.Common.Controls.Commands
{
    /// <summary>
    /// A command plugin with key bindings of its own: the form that shows it runs it when one of
    /// its key gestures is pressed.
    /// </summary>
    public interface IInputCommandPlugin
    {
        List<InputBinding> InputBindings { get; }
    }
}
