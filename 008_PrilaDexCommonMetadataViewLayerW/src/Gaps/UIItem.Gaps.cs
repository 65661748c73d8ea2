namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public partial class UIItem
    {
        /// <summary>
        /// Whether the item is disposed (for the item walks of this part, e.g. GetAllUIItemsOfType).
        /// </summary>
        internal bool IsItemDisposed => IsDisposed;
    }
}
