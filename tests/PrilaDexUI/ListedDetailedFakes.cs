/*
 * Minimal in-memory implementations of the listed-element interfaces that the UI tests hand to
 * lists, combo boxes, trees and navigation. ContractorType keeps its elements in a plain list that
 * GetElements copies without applying any filter, and Contractor answers every feature with its
 * name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Lorvomex.Common.Defs;
using PrilaDex.UI;

namespace Backend.Tests.PrilaDexUI
{
	/// <summary>A contractor type: no list actions, no features.</summary>
	internal class ContractorType : IListedDetailedElementType
	{
		/// <summary>
		/// Each instance gets its own Guid, so two ContractorType objects are different types;
		/// NavigationTests uses it as its navigation point's type.
		/// </summary>
		public Guid Identifier { get; } = Guid.NewGuid();
		public string Name => "Kontrahenci";
		public string HelpKeyWordForFilter => "";
		public string HelpKeyWordForChooseElement => "";
		public string HelpKeyWordForChooseElements => "";
		public string HelpKeyWordForList => "";
		public Image ListImage => null;
		public Guid Parent => Guid.Empty;
		public string XmlElementName => "Contractor";
		public List<IListedDetailedElementTypeAction> ListActions { get; } = new List<IListedDetailedElementTypeAction>();
		public List<IListedDetailedElementAction> ElementActions { get; } = new List<IListedDetailedElementAction>();
		public List<IListedDetailedElementFeature> Features { get; } = new List<IListedDetailedElementFeature>();
		public bool InheritFromParent => false;
		public List<IListedDetailedElement> Elements { get; } = new List<IListedDetailedElement>();
		/// <summary>
		/// Returns a new copy of Elements on each call, so callers cannot change the list the test
		/// filled; filters are ignored.
		/// </summary>
		public IResult GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters) { elements = new List<IListedDetailedElement>(Elements); return new CResult("GetElements"); }
		/// <summary>
		/// Always empty, whatever guids are asked for.
		/// </summary>
		public IResult GetElementsByGuids(out List<IListedDetailedElement> elements, List<Guid> guids) { elements = new List<IListedDetailedElement>(); return new CResult("GetElementsByGuids"); }
		public IListedDetailedSorter DefaultSorter => null;
		public bool PartialReadEnabled => false;
		/// <summary>
		/// Ignores the visible features and gives the same result as GetElements.
		/// </summary>
		public IResult GetPartialElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeature> visibleFeatures, List<IListedDetailedElementFeatureGroupValue> filters) { return GetElements(out elements, filters); }
		/// <summary>
		/// The count is always zero, even when Elements is filled.
		/// </summary>
		public IResult GetElementsCount(out int elementsCount, List<IListedDetailedElementFeatureGroupValue> filters) { elementsCount = 0; return new CResult("GetElementsCount"); }
		/// <summary>
		/// A default EnableState; DisabledContractorType in ListedDetailedElementTypeTreeTests
		/// hides this member with its own.
		/// </summary>
		public EnableState Enable => new EnableState();
	}

	internal class Contractor : IListedDetailedElement
	{
		public Guid Identifier { get; } = Guid.NewGuid();
		public IListedDetailedElementType Type { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// Any feature identifier yields the contractor's Name.
		/// </summary>
		public string GetFeatureValue(Guid featureIdentifier) => Name;
	}

}
