using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает компонент для выбора значения из иерархического списка
    /// </summary>
    public interface ILabelWithValueAndLookupWithTree : ILabelWithValueAndDropDownList, IDropDownListCore, ILoadDataInUIItem
    {
        /// <summary>
        /// Имя поля для построения иерархии (представляет ссылку на родителя)
        /// </summary>
        string ParentFieldName { get; }
    }
}
