using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает основной сервис формы, являющейся обработчиком бизнес-данных
    /// </summary>
    public interface IMetadataViewModel : IFormDataProvider, ICommandExecutor, IAttributeModificationSubscriber, IBusyIndicatorProvider
    {
        /// <summary>
        /// Сервис, предоставляющий возможность вызова команд
        /// </summary>
        CommandsManager CommandsManager { get; }

        /// <summary>
        /// Сервис, предоставляющий возможность встроенных изменений атрибутов UIItem
        /// </summary>
        AttributeModificationManager AttributeModificationManager { get; }

        /// <summary>
        /// Сервис для расчета выражений
        /// </summary>
        ExpressionsManager ExpressionsManager { get; }

        /// <summary>
        /// Кэш формы
        /// </summary>
        IFormCache Cache { get; }
    }
}
