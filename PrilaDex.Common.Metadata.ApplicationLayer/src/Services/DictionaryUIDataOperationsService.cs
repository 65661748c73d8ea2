/*
 * Serves one data operation for the dictionary element data path: GetOperations offers
 * OpenDictionary only for the path in DataXPaths, GetOperation and CanExecuteOperation look it up
 * by name, and ExecuteOperation, after the same check, finds the dictionary Guid in the Filters
 * parameter, turns it into an id through the repository and opens the element dialog through the
 * UI service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    /// <summary>
    /// OpenDictionary, the "Słownik" button of a custom dictionary field: shows the element dialog of the dictionary that
    /// the operation's filters name by Guid (as a read of the elements names it) and gives back the chosen element.
    /// </summary>
    public class DictionaryUIDataOperationsService : IDataOperationsService
    {
        public const string OpenDictionary = nameof(OpenDictionary);

        /// <summary>
        /// Lazy, so the dialog service and the repository are created only when ExecuteOperation
        /// gets past both of its checks.
        /// </summary>
        private readonly Lazy<IDictionaryUIService> dictionaryUIService;
        private readonly Lazy<IDictionaryRepository> dictionaryRepository;

        public DictionaryUIDataOperationsService(Lazy<IDictionaryUIService> dictionaryUIService, Lazy<IDictionaryRepository> dictionaryRepository)
        {
            this.dictionaryUIService = dictionaryUIService;
            this.dictionaryRepository = dictionaryRepository;
        }

        /// <summary>
        /// Builds a new one-item array on each read: the root joined with DictionaryElement, the
        /// only path that gets the operation.
        /// </summary>
        public static IList<string> DataXPaths => new[] { XPathExtensions.JoinWithRoot("DictionaryElement") };

        public OperationResult CanExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            return new OperationResult(operationArgs, GetOperation(operationArgs.DataXPath, operationArgs.OperationName) != null);
        }

        public OperationResult ExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            if (GetOperation(operationArgs.DataXPath, operationArgs.OperationName) == null)
            {
                return new OperationResult(operationArgs, $"Operacja '{operationArgs.OperationName}' dla danych '{operationArgs.DataXPath}' nie jest zaimplementowana", MessageSeverity.Error);
            }

            var dictionaryGuid = Guid.Empty;
            // A missing Filters parameter gives an empty loop and ends in the no-dictionary error
            // below.
            foreach (var filter in operationArgs.GetParam<Filter[]>("Filters", null) ?? new Filter[0])
            {
                if (filter is RelatedDataFilter && !string.IsNullOrEmpty(filter.Value)
                    && ODataParseHelper.TryParseSimpleComparisonExpression(filter.Value, out var expression)
                    && string.Equals(expression.Field?.Value, "Guid", StringComparison.OrdinalIgnoreCase))
                {
                    // Every matching filter writes dictionaryGuid, so the last one wins; a match
                    // whose value is not a Guid resets it to Guid.Empty, so a good Guid followed
                    // by an unparsable one also ends in the error.
                    Guid.TryParse(expression.Value, out dictionaryGuid);
                }
            }
            if (dictionaryGuid == Guid.Empty)
            {
                return new OperationResult(operationArgs, "Nie wskazano słownika", MessageSeverity.Error);
            }

            string selectedElement;
            var chosen = dictionaryUIService.Value.ShowElementDictDialog(dictionaryRepository.Value.GetDictionaryIdByGuid(dictionaryGuid), out selectedElement);
            // The dialog's result is a bool?; null or false both give a null value, and only true
            // passes the selected element on.
            return new OperationResult(operationArgs, chosen == true ? selectedElement : null);
        }

        public IList<DataOperation> GetOperations(string dataXPath)
        {
            return DataXPaths.Contains(dataXPath)
                ? new List<DataOperation> { new UIDataOperationExt(dataXPath, OpenDictionary, "Słownik", string.Empty, tags: new[] { "Dictionary" }) }
                : new List<DataOperation>();
        }

        public DataOperation GetOperation(string dataXPath, string operationName)
        {
            return GetOperations(dataXPath).GetOperationByName(operationName);
        }
    }
}
