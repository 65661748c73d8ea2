namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public partial class UIItem
    {
        /// <summary>
        /// An item without data or metadata (e.g. the root the form hangs its items on).
        /// </summary>
        public UIItem()
            : this(null, null, null, null)
        {
        }

        /// <summary>
        /// Whether the item is disposed (for the item walks of this part, e.g. GetAllUIItemsOfType).
        /// </summary>
        internal bool IsItemDisposed => IsDisposed;
    }
}
