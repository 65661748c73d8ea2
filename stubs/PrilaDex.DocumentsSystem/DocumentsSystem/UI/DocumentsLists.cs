// Stand-in for the host's documents system (PrilaDex.DocumentsSystem.UI.Tools, not in this repository): the lists of
// documents of a type (over the in-memory document store, PrilaDex.Documents.Services.FDocuments), their filters as the
// documents system writes them in XML, and what plug-ins register for the lists (help keywords, the elements of a
// dimension).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using PrilaDex.Documents;
using PrilaDex.Documents.Services;
using PrilaDex.DocumentsSystem.Services;
using PrilaDex.UI;

namespace PrilaDex.DocumentsSystem.UI.Tools
{
    /// <summary>
    /// Gives the elements (dictionary elements) of a dimension of the documents.
    /// </summary>
    public delegate IResult DocumentFeatureElementsHandler(out IList<IElement> elements);

    /// <summary>
    /// The lists of documents by type, and what plug-ins register for them.
    /// </summary>
    public static class ListedDetailedDocumentElementTypeFactory
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<Guid, DocumentFeatureElementsHandler> dimensionElements = new Dictionary<Guid, DocumentFeatureElementsHandler>();
        private static readonly Dictionary<Guid, string[]> helpKeywords = new Dictionary<Guid, string[]>();

        /// <summary>
        /// The list of the saved documents of the type (and of the types under it).
        /// </summary>
        public static IListedDetailedElementType GetListedDetailedDocumentElementType(Guid typeId)
        {
            string[] keywords;
            lock (sync)
                helpKeywords.TryGetValue(typeId, out keywords);
            return new ListedDetailedDocumentElementType(typeId, keywords ?? new string[4]);
        }

        /// <summary>
        /// The elements of the dimension (the values documents take in it) come from the handler.
        /// </summary>
        public static void RegisterDocumentFeatureElementsForDimension(Guid dimensionId, DocumentFeatureElementsHandler handler)
        {
            lock (sync)
                dimensionElements[dimensionId] = handler;
        }

