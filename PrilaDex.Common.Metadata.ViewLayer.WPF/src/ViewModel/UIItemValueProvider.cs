/*
 * Resolves the values of properties and functions named in filter expressions for one form item,
 * reading them through the form data provider. A property is looked up first as a variable, then
 * as a field addressed by an XPath relative to the item.
 */
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    internal class UIItemValueProvider : IValueProvider
    {
        #region Fields

        private readonly UIItem uIItem;
        private readonly IFormDataProvider dataProvider;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Tworzy nową instancję klasy <see cref="UIItemValueProvider"/>.
        /// </summary>
        public UIItemValueProvider(UIItem uIItem, IFormDataProvider dataProvider)
        {
            this.uIItem = uIItem;
            this.dataProvider = dataProvider;
        }

        #endregion Constructors

        public object Get(PropertyExpression property)
        {
            // Without a data provider every property resolves to null.
            if (dataProvider == null) return null;
            if (dataProvider.TryGetVariableValue(property.Name, out var value)) return value;

            // A complex item is the base for its own members; a simple field uses its parent path,
            // so names refer to its siblings. Dots become path separators: "Address.City" is
            // joined as Address, Separator, City.
            var parent = uIItem is ComplexUIItem ? uIItem.XPath : uIItem.XPath.Parent();
            parent = XPathExtensions.JoinWithRoot(parent, property.Name.Replace(".", XPathExtensions.Separator));

            return dataProvider.GetValueByXPath(parent);
        }

        /// <summary>
        /// Also null without a provider; the argument is passed on as text.
        /// </summary>
        public object Get(FunctionExpression function) => dataProvider?.InvokeDataFunction(function.Name, function.Argument?.ToString());
    }
}
