namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// The parameter a form's operation command is run with, and the item it is run from.
    /// </summary>
    public class CommandParameterWithParent
    {
        public object Parameter { get; set; }

        public object Parent { get; set; }
    }
}
