using PrilaDex.App.Interfaces.Enums;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Tracks the form state that calculation conditions depend on. Data changes are meant to be
    /// sent between BeginUpdateData and EndUpdateData. With its defaults, EndUpdateData
    /// recalculates the condition expressions, does not reload the data cache from the server, and
    /// sets the data-changed flag. SetBusinessData passes data whose effect on the conditions is
    /// not known in advance. The overload of MarkChangedBusinessData that takes paths reports
    /// changes the conditions do not depend on, each path written as
    /// Table1Name/Table2Name/FieldName. The overload without arguments reports a change that does
    /// affect them. Row numbers and selected-row counts are kept separately for each component
    /// name.
    /// </summary>
    public interface ICalculatingConditionsManager
    {
        /// <summary>
        /// Очищает все условия расчёта
        /// </summary>
        void Clear();

        /// <summary>
        /// Устанавливает параметры условий расчёта по умолчанию
        /// </summary>
        void SetInitialState();

        /// <summary>
        /// Сигнализирует о начале посылки изменений дата-контроллеру
        /// </summary>
        object BeginUpdateData();

        /// <summary>
        /// Сигнализирует об окончании посылки изменений дата-контроллеру
        /// </summary>
        /// <param name="raise">Необходимо ли вызывать перерасчёт выражений условий</param>
        /// <param name="refreshAll">Параметр проброса в дата-контроллер для перезагрузки кэша данных с сервера</param>
        /// <param name="dontUpdate">Параметр проброса в дата-контроллер для установки признака изменения данных</param>
        void EndUpdateData(bool raise = true, bool refreshAll = false, bool dontUpdate = false);

        /// <summary>
        /// Устанавливает статус редактирования для формы
        /// </summary>
        /// <param name="isEdited">True - форма в режиме редактирования, False - не в режиме редактирования</param>
        void SetEditStatus(bool isEdited);

        /// <summary>
        /// Устанавливает статус создания новых записей для формы
        /// </summary>
        /// <param name="isNew">True - форма в режиме создания новых записей, False - не в режиме создания новых записей</param>
        void SetNewStatus(bool isNew);

        /// <summary>
        /// Устанавливает флаг, что данные формы были изменены
        /// </summary>
        /// <param name="isModified">True - данные формы были изменены, False - данные формы небыли изменены</param>
        void SetModified(bool isModified);

        /// <summary>
        /// Устанавливает кол-во выделенных записей для компонента
        /// </summary>
        /// <param name="uiItemName">Имя компонента</param>
        /// <param name="count">Кол-во выделенных записей</param>
        void SetSelectedRowsCount(string uiItemName, int count);

        /// <summary>
        /// Устанавливает текущую запись для компонента
        /// </summary>
        /// <param name="uiItemName">Имя компонента</param>
        /// <param name="currentRow">Номер текущей записи</param>
        void SetCurrentRow(string uiItemName, int currentRow);

        /// <summary>
        /// Устанавливает доступность элемента связи для формы
        /// </summary>
        /// <param name="isAvailable">True - доступен, False - недоступен</param>
        void SetLinkStatus(bool isAvailable);

        /// <summary>
        /// Устанавливает доступность навигации для формы
        /// </summary>
        /// <param name="isAvailable">True - доступен, False - недоступен</param>
        void SetNavigationStatus(bool isAvailable);

        /// <summary>
        /// Устанавливает позицию навигации для формы
        /// </summary>
        /// <param name="cardIndexPosition">Позиция навигации</param>
        void SetNavigationPosition(CardIndexPosition cardIndexPosition);

        /// <summary>
        /// Устанавливает значения словаря для условий расчёта
        /// </summary>
        /// <param name="elementName">Имя элемента словаря</param>
        /// <param name="value">Значение словаря</param>
        void SetDictionaryData(string elementName, object value);

        /// <summary>
        /// Устанавливает бизнес-данные, которые неизвестно как затронут условия расчёта
        /// </summary>
        /// <param name="xPath">Путь до данных</param>
        /// <param name="value">Данные</param>
        void SetBusinessData(string xPath, object value);

        /// <summary>
        /// Сообщает, об измененных данных, которые не учитывают условия расчёта
        /// </summary>
        /// <param name="xPaths">Пути вида Table1Name/Table2Name/Table3Name/FieldName</param>
        void MarkChangedBusinessData(IEnumerable<string> xPaths);

        /// <summary>
        /// Сообщает, что что-то изменилось в бизнесс данных с артефактом в условиях расчета   
        /// </summary>
        void MarkChangedBusinessData();
    }
}
