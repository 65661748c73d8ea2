using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.Metadata;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A data metadata element merged with the UI metadata of a form: the element's data path, the
    /// path of the UI node that shows it (XPathUI) and that node's named path (XPathNameUI), with
    /// the merged children. Elements shown by the UI without data metadata have none.
    /// </summary>
    public class DataMetadataExt
    {
        public DataMetadataExt()
        {
            Fields = new List<DataMetadataExt>();
        }

        public DataMetadataExt(DataMetadata dataMetadata, string xPath, string xPathUI, string xPathNameUI)
            : this()
        {
            DataMetadata = dataMetadata;
            SetPaths(xPath, xPathUI, xPathNameUI);
        }

        public DataMetadata DataMetadata { get; set; }

        public bool HasDataMetadata
        {
            get { return DataMetadata != null; }
        }

        public string XPath { get; set; }

        public string XPathUI { get; set; }

        public string XPathNameUI { get; set; }

        public List<DataMetadataExt> Fields { get; set; }

        public bool IsComplex
        {
            get { return DataMetadata is ComplexDataMetadata || (DataMetadata == null && Fields.Count > 0); }
        }

        public string Name => DataMetadata?.Name;

        public string VisibleName => DataMetadata?.VisibleName;

        public string Description => DataMetadata?.Description;

        public string ErrorMessage => DataMetadata?.ErrorMessage;

        public int? Order => DataMetadata?.Order;

        public ValidationMetadata Validation => DataMetadata?.Validation;

        public ModifiableMetadata Modifiable => DataMetadata?.Modifiable;

        public Type Type => (DataMetadata as SimpleDataMetadata)?.Type;

        public object InitValue => (DataMetadata as SimpleDataMetadata)?.InitValue;

        public bool IsNullable => (DataMetadata as SimpleDataMetadata)?.IsNullable ?? false;

        private DataRelation dataRelation;

        /// <summary>
        /// Where the field takes its values from; a view may set its own relation (a filter of its own) without
        /// changing the shared metadata.
        /// </summary>
        public DataRelation DataRelation
        {
            get { return dataRelation ?? (DataMetadata as SimpleDataMetadata)?.DataRelation; }
            set { dataRelation = value; }
        }

        /// <summary>
        /// The field shows a related object (it has a relation), so other controls may be bound to its path.
        /// </summary>
        public bool HasRelatedObject => DataRelation != null;

        public CalculatedExpression CalculatedExpression => (DataMetadata as SimpleDataMetadata)?.CalculatedExpression;

        public string TargetType => (DataMetadata as ComplexDataMetadata)?.TargetType;

        public string CustomFieldsDefinitionId => (DataMetadata as ComplexDataMetadata)?.CustomFieldsDefinitionId;

        /// <summary>
        /// The values a field of a fixed list may take; null for other fields.
        /// </summary>
        public List<string> PossibleValues => (DataMetadata as EnumDataMetadata)?.PossibleValues;

        public void SetPaths(string xPath, string xPathUI, string xPathNameUI)
        {
            XPath = xPath;
            XPathUI = xPathUI;
            XPathNameUI = xPathNameUI;
        }

        /// <summary>
        /// This element and every element under it that satisfies the predicate.
        /// </summary>
        public IEnumerable<DataMetadataExt> GetAsFlatList(Func<DataMetadataExt, bool> predicate)
        {
            return Flatten().Where(predicate);
        }

        private IEnumerable<DataMetadataExt> Flatten()
        {
            yield return this;
            foreach (var field in Fields)
                foreach (var item in field.Flatten())
                    yield return item;
        }
    }
}
