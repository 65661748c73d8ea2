using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает исполнитель операции формы
    /// </summary>
    public interface ICommandExecutor
    {
        /// <summary>
        /// Определяет, что можно выполнить операцию для UIItem
        /// </summary>
        /// <param name="uiItem">UIItem на котором была вызвана операция</param>
        /// <param name="operation">Операция, которая вызвана на исполнение UIItem</param>
        /// <returns>True - операция может быть выполнена, False - операция не может быть выполнена</returns>
        bool CanExecuteOperation(UIItem uiItem, DataOperation operation);

        /// <summary>
        /// Выполняет операцию UIItem с параметрами
        /// </summary>
        /// <param name="uiItem">UIItem на котором была вызвана операция</param>
        /// <param name="operation">Операция, которая вызвана на исполнение UIItem</param>
        void ExecuteOperation(UIItem uiItem, DataOperation operation);

        /// <summary>
        /// Выполняет операцию для UIItem
        /// </summary>
        /// <param name="uiItem">UIItem на котором была вызвана операция</param>
        /// <param name="operationName">Имя операции</param>
        /// <param name="tags">Тэги передаваемые в <see cref="ExecuteOperationArgs"/></param>
        /// <returns>True - операция вызвана на исполнение, False - операции нет в таблице операций</returns>
        bool ExecuteOperation(UIItem uiItem, string operationName, object tags = null);

        /// <summary>
        /// Выполняет операцию по имени
        /// </summary>
        /// <param name="operationName">Имя операции</param>
        /// <param name="dataXPath">XPath данных, контролируемых операцией, если оно не будет указано,
        ///  будет использован <see cref="IFormDataProvider.RootUIItem"/></param>
        /// <param name="tags">Тэги передаваемые в <see cref="ExecuteOperationArgs"/></param>
        /// <returns>True - операция вызвана на исполнение, False - операции нет в таблице операций</returns>
        bool ExecuteOperation(string operationName, string dataXPath = null, object tags = null);

        /// <summary>
        /// Выполняет операцию
        /// </summary>
        /// <param name="args">Параметры выполнения операции</param>
        /// <param name="errorHandling">True - если во время выполнения будет ошибка, то будет выведено окно ошибки</param>
        /// <returns>Результаты выполнения операции</returns>
        OperationResult ExecuteOperation(ExecuteOperationArgs args, bool errorHandling);

        /// <summary>
        /// Создаёт параметры для передачи в операцию
        /// </summary>
        /// <param name="operationName">Имя операции</param>
        /// <param name="uiItem">UIItem на котором была вызвана операция</param>
        /// <param name="inputParams">Входные параметры</param>
        /// <returns>Параметры выполнения операции</returns>
        ExecuteOperationArgs CreateExecuteOperationArgs(string operationName, UIItem uiItem, Dictionary<string, object> inputParams);
    }
}
