namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает UIItem в котором можно загружать данные
    /// </summary>
    public interface ILoadDataInUIItem
    {
        /// <summary>
        /// Загружает данные
        /// </summary>
        void LoadData();
        /// <summary>
        /// Выгружает данные
        /// </summary>
        void ClearUserData();
    }
}
