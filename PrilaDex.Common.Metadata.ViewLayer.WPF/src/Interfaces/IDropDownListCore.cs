using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает базовый компонент, который может раскрывать POPUP с возможностью расширения
    /// </summary>
    public interface IDropDownListCore : ILoadDataInUIItem
    {
        /// <summary>
        /// Outer collection, содержащая записи
        /// </summary>
        object ItemsSource { get; set; }

        /// <summary>
        /// Имя поля значения выпадающего списка
        /// </summary>
        string ValueMember { get; set; }

        /// <summary>
        /// Имя поля, отображаемое в выпадающем списке
        /// </summary>
        string DisplayMember { get; set; }

        /// <summary>
        /// Наименование данных на <see cref="IFormDataProvider.RootUIItem"/>
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Путь до данных
        /// </summary>
        string XPath { get; }

        /// <summary>
        /// Путь до данных для UI
        /// </summary>
        string XPathUI { get; }

        /// <summary>
        /// Определяет, может ли пользователь изменять текст в UI-комбобоксе
        /// </summary>
        bool? IsTextEditable { get; }

        /// <summary>
        /// Данные будут отображены в <see cref="ComboBox"/>, автоматически при подгрузке данных
        /// </summary>
        bool? AutoPopup { get; }

        /// <summary>
        /// Связь с метаданными на сервере, можно получить подробную информацию о данных
        /// </summary>
        DataRelation DataRelation { get; }

        /// <summary>
        /// Доп. кнопки
        /// </summary>
        ObservableCollection<ButtonItem> DropButtonItems { get; }

        /// <summary>
        /// Параметры фильтрации данных из <see cref="ItemsSource"/>
        /// </summary>
        object FilterCriteria { get; set; }

        /// <summary>
        /// Текущий элемент выпадающего списка
        /// </summary>
        object SelectedItem { get; set; }

        /// <summary>
        /// Минимальная ширина параметров
        /// </summary>
        double PopupMinWidth { get; set; }

        /// <summary>
        /// Declared without documentation; nothing here defines its value.
        /// </summary>
        string NextFieldName { get; }

        /// <summary>
        /// Определяет, что ресурсоёмко загружать данные в компонент срау же, необходимо отложить загрузку данных в момент раскрытия выподающего списка
        /// </summary>
        bool IsHeavy { get; }

        /// <summary>
        /// Шаблон отображения элемента в выпадающем списке
        /// </summary>
        string ItemTemplate { get; }

        /// <summary>
        /// Делегат для создания кнопки по умолчанию, предназначен для расширения функционала кнопки извне компонента
        /// </summary>
        Func<IDropDownListCore, UIDataOperation, ICommand> CreateDefaultCommand { get; set; }

        /// <summary>
        /// Получает элемент выпадающего списка по значению
        /// </summary>
        /// <param name="value">Значение</param>
        /// <returns>Элемент выпадающего списка</returns>
        object GetItemByValue(object value);
    }

    /// <summary>
    /// A drop-down list that can keep a display source separate from the set of selectable ids.
    /// UpdateCachedIds accepts either a single id or a sequence of ids. Consumers learn that
    /// DisplayItemsSource was replaced through DisplayItemsSourceChanged. ConfigureGridRow styles a
    /// row of ParentGrid by its index, according to the filters that were applied.
    /// HasDistinctDisplayAndSelectionSources and HasDistinctDisplayAndSelectionFilters report
    /// whether the display side and the selection side differ.
    /// </summary>
    public interface IDropWithDisplayAndSelectionSources : IDropDownListCore, ILoadDataInUIItem
    {
        /// <summary>
        /// Журнал, в котором используется этот контрол
        /// </summary>
        GridUIItem ParentGrid { get; }

        /// <summary>
        /// Источник данных выпадающего списка
        /// </summary>
        IEnumerable DisplayItemsSource { get; }

        /// <summary>
        /// Определяет, есть ли у выпадающего списка отдельный источник данных <see cref="DisplayItemsSource"/>
        /// </summary>
        bool HasDistinctDisplayAndSelectionSources { get; }

        /// <summary>
        /// Определяет, есть ли у выпадающего списка различные фильтры для отображения данных и множества ключей
        /// </summary>
        bool HasDistinctDisplayAndSelectionFilters { get; }

        /// <summary>
        /// Обновляет кэш выделенных Id
        /// </summary>
        /// <param name="id">Выделенный Id</param>
        void UpdateCachedIds(object id);

        /// <summary>
        /// Обновляет кэш выделенных Id
        /// </summary>
        /// <param name="ids">Выделенные Id</param>
        void UpdateCachedIds(IEnumerable ids);

        /// <summary>
        /// Устанавливает текущий Id
        /// </summary>
        /// <param name="id">Id</param>
        void SetCurrentId(object id);

        /// <summary>
        /// Событие изменения <see cref="DisplayItemsSource"/>
        /// </summary>
        event EventHandler DisplayItemsSourceChanged;

        /// <summary>
        /// Настраивает стиль строки по примененным фильтрам
        /// </summary>
        void ConfigureGridRow(int rowIndex);
    }
}
