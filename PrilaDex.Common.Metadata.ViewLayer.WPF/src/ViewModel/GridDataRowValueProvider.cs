/*
 * Resolves names in compiled rule expressions for one row. Property names try the data provider's
 * variables first, then provider lookup for names containing its separator, and finally the row's
 * own column; function calls go to the provider.
 */
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    internal class GridDataRowValueProvider : IValueProvider
    {
        private GridDataRow Row { get; }

        public GridDataRowValueProvider(GridDataRow row)
        {
            this.Row = row;
        }

        public object Get(PropertyExpression property)
        {
            if (this.Row.DataProvider != null)
            {
                if (this.Row.DataProvider.TryGetVariableValue(property.Name, out var value))
                {
                    return value;
                }
                else if(property.Name.Contains(Row.DataProvider.NameSeparator))
                {
                    return this.Row.DataProvider.GetValueByName(property.Name);
                }
            }

            // Reached when there is no provider or neither lookup applies; DataRow's indexer
            // throws if no column has this name.
            return this.Row[property.Name];
        }

        public object Get(FunctionExpression function)
        {
            var argument = function.Argument.ToString();

            // Null when the row has no data provider.
            return this.Row.DataProvider?.InvokeDataFunction(function.Name, argument);
        }
    }
}
