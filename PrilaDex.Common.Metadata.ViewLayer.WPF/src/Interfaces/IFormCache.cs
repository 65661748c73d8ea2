namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает интерфейс сервиса кэширования различных данных
    /// </summary>
    public interface IFormCache
    {
        /// <summary>
        /// Получает данные из кэша
        /// </summary>
        /// <typeparam name="T">Тип объекта данных</typeparam>
        /// <param name="key">Ключ объекта в кэше</param>
        /// <param name="val">Полученный объект из кэша</param>
        /// <returns>True - объект успешно найден и получен, False - объект не найден в кэше</returns>
        bool TryGetCacheValue<T>(string key, out T val) where T : class;

        /// <summary>
        /// Добавить данные в кэш
        /// </summary>
        /// <typeparam name="T">Тип объекта данных</typeparam>
        /// <param name="key">Ключ объекта в кэше</param>
        /// <param name="val">Добавляемый объект</param>
        void AddCacheValue<T>(string key, T val) where T : class;

        /// <summary>
        /// Очистка кэша
        /// </summary>
        /// <param name="key">Ключ объекта в кэше</param>
        void ClearCache(string key = null);
    }
}
