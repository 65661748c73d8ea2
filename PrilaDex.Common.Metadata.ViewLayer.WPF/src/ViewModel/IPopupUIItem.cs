namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// A form item that opens its content (a form item of type T, e.g. a grid) in a popup.
    /// </summary>
    public interface IPopupUIItem<out T> where T : UIItem
    {
        T Content { get; }
    }
}
