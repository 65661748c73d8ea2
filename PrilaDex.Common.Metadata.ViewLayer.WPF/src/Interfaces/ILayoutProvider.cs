namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает подписчик на управление компоновкой компонента
    /// </summary>
    public interface ILayoutProvider : IAttributeModificationSubscriber
    {
        /// <summary>
        /// Устанавливает компоновку из строки
        /// </summary>
        /// <param name="layout">Строка, представляющая в себе компоновку</param>
        void RestoreLayout(string layout);

        /// <summary>
        /// Получает текующую компоновку
        /// </summary>
        /// <returns>Текущая компоновка</returns>
        string GetCurrentLayout();
    }
}
