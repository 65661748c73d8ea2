namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает компонент поиска и его интерфейс для расширения 
    /// </summary>
    public interface IRefreshableServerModeLabelWithValueAndDropDownList : IServerModeLabelWithValueAndDropDownList, IDropWithDisplayAndSelectionSources, IDropDownListCore, ILoadDataInUIItem
    {
        /// <summary>
        /// Идентификатор кэша
        /// </summary>
        string CacheId { get; }
        
        /// <summary>
        /// Показывать кнопку обновления выпадающего списка
        /// </summary>
        bool ShowRefreshDataSourceButton { get; }
        
        /// <summary>
        /// Сервис настроек поиска
        /// </summary>
        object SearchSettingsService { get; }

        /// <summary>
        /// Необходимость перезагрузки источника данных при открытии всплывающего списка
        /// </summary>
        bool ReloadDataSourceOnPopupOpen { get; }

        /// <summary>
        /// Необходимость сброса строки поиска при открытии всплывающего списка
        /// </summary>
        bool ClearSearchStringOnPopupOpen { get; }

        /// <summary>
        /// Подгрузка данных всплывающего списка при прокручивании
        /// </summary>
        bool LazyLoadingOnPopupOpen { get; }
    }
}
