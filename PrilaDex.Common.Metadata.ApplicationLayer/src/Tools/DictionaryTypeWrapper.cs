/*
 * Wraps a value of type T that is picked from a lookup list, and maps between the stored value and
 * the text shown for it. The constructor decodes a Base64 XML relation definition that names the
 * list's data type, value field, display field and filters. Each read of the list runs a "Read"
 * operation through the metadata wrapper's data service. Before that, filters that depend on a
 * related field get their value from the wrapper's XML data. Items are then matched and read by
 * reflection on the named properties.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    public class DictionaryTypeWrapper<T> : SimpleTypeWrapper<T>, IDictionaryTypeWrapper<T>
    {
        protected DataRelation DataRelation { get; private set; }

        /// <summary>
        /// The list is fetched again on every access, not cached, so each DisplayValue get or set
        /// runs a new Read operation.
        /// </summary>
        public IEnumerable DictionaryData => ReadDictionary();

        public string ValueMember => DataRelation?.Field;

        public string DisplayMember => DataRelation?.DisplayMember;

        public string DisplayValue
        {
            get
            {
                var item = DictionaryData?.FindElemByPropertyValue(ValueMember, Value);
                var propertyInfo = item?.GetType().GetProperty(DisplayMember);
                return propertyInfo?.GetValue(item)?.ToString();
            }
            // If no item has this display text, or the item's value field is null, Value is left
            // unchanged.
            set
            {
                var item = DictionaryData?.FindElemByPropertyValue(DisplayMember, value);
                var propertyInfo = item?.GetType().GetProperty(ValueMember);
                var rawValue = propertyInfo?.GetValue(item);
                if (rawValue != null)
                    Value = (T)rawValue;
            }
        }

        public DictionaryTypeWrapper(string dictionaryDefinition)
        {
            // The string must be Base64 of XML text in the default encoding, and malformed input
            // throws here in the constructor.
            DataRelation = Encoding.Default.GetString(Convert.FromBase64String(dictionaryDefinition)).FromXml<DataRelation>();
        }

        public object GetByValue(T value) => DictionaryData?.FindElemByPropertyValue(ValueMember, value);

        public object GetByDisplayValue(string value) => DictionaryData?.FindElemByPropertyValue(DisplayMember, value);

        private object GetValueByXPath(string xPath, Type type)
        {
            var rootElement = Root.XPath.GetFirstElement();
            var paths = xPath.GetPathElements();

            // When both are present, the first step of the given path is replaced by the first
            // element of the root's XPath.
            if (!string.IsNullOrEmpty(rootElement) && paths.Any())
            {
                paths[0] = rootElement;
                xPath = paths.JoinWithRoot();
            }

            return DataToValuesService.GetValueByXPath(XmlData, xPath, type);
        }

        private Filter[] PrepeareFilters()
        {
            var list = new List<Filter>();
            foreach (var filter in DataRelation.Filters)
            {
                // Value is set on the clone, not on the filter kept in DataRelation.
                var clone = filter.Clone();
                if (clone is FilterByRelatedFieldOnServer relatedFilter)
                {
                    var value = GetValueByXPath(relatedFilter.XPath, typeof(string));
                    relatedFilter.Value = FiltersHelper.CombineFilterCriteriaValue(relatedFilter, value);
                }

                list.Add(clone);
            }

            return list.ToArray();
        }

        private IEnumerable ReadDictionary()
        {
            try
            {
                return MetadataWrapper.DataOperationsService.ExecuteOperation(
                    new ExecuteOperationArgs(new object[] { DataRelation.DataType }.JoinWithRoot(), "Read", null, null).AddParam("Filters", PrepeareFilters())).ResultData as IEnumerable;
            }
            catch (Exception ex)
            {
                // On any failure the error message comes back as the Title of a single list
                // element, so callers see it as an entry rather than an exception.
                return new[] { new API.DTO.DictionaryElement { Title = ex.Message } };
            }
        }
    }
}
