/*
 * Compiles the calculated-field expressions found in UI metadata and recomputes their values when
 * the data they reference changes. RegisterExpression builds C# code from the expression text and
 * its referenced fields. It compiles that code once per distinct code text into a shared static
 * cache, then wraps the item in an ExpressionItem whose RaiseAction runs the calculation. An item
 * without a compiled assembly is calculated instead by a server "CalculateExpression" operation.
 * For an item inside a grid row, the calculation runs per row index, either for every row or only
 * for the rows named by the changed variables, and each result is written back through
 * DataProvider only when its type matches the item's value type.
 */
using Microsoft.Extensions.Logging;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class ExpressionsManager : CalculatingConditionsManager
    {
        private readonly ILogger<ExpressionsManager> _logger;

        public ExpressionsManager(ILogger<ExpressionsManager> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Returns false when the item has no referenced fields, or when code creation or
        /// compilation throws; that error is logged, not rethrown. An item with referenced fields
        /// but empty expression text is still registered with a null assembly, so it is calculated
        /// by the server operation.
        /// </summary>
        public bool RegisterExpression(UIItem uiItem, ICommandExecutor commandExecutor)
        {
            if (uiItem.Metadata?.CalculatedExpression?.ReferencedFields?.Any() == true)
            {
                Assembly assembly = null;

                if (!string.IsNullOrEmpty(uiItem.Metadata.CalculatedExpression.Expression))
                {
                    try
                    {
                        //kompilacja wyrażenia i dodanie go od centralnego managera wyrażeń
                        var code = ExpressionCreator.CreateCode(uiItem.Metadata.CalculatedExpression.Expression,
                            uiItem.Metadata.CalculatedExpression.ReferencedFields.Select(x => (x.DataType, x.Name)),
                            uiItem.DataValueType);
                        // The cache key is the whole generated code, so items with the same
                        // expression, field types, field names and result type reuse one assembly.
                        // If Compile throws, GetOrAdd stores nothing and the exception reaches the
                        // catch below.
                        assembly = _cache.GetOrAdd(code, key => ExpressionCreator.Compile(key));
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"Kompilacja wyrażenia '{uiItem.Metadata.CalculatedExpression.Expression}' zawiera błędy.{Environment.NewLine}{ex.Message}");
                        return false;
                    }
                }

                var item = new ExpressionItem(uiItem, assembly);
                item.RaiseAction = (variables) =>
                {
                    // The guard key is the indexless XPath, so all rows of one collection
                    // expression share a single guard.
                    string xPath = item.GetXPath(null!);
                    // Nothing runs in cache mode. A raise for an XPath that is still being
                    // calculated is ignored, which stops a write-back from recursing into the same
                    // expression.
                    if (!DataProvider.IsCacheMode && !_processingXPaths.ContainsKey(xPath))
                    {
                        try
                        {
                            _processingXPaths[xPath] = true;

                            // Null here means every row; the indexes are used only for collection
                            // items.
                            IList<int>? indexes = item.GetCollectionIdexes(variables);
                            if (!item.IsCollectionElement)
                            {
                                Execute(item, commandExecutor, null);
                                return;
                            }

                            ExecuteCollection(item, commandExecutor, indexes);

                        }
                        finally
                        {
                            // Removal sits in finally so that an exception from the calculation
                            // does not leave this XPath blocked for good.
                            _processingXPaths.TryRemove(xPath, out bool val);
                        }


                    }
                };

                AddItem(item, new string[] { });

                return true;
            }

            return false;
        }

        /// <summary>
        /// Per-instance set of XPaths whose calculation is running now; only the keys matter.
        /// </summary>
        private readonly ConcurrentDictionary<string, bool> _processingXPaths = new ConcurrentDictionary<string, bool>();
        /// <summary>
        /// A condition item with no conditions of its own. Its variables come from the referenced
        /// fields in Prepere, and Execute chooses between the compiled assembly and the server
        /// operation.
        /// </summary>
        protected class ExpressionItem : CalculatingConditionsManager.ConditionItem
        {
            protected override IEnumerable<string> Conditions => Enumerable.Empty<string>();

            private IEnumerable<ExpressionField> Fields => Parent.Metadata.CalculatedExpression.ReferencedFields;
            private Assembly Assembly { get; set; }
            /// <summary>
            /// True when the item's Parent sits two levels below a GridUIItem, that is, it is a
            /// field of a grid row element.
            /// </summary>
            public bool IsCollectionElement => Parent.Parent?.Parent is GridUIItem;
            public string CollectionElementName => IsCollectionElement ? Parent.Parent.Name : null;
            public string CollectionRootXPath => IsCollectionElement ? Parent.Parent.Parent.XPath : null;

            private string XPath { get; set; }
            private string ParentXPath { get; set; }

            public ExpressionItem(UIItem uiItem, Assembly assembly) : base(uiItem)
            {
                Assembly = assembly;
                IsDirty = false;
                // Indexes are stripped so XPath names the field in every row; ParentXPath is then
                // the indexless row path used to match variables and sibling fields.
                XPath = uiItem.XPath.RemoveElementIndexes();
                ParentXPath = XPath.Parent();
            }

            /// <summary>
            /// Pobiera xpath elementu z uwzglednieniem konkretnego indexu
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public string GetXPath(int? index)
            {
                // With no index, or outside a collection, the indexless XPath is returned.
                // Otherwise the Parent's XPath gets the row element's index, so index 2 addresses
                // the second row.
                if (!IsCollectionElement || !index.HasValue)
                    return XPath;

                return Parent.XPath.SetElementIndex(CollectionElementName, index.Value);
            }

            /// <summary>
            /// Maps changed variable XPaths to the 1-based row indexes to recalculate. Null means
            /// every row and is returned when the item is outside a collection, there are no
            /// variables, any variable passes IsVariable, or any variable lies outside ParentXPath.
            /// A variable without a row index counts as row 1, and indexes 3, 1, 3 give [1, 3].
            /// </summary>
            public IList<int>? GetCollectionIdexes(IList<string> variables)
            {
                if (!IsCollectionElement || variables == null || !variables.Any() || variables.Any(x => IsVariable(x)))
                    return null;

                List<int> result = new List<int>();
                foreach (var variable in variables)
                {
                    if (!variable.StartsWith(ParentXPath))
                        return null;

                    int index = variable.GetElementIndex(CollectionElementName);
                    result.Add(index < 0 ? 1 : index); //nie ma elementu numerowanego indeksem lub nie posiada indexu
                }

                if (!result.Any())
                    return null;

                return result.Distinct().OrderBy(x => x).ToList();
            }

            public override bool Prepere(CalculatingConditionsManager manager)
            {
                foreach (ExpressionField field in Fields)
                {
                    //we need to update variables with index
                    string[] variable = field.XPath?.Split(new[] { XPathExtensions.Separator }, StringSplitOptions.RemoveEmptyEntries)?.Skip(1)?.ToArray();
                    if (variable != null && variable.Any())
                        AddVariable(string.Join(".", variable));
                }

                return true;
            }

            /// <summary>
            /// Values are read in ReferencedFields order, the same order in which the fields were
            /// handed to CreateCode.
            /// </summary>
            private object[] GetInputParameters(IFormDataProvider dataProvider, int? index)
            {
                List<object> result = new List<object>();

                foreach (var field in Fields)
                {
                    var xpath = field.XPath;

                    //we need to check index at depends on parent
                    if (IsCollectionElement && index.HasValue && string.Equals(ParentXPath, field.XPath.Parent()))
                        xpath = field.XPath.SetElementIndex(CollectionElementName, index.Value);

                    result.Add(dataProvider.GetValueByXPath(xpath));
                }

                return result.ToArray();
            }

            private object? ExecuteExpression(IFormDataProvider dataProvider, int? index)
            {
                object[] parameters = GetInputParameters(dataProvider, index);
                object? value = ExpressionCreator.Execute(Assembly, parameters);

                return value;
            }

            private object? ExecuteOperation(IFormDataProvider dataProvider, ICommandExecutor commandExecutor, int? index)
            {
                // Index becomes zero-based, so row 3 is sent as 2, while a null index stays null.
                CalculationOperationParams param = new CalculationOperationParams()
                {
                    Name = Parent.Name,
                    XPath = GetXPath(index),
                    Index = index - 1,
                    ReferencedValues = GetInputParameters(dataProvider, index)
                };
                // The row index is stripped again, so the result is looked up by the indexless
                // XPath whichever row was calculated.
                param.XPath = param.XPath.RemoveElementIndexes();

                var args = commandExecutor.CreateExecuteOperationArgs("CalculateExpression", null, new Dictionary<string, object>
                {
                    { "CalculatationParams", param }
                });

                var results = commandExecutor.ExecuteOperation(args, false);
                // A null result, missing ResultValues or no entry for the XPath all give null,
                // which the manager's Execute then discards.
                if (results?.ResultValues?.TryGetValue(param.XPath, out object? val) == true)
                {
                    return val;
                }

                return null;
            }

            public object? Execute(IFormDataProvider dataProvider, ICommandExecutor commandExecutor, int? index)
            {
                // An assembly exists only when the expression text was non-empty and compiled;
                // otherwise the server does the calculation.
                if (Assembly != null)
                    return ExecuteExpression(dataProvider, index);

                return ExecuteOperation(dataProvider, commandExecutor, index);
            }
        }

        #region Collection expressions

        private void ExecuteCollection(ExpressionItem item, ICommandExecutor commandExecutor, IList<int>? indexes)
        {
            //obliczenia trzeba przeprowadzić dla każdego elementu kolekcji
            XElement? root = DataProvider.GetValueByXPath(item.CollectionRootXPath) as XElement;

            // A missing root, or a value that is not an XElement, gives size 0, and then no row is
            // calculated.
            int size = root?.Elements(item.CollectionElementName)?.Count() ?? 0;

            // Row indexes are 1-based, matching XPath element indexes.
            for (int i = 1; i <= size; i++)
            {
                //sprawdzamy indexy tylko jeżeli pojawiły się zmienne lokalne w tym wyrażeniu
                if (indexes == null || indexes.Contains(i))
                    Execute(item, commandExecutor, i);
            }
        }

        private void Execute(ExpressionItem item, ICommandExecutor commandExecutor, int? index)
        {
            object? value = item.Execute(DataProvider, commandExecutor, index);

            //sprawdzamy czy zwrócona wartość jest typu oczekiwanego, jeżeli nie to wywalamy obliczenia i nie ustawiamy wartości
            if (value?.GetType() == item.Parent.DataValueType)
            {
                string xpath = item.GetXPath(index);
                DataProvider.SetValueByXPath(xpath, value, true);
            }
        }

        #endregion


        /// <summary>
        /// The field is static, so compiled assemblies are shared by every ExpressionsManager;
        /// nothing in this class removes entries.
        /// </summary>
        private static ConcurrentDictionary<string, Assembly?> _cache = new ConcurrentDictionary<string, Assembly?>();
    }
}
