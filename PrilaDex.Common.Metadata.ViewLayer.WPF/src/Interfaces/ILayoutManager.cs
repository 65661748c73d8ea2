namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает менеджер управления компоновками компонентов
    /// </summary>
    public interface ILayoutManager
    {
        /// <summary>
        /// Имя компоновки
        /// </summary>
        string CurrentLayout { get; }

        /// <summary>
        /// Регистрирует провайдера компоновки
        /// </summary>
        /// <param name="layoutProvider">Провайдер компоновки</param>
        /// <param name="xPathUI">XPath UI для компонента с компоновкой</param>
        void Register(ILayoutProvider layoutProvider, string xPathUI);
    }
}
