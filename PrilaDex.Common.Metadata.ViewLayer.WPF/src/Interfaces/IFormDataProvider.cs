using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает манагер данных формы
    /// </summary>
    public interface IFormDataProvider
    {
        /// <summary>
        /// Режим кэширования
        /// </summary>
        bool IsCacheMode { get; }
        /// <summary>
        /// Имя формы
        /// </summary>
        string DataName { get; }
        /// <summary>
        /// Корень формы, содержит все запрашиваемые данные
        /// </summary>
        ComplexUIItem RootUIItem { get; }
        /// <summary>
        /// Определяет, что это форма с новыми данными
        /// </summary>
        bool IsNewData { get; }
        /// <summary>
        /// Определяет, яаляется ли форма режима редактирования
        /// </summary>
        bool IsEditMode { get; }
        /// <summary>
        /// Код модуля Metadata в котором находится форма
        /// </summary>
        string ModuleCode { get; }

        /// <summary>
        /// Получает значения данных по XPath
        /// </summary>
        /// <param name="xPath">Путь до данных</param>
        /// <returns>Значение данных</returns>
        object GetValueByXPath(string xPath);
        /// <summary>
        /// Устанавливает данные по XPath
        /// </summary>
        /// <param name="xPath">Путь до данных</param>
        /// <param name="value">Значение данных</param>
        /// <param name="includeUI">Определяет, что <paramref name="value"/> является <see cref="UIItem"/></param>
        void SetValueByXPath(string xPath, object value, bool includeUI);

        /// <summary>
        /// Разделитель имён
        /// </summary>
        string NameSeparator { get; }
        /// <summary>
        /// Получает значение данных по имени
        /// </summary>
        /// <param name="name">Имя данных</param>
        /// <returns>Значение данных</returns>
        object GetValueByName(string name);
        /// <summary>
        /// Определяет, что у формы есть разрешения сохранять/удалять данные
        /// </summary>
        /// <param name="name">Наименование разрешения (создать или удалить)</param>
        /// <returns>True - есть разрешения, False - нет разрешений</returns>
        bool IsPermission(string name);

        /// <summary>
        /// Получает данные о разрешениях формы
        /// </summary>
        /// <param name="name">Наименование разрешения (создать или удалить)</param>
        /// <returns>Данные о разрешениях формы</returns>
        PermissionData GetPermission(string name);

        /// <summary>
        /// Получает значение входного параметра рабочего модуля
        /// </summary>
        /// <param name="parameter">Имя входного параметра</param>
        /// <returns>Значение входного параметра</returns>
        object GetWorkParameterValue(string parameter);

        /// <summary>
        /// Получает данные словаря по имени
        /// </summary>
        /// <param name="name">Имя данных словаря</param>
        /// <returns>Значение данных словаря</returns>
        object GetDictValue(string name);

        /// <summary>
        /// Вызывает дата функцию по имени
        /// </summary>
        /// <param name="function">Имя дата функции</param>
        /// <param name="parameter">Входной параметр</param>
        /// <returns>Результат выполнения дата функции</returns>
        object InvokeDataFunction(string function, string parameter);

        /// <summary>
        /// Сервис перевода перечислений в локальные строки 
        /// </summary>
        IEnumValueProvider EnumValueProvider { get; }

        /// <summary>
        /// Получает пользовательскую переменную формы по имени
        /// </summary>
        /// <param name="name">Имя пользовательской переменной</param>
        /// <param name="value">Пользовательская переменная формы</param>
        /// <returns>True - пользовательская переменная была найдена в форме, False - пользоватеьская переменная не была найдена в форме</returns>
        bool TryGetVariableValue(string name, out object value);

        /// <summary>
        /// Загружает данные для словарных элементов
        /// </summary>
        /// <param name="values">Данные для словарных элементов</param>
        void StoreDictionaryValues(System.Collections.Generic.Dictionary<string, object> values);

        /// <summary>
        /// Loaded form data, exposed as object; callers have to cast it to its actual type.
        /// </summary>
        object LoadedData { get; }
    }
}
