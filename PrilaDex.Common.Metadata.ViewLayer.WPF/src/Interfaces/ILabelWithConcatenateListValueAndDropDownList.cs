using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает компонент, который может раскрывать POPUP с возможностью расширения и редактированием текста
    /// </summary>
    public interface ILabelWithConcatenateListValueAndDropDownList : ILabelWithValueAndDropDownList, IDropDownListCore, ILoadDataInUIItem
    {
        /// <summary>
        /// Caret position in the editable text, in characters. Together with SelectionLength it
        /// marks the range of text being edited.
        /// </summary>
        int SelectionStart { get; set; }
        /// <summary>
        /// Number of characters selected, counted from SelectionStart.
        /// </summary>
        int SelectionLength { get; set; }
    }
}
