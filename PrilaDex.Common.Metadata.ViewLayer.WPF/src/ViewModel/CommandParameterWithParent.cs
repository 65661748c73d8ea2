using PrilaDex.App.Interfaces.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// The parameter a form's operation command is run with (its Parameter: e.g. the operation's
    /// input parameters) and the item it is run from.
    /// </summary>
    public class CommandParameterWithParent : CardIndexCommandParam
    {
        public object Parent { get; set; }
    }
}
