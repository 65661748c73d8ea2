using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Определяет делегат для получения UIItem по XPath
    /// </summary>
    /// <param name="xPath">XPath до данных на RootUIItem</param>
    /// <returns>Найденные UIItem</returns>
    public delegate IEnumerable<UIItem> GetUIItemsByXPathDelegate(string xPath);

    /// <summary>
    /// Описывает подписчика на получение сервисов после создания UIItem
    /// </summary>
    public interface IPrepareUIItemAfterCreate
    {
        /// <summary>
        /// Устанавливает значения сервисов, получает нужную информацию и регистрируется на события сервиса
        /// </summary>
        /// <param name="dataNotificationsService">Сервис уведомлений данных</param>
        /// <param name="dataMetadataService">Сервис работы с данными</param>
        /// <param name="customFieldsService">Сервис информации о настраиваемых полях</param>
        /// <param name="getUIItemsByXPathDelegate">Делегат для получения UIItem по XPath</param>
        void PrepareAfterCreate(IDataNotificationsService dataNotificationsService, IDataMetadataService dataMetadataService, ICustomFieldsService customFieldsService, GetUIItemsByXPathDelegate getUIItemsByXPathDelegate);
        
        /// <summary>
        /// Отписывается от событий сервиса
        /// </summary>
        /// <param name="dataNotificationsService">Сервис уведомлений данных</param>
        void UnregisterNotifications(IDataNotificationsService dataNotificationsService);
    }

    /// <summary>
    /// Подписчик на получение дополнительной информации после подгрузки данных
    /// </summary>
    public interface IPrepareUIItemAfterDataLoad
    {
        /// <summary>
        /// Получает дополнительную информацию после подгрузки данных
        /// </summary>
        /// <param name="dataProvider">Сервис работы с данными</param>
        /// <param name="xPath">XPath до данных на RootUIItem</param>
        void PrepareAfterDataLoad(IFormDataProvider dataProvider, string xPath);
    }
}