        /// <summary>
        /// Help keywords of the list of the type: of the list, of its filter, of choosing one element and of choosing
        /// elements.
        /// </summary>
        public static void RegisterHelpKeywordsForDocumentType(Guid typeId, string list, string filter, string chooseElement, string chooseElements)
        {
            lock (sync)
                helpKeywords[typeId] = new[] { list, filter, chooseElement, chooseElements };
        }
    }

    /// <summary>
    /// Filters of the documents lists.
    /// </summary>
    public static class DocumentsTypesFilters
    {
        /// <summary>
        /// The filter groups written in the XML (FilterSet / FilterGroup RequireAllValues / FilterValue / feature
        /// element with Operator, the condition's number, and Value) on the features of the list of the type.
        /// </summary>
        public static IResult GetListedDetailedFilter(IIdentifier typeId, string filterXml, out List<IListedDetailedElementFeatureGroupValue> filters)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DocumentsTypesFilters.GetListedDetailedFilter",
                new CParamValidator("typeId", typeId), new CParamValidator("filterXml", filterXml));
            filters = new List<IListedDetailedElementFeatureGroupValue>();
            if (result.Error)
                return result;
            try
            {
                IListedDetailedElementType type = ListedDetailedDocumentElementTypeFactory.GetListedDetailedDocumentElementType(typeId.GuidId);
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(filterXml);
                foreach (XmlElement group in xml.SelectNodes("/FilterSet/FilterGroup"))
                {
                    BaseListedDetailedElementFeatureFilterGroup filterGroup = new BaseListedDetailedElementFeatureFilterGroup(group.GetAttribute("RequireAllValues") == "1");
                    foreach (XmlElement value in group.SelectNodes("FilterValue/*"))
                    {
                        IListedDetailedElementFeature feature = type.Features.FirstOrDefault(f => f.XmlElementName == value.Name);
                        if (feature == null)
                            throw new ArgumentException("Nieznana cecha filtra: " + value.Name);
                        XmlNode op = value.SelectSingleNode("Operator");
                        ListedDetailedElementFeatureFilterType filterType = (ListedDetailedElementFeatureFilterType)int.Parse(op != null ? op.InnerText : "1", CultureInfo.InvariantCulture);
                        List<object> values = value.SelectNodes("Value").Cast<XmlNode>().Select(n => (object)n.InnerText).ToList();
                        filterGroup.FilterValues.Add(new DocumentFeatureFilterValue(feature, filterType, values));
                    }
                    filters.Add(filterGroup);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
    }

    /// <summary>
    /// A condition on a feature of a documents list.
    /// </summary>
    internal class DocumentFeatureFilterValue : IListedDetailedElementFeatureFilterValue
    {
        public DocumentFeatureFilterValue(IListedDetailedElementFeature feature, ListedDetailedElementFeatureFilterType filterType, List<object> values)
        {
            ParentFeature = feature;
            FilterType = filterType;
            FilerValue = values;
        }

        public IListedDetailedElementFeature ParentFeature { get; private set; }

        public ListedDetailedElementFeatureFilterType FilterType { get; private set; }

        public object FilerValue { get; private set; }
    }

    /// <summary>
    /// A feature (column) of a documents list: its value is read from the document.
    /// </summary>
    internal class DocumentFeature : IListedDetailedElementFeature
    {
        private readonly Func<IDocument, string> read;

        public DocumentFeature(Guid identifier, string name, string xmlElementName, Func<IDocument, string> read)
        {
            Identifier = identifier;
            Name = name;
            XmlElementName = xmlElementName;
            this.read = read;
        }

        public Guid Identifier { get; private set; }
        public string Name { get; private set; }
        public string Text { get { return Name; } }
        public string FeatureName { get { return Name; } }
        public bool Fixed { get { return false; } }
        public IListedDetailedElementType GetElementType() { return null; }
        public string XmlElementName { get; private set; }
        public ListedDetailedElementFeatureType FeatureType { get { return ListedDetailedElementFeatureType.Text; } }
        public bool Visible { get { return true; } }
        public bool Searchable { get { return true; } }
        public int ColumnWidth { get { return 120; } }

        public string ValueOf(IDocument document)
        {
            return read(document) ?? string.Empty;
        }
    }

    /// <summary>
    /// The list of the saved documents of a type (and of the types under it).
    /// </summary>
    internal class ListedDetailedDocumentElementType : IListedDetailedElementType
    {
        private static readonly DocumentFeature[] features =
        {
            new DocumentFeature(new Guid("{5B0E7C29-8D41-4A36-B7F2-C6193E05A8D4}"), "Dokument", "Document", d => d.ToString()),
            new DocumentFeature(new Guid("{A1C93F54-2E76-4B08-9D5A-F37B20C6E819}"), "Stan", "InternalState",
                d => d.InternalStateId != null ? d.InternalStateId.GuidId.ToString() : string.Empty),
            new DocumentFeature(new Guid("{3E8D51B7-C904-4F2A-A6E3-1B75D92C0F48}"), "Typ", "DocumentType",
                d => d.TypeId != null ? d.TypeId.GuidId.ToString() : string.Empty)
        };

        private readonly string[] helpKeywords;

        public ListedDetailedDocumentElementType(Guid typeId, string[] helpKeywords)
        {
            Identifier = typeId;
            this.helpKeywords = helpKeywords;
        }

        public Guid Identifier { get; private set; }

        public string Name
        {
            get
            {
                var type = DocumentsSystemManager.GetDocumentType(Identifier);
                return type != null ? type.Name : Identifier.ToString();
            }
        }

        public string HelpKeyWordForList { get { return helpKeywords[0]; } }
        public string HelpKeyWordForFilter { get { return helpKeywords[1]; } }
        public string HelpKeyWordForChooseElement { get { return helpKeywords[2]; } }
        public string HelpKeyWordForChooseElements { get { return helpKeywords[3]; } }
        public Image ListImage { get { return null; } }

        public Guid Parent
        {
            get
            {
                var type = DocumentsSystemManager.GetDocumentType(Identifier);
                return type != null && type.Parent != null ? type.Parent.Id : Guid.Empty;
            }
        }

        public string XmlElementName { get { return "Document"; } }
        public List<IListedDetailedElementTypeAction> ListActions { get { return new List<IListedDetailedElementTypeAction>(); } }
        public List<IListedDetailedElementAction> ElementActions { get { return new List<IListedDetailedElementAction>(); } }
        public List<IListedDetailedElementFeature> Features { get { return features.Cast<IListedDetailedElementFeature>().ToList(); } }
        public bool InheritFromParent { get { return false; } }
        public IListedDetailedSorter DefaultSorter { get { return null; } }
        public bool PartialReadEnabled { get { return false; } }

        public EnableState Enable
        {
            get
            {
                EnableState state = new EnableState();
                if (!DocumentsSystemManager.CheckDocumentTypeAuthorization(Identifier))
                {
                    state.Enable = false;
                    state.Reason = "Brak uprawnień do dokumentów tego typu";
                }
                return state;
            }
        }

        public IResult GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            CResult result = new CResult("ListedDetailedDocumentElementType.GetElements");
            elements = new List<IListedDetailedElement>();
            try
            {
                List<IDocument> documents;
                if (result.Check(FDocuments.GetDocumentsOfType(Identifier, out documents)).Error)
                    return result;
                elements = documents.Where(d => Matches(d, filters)).Select(d => (IListedDetailedElement)new DocumentElement(d, this)).ToList();
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        public IResult GetElementsByGuids(out List<IListedDetailedElement> elements, List<Guid> guids)
        {
            CResult result = new CResult("ListedDetailedDocumentElementType.GetElementsByGuids");
            List<IListedDetailedElement> all;
            result.Check(GetElements(out all, null));
            elements = all.Where(e => guids != null && guids.Contains(e.Identifier)).ToList();
            return result;
        }

        public IResult GetPartialElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeature> visibleFeatures, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            return GetElements(out elements, filters);
        }

        public IResult GetElementsCount(out int elementsCount, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            List<IListedDetailedElement> elements;
            IResult result = GetElements(out elements, filters);
            elementsCount = elements.Count;
            return result;
        }

        private static bool Matches(IDocument document, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            if (filters == null)
                return true;
            foreach (IListedDetailedElementFeatureGroupValue group in filters)
            {
                if (group.FilterValues.Count == 0)
                    continue;
                bool matches = group.RequireAllValues
                    ? group.FilterValues.All(v => Matches(document, v))
                    : group.FilterValues.Any(v => Matches(document, v));
                if (!matches)
                    return false;
            }
            return true;
        }

        private static bool Matches(IDocument document, IListedDetailedElementFeatureFilterValue filter)
        {
            DocumentFeature feature = features.FirstOrDefault(f => f.Identifier == filter.ParentFeature.Identifier);
            if (feature == null)
                return false;
            string value = feature.ValueOf(document);
            List<string> values = (filter.FilerValue as IEnumerable<object> ?? new object[0]).Select(v => Convert.ToString(v, CultureInfo.InvariantCulture) ?? string.Empty).ToList();
            string first = values.Count > 0 ? values[0] : string.Empty;
            switch (filter.FilterType)
            {
                case ListedDetailedElementFeatureFilterType.Clear:
                    return true;
                case ListedDetailedElementFeatureFilterType.Equal:
                case ListedDetailedElementFeatureFilterType.EqualTo:
                    return string.Equals(value, first, StringComparison.OrdinalIgnoreCase);
                case ListedDetailedElementFeatureFilterType.NotEqual:
                    return !string.Equals(value, first, StringComparison.OrdinalIgnoreCase);
                case ListedDetailedElementFeatureFilterType.Grater:
                    return string.Compare(value, first, StringComparison.OrdinalIgnoreCase) > 0;
                case ListedDetailedElementFeatureFilterType.Smaler:
                    return string.Compare(value, first, StringComparison.OrdinalIgnoreCase) < 0;
                case ListedDetailedElementFeatureFilterType.BetwenTwoValues:
                    return values.Count > 1 && string.Compare(value, values[0], StringComparison.OrdinalIgnoreCase) >= 0
                        && string.Compare(value, values[1], StringComparison.OrdinalIgnoreCase) <= 0;
                case ListedDetailedElementFeatureFilterType.Like:
                case ListedDetailedElementFeatureFilterType.Contains:
                    return value.IndexOf(first, StringComparison.OrdinalIgnoreCase) >= 0;
                case ListedDetailedElementFeatureFilterType.NotLike:
                    return value.IndexOf(first, StringComparison.OrdinalIgnoreCase) < 0;
                case ListedDetailedElementFeatureFilterType.StartWith:
                    return value.StartsWith(first, StringComparison.OrdinalIgnoreCase);
                case ListedDetailedElementFeatureFilterType.EndWith:
                    return value.EndsWith(first, StringComparison.OrdinalIgnoreCase);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A saved document as an element of the list.
        /// </summary>
        private class DocumentElement : IListedDetailedElement
        {
            private readonly IDocument document;

            public DocumentElement(IDocument document, IListedDetailedElementType type)
            {
                this.document = document;
                Type = type;
            }

            public Guid Identifier { get { return document.Id.GuidId; } }

            public IListedDetailedElementType Type { get; private set; }

            public string GetFeatureValue(Guid featureIdentifier)
            {
                DocumentFeature feature = features.FirstOrDefault(f => f.Identifier == featureIdentifier);
                return feature != null ? feature.ValueOf(document) : string.Empty;
            }
        }
    }
}
