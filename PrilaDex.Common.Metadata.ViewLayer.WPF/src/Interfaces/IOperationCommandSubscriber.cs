using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает подписчика на операции формы
    /// </summary>
    public interface IOperationCommandSubscriber
    {
        /// <summary>
        /// Расширяет функционал встроенной операции перед её выполнением
        /// </summary>
        /// <param name="operationArgs">Входные параметры операции</param>
        /// <returns>True - операция может продолжить выполнение, False - операция не должна быть выполнена</returns>
        bool BeforeExecute(ref ExecuteOperationArgs operationArgs);
        /// <summary>
        /// Расширяет функционал встроенной операции после её выполнения
        /// </summary>
        /// <param name="operationResult">Результаты выполнения операции</param>
        void AfterExecute(OperationResult operationResult);
    }
}
