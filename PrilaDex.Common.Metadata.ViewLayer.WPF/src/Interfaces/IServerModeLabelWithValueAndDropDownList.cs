using PrilaDex.App.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает компонент поиска
    /// </summary>
    public interface IServerModeLabelWithValueAndDropDownList : IDropWithDisplayAndSelectionSources, IDropDownListCore, ILoadDataInUIItem
    {
        /// <summary>
        /// Записи видимы
        /// </summary>
        SmartObservableCollection<UIItem> FilterItems { get; }

        /// <summary>
        /// Сортировка по умолчанию
        /// </summary>
        string DefaultSorting { get; set; }
    }
}
