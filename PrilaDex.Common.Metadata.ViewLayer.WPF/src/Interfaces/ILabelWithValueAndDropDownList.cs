using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает компонент со списком записей и поддержкой значения по умолчанию
    /// </summary>
    public interface ILabelWithValueAndDropDownList : IDropDownListCore, ILoadDataInUIItem
    {
        /// <summary>
        /// Function that maps an object to a new items source. It is settable, so it can be
        /// replaced from outside the component.
        /// </summary>
        Func<object, object> NewItemSourceFunc { get; set; }

        /// <summary>
        /// Определяет, можно ли выбирать значения, которых нет в списке
        /// </summary>
        bool AllowUnlistedValue { get; }

        /// <summary>
        /// Определяет, можно ли выбирать пустую строку
        /// </summary>
        bool ShowEmptyRow { get; }

        /// <summary>
        /// Определяет, можно ли передавать сообщение об изменении данных в <see cref="IFormDataProvider" /> сразу после изменений данных. 
        ///  По умолчанию данные записываются в <see cref="IFormDataProvider" /> по потере фокуса.
        /// </summary>
        bool FastUpdateMode { get; }

        /// <summary>
        /// Controls whether the text is validated while it is being typed, instead of only on
        /// commit.
        /// </summary>
        bool ValidateOnTextInput { get; }

        /// <summary>
        /// Фиксирует выбранную запись
        /// </summary>
        void CommitSelectedItem();
        
        /// <summary>
        /// Параметры сортировки
        /// </summary>
        IList<Tuple<string, bool>> SortParams { get; }

        /// <summary>
        /// Имена данных
        /// </summary>
        IList<string> DataNames { get; }

        /// <summary>
        /// Сообщает, что данные были изменены
        /// </summary>
        /// <param name="args">Параметры изменений данных</param>
        void OnDataChanged(DataNotificationEventArgs args);
        /// <summary>
        /// Открытие выпадающего списка
        /// </summary>
        Task OnPopupOpening();

        /// <summary>
        /// Получает значение компонента
        /// </summary>
        /// <returns>Значение</returns>
        object GetValue();

        /// <summary>
        /// Ищет запись по значению поля
        /// </summary>
        /// <param name="value">Значение</param>
        /// <param name="memberName">Имя поля</param>
        /// <returns>Найденная запись</returns>
        object FindItem(object value, string memberName);
    }
}
