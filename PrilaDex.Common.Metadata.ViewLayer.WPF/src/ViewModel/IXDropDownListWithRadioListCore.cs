namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// A drop-down list whose choices can show as radio buttons: its choices and whether it is
    /// read-only (the related items of a drop-down reload on changes of these).
    /// </summary>
    public interface IXDropDownListWithRadioListCore
    {
        object ItemsSource { get; }

        bool IsReadOnly { get; }
    }
}
