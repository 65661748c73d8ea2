using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает подписчик на изменение атрибутов UIItem
    /// </summary>
    public interface IAttributeModificationSubscriber
    {
        /// <summary>
        /// Проверяет, может ли подписчик модифицировать атрибут
        /// </summary>
        /// <param name="parameters">Параметры подписчика на изменения атриботов</param>
        /// <returns>True - можно модифицировать атрибут, False - нельзя модифицировать атрибут</returns>
        bool CanModifyAttribute(Dictionary<string, object> parameters);
        /// <summary>
        /// Модифицирует атрибут
        /// </summary>
        /// <param name="attribute">Имя атрибута</param>
        /// <param name="value">Новое значение атрибута</param>
        /// <param name="parameters">Параметры подписчика на изменения атриботов</param>
        /// <returns>True - с изменением атрибутов подписчик был согласен</returns>
        bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters);
    }
}
