using PrilaDex.Common.Metadata.ApplicationLayer.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает отображение текста в виде гиперссылок
    /// </summary>
    public interface ILabelWithHyperlinkValueItem
    {
        /// <summary>
        /// Тип гиперссылки
        /// </summary>
        HyperlinkType HyperlinkType { get; }
    }
}
