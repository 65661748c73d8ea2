// Stand-in for the host's documents repository (PrilaDex.DocumentsRepository.UI, not in this repository): the list of
// the contractors (of the subjects' contractors, Lorvomex.Common.Subjects' FContractors) a document's contractor is chosen from.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Contractors;
using PrilaDex.DocumentsRepository.BO;
using PrilaDex.UI;

namespace PrilaDex.DocumentsRepository.UI
{
    /// <summary>
    /// The contractors as a list to choose from: all of them or the active ones only; each element carries the
    /// contractor as the documents repository keeps it (with its contact data and bank accounts when asked for).
    /// </summary>
    public class ContractorElementType : IListedDetailedElementType
    {
        internal static readonly Guid NameFeatureId = new Guid("{1F6D3A82-B945-4C07-8E21-5A9C7D04E6B3}");
        internal static readonly Guid NipFeatureId = new Guid("{8C2B5E41-07D3-4A9F-B6E8-3D10F7A2C954}");
        internal static readonly Guid ShortcutFeatureId = new Guid("{E47A09C6-3B58-4D12-A7F5-9B2E8C61D030}");

        private readonly bool activeOnly;
        private readonly bool withDetails;

        /// <param name="activeOnly">Only the active contractors.</param>
        /// <param name="withDetails">The elements carry the contractors' contact data and bank accounts.</param>
        public ContractorElementType(bool activeOnly, bool withDetails)
        {
            this.activeOnly = activeOnly;
            this.withDetails = withDetails;
        }

        public Guid Identifier { get { return FContractors.KartGuid; } }
        public string Name { get { return "Kontrahenci"; } }
        public string HelpKeyWordForFilter { get { return null; } }
        public string HelpKeyWordForChooseElement { get { return null; } }
        public string HelpKeyWordForChooseElements { get { return null; } }
        public string HelpKeyWordForList { get { return null; } }
        public Image ListImage { get { return null; } }
        public Guid Parent { get { return Guid.Empty; } }
        public string XmlElementName { get { return "Contractor"; } }
        public List<IListedDetailedElementTypeAction> ListActions { get { return new List<IListedDetailedElementTypeAction>(); } }
        public List<IListedDetailedElementAction> ElementActions { get { return new List<IListedDetailedElementAction>(); } }
        public bool InheritFromParent { get { return false; } }
        public IListedDetailedSorter DefaultSorter { get { return null; } }
        public bool PartialReadEnabled { get { return false; } }
        public EnableState Enable { get { return new EnableState(); } }

        public List<IListedDetailedElementFeature> Features
        {
            get
            {
                return new List<IListedDetailedElementFeature>
                {
                    new ContractorFeature(ShortcutFeatureId, "Akronim", "Shortcut", 100),
                    new ContractorFeature(NameFeatureId, "Nazwa", "Name", 250),
                    new ContractorFeature(NipFeatureId, "NIP", "NIP", 100)
                };
            }
        }

        public IResult GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            CResult result = new CResult("ContractorElementType.GetElements");
            elements = new List<IListedDetailedElement>();
            try
            {
                DREnumerable<CContractor> contractors;
                if (result.Check(FContractors.GetContractors(out contractors)).Error)
                    return result;
                using (contractors)
                {
                    foreach (CContractor contractor in contractors)
                    {
                        if (activeOnly && !contractor.Active)
                            continue;
                        ContractorElement element = new ContractorElement(contractor, withDetails, this);
                        if (Matches(element, filters))
                            elements.Add(element);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        public IResult GetElementsByGuids(out List<IListedDetailedElement> elements, List<Guid> guids)
        {
            List<IListedDetailedElement> all;
            IResult result = GetElements(out all, null);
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

        /// <summary>
        /// Text conditions (the search) on the features: every group must hold, a group all or any of its values.
        /// </summary>
        private static bool Matches(ContractorElement element, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            if (filters == null)
                return true;
            foreach (IListedDetailedElementFeatureGroupValue group in filters)
            {
                if (group.FilterValues.Count == 0)
                    continue;
                Func<IListedDetailedElementFeatureFilterValue, bool> holds = v =>
                {
                    string value = element.GetFeatureValue(v.ParentFeature.Identifier) ?? string.Empty;
                    string text = ((v.FilerValue as IEnumerable<object>) ?? new object[0]).Select(o => Convert.ToString(o)).FirstOrDefault() ?? string.Empty;
                    switch (v.FilterType)
                    {
                        case ListedDetailedElementFeatureFilterType.Clear:
                            return true;
                        case ListedDetailedElementFeatureFilterType.Equal:
                        case ListedDetailedElementFeatureFilterType.EqualTo:
                            return string.Equals(value, text, StringComparison.CurrentCultureIgnoreCase);
                        case ListedDetailedElementFeatureFilterType.StartWith:
                            return value.StartsWith(text, StringComparison.CurrentCultureIgnoreCase);
                        case ListedDetailedElementFeatureFilterType.EndWith:
                            return value.EndsWith(text, StringComparison.CurrentCultureIgnoreCase);
                        case ListedDetailedElementFeatureFilterType.NotLike:
                            return value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) < 0;
                        default:
                            return value.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
                    }
                };
                if (group.RequireAllValues ? !group.FilterValues.All(holds) : !group.FilterValues.Any(holds))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A text column of the contractors list.
        /// </summary>
        private class ContractorFeature : IListedDetailedElementFeature
        {
            public ContractorFeature(Guid identifier, string name, string xmlElementName, int columnWidth)
            {
                Identifier = identifier;
                Name = name;
                XmlElementName = xmlElementName;
                ColumnWidth = columnWidth;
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
            public int ColumnWidth { get; private set; }
        }
    }

    /// <summary>
    /// A contractor of the list, with the contractor as the documents repository keeps it.
    /// </summary>
    public class ContractorElement : IListedDetailedElement
    {
        private readonly string shortcut;

        public ContractorElement(IContractor contractor, bool withDetails, IListedDetailedElementType type)
        {
            shortcut = contractor.Shortcut;
            ContractorData = new CEdsContractor(contractor, withDetails);
            Type = type;
        }

        public CEdsContractor ContractorData { get; private set; }

        public Guid Identifier { get { return ContractorData.Identifier; } }

        public IListedDetailedElementType Type { get; private set; }

        public string GetFeatureValue(Guid featureIdentifier)
        {
            if (featureIdentifier == ContractorElementType.NameFeatureId)
                return ContractorData.Name;
            if (featureIdentifier == ContractorElementType.NipFeatureId)
                return ContractorData.NIP;
            if (featureIdentifier == ContractorElementType.ShortcutFeatureId)
                return shortcut;
            return string.Empty;
        }

        public override string ToString()
        {
            return ContractorData.Name;
        }
    }
}
