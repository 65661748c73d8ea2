namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает подписчика на управление компоновкой
    /// </summary>
    public interface ILayoutSubscriber
    {
        /// <summary>
        /// Определяет, что подписчик активен для управления компоновками
        /// </summary>
        bool IsLayoutSubscriberActive { get; }

        /// <summary>
        /// Регистрация провайдера компоновки
        /// </summary>
        /// <param name="layoutProvider">Провайдер компоновки</param>
        void Register(ILayoutProvider layoutProvider);
        /// <summary>
        /// Регистрация мененджера компоновки
        /// </summary>
        /// <param name="layoutManager">Мененджер компоновки</param>
        void Register(ILayoutManager layoutManager);
    }
}
