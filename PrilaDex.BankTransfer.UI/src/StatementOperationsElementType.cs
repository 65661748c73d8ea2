/*
 * Describes the statement-operation list to the Listed control: a fixed set of nine features, no
 * actions, no default sorter and no image. Rows come from the bank statement held in
 * StatementDocument, which the owning control sets before it initializes or refreshes the list.
 * GetElements wraps each non-null operation of that statement in a StatementOperationElement, and
 * GetElementsCount reports the raw operation count. With no statement assigned, both return an
 * empty outcome. The filters passed in are not consulted by this code.
 */
using System;
using System.Collections.Generic;

using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
    public class StatementOperationsElementType : IListedDetailedElementType
    {
		internal BankStatementDocument StatementDocument {
			get { return document; }
			set { document = value; }
		}

		/// <summary>
		/// Stays null until the owning control assigns a statement; every read path checks for null
		/// first.
		/// </summary>
		private BankStatementDocument document = null;
        
        /// <summary>
        /// Guid that identifies this element type, exposed through Identifier.
        /// </summary>
        internal static readonly Guid _identifier = new Guid("{499F54A4-54BB-430f-84F8-7604F5B07783}");
        internal static readonly string _xmlElementName = "DocumentHistory";
        /// <summary>
        /// The three lists are created in the constructor and returned by reference, so a caller
        /// that adds to them changes what this type reports.
        /// </summary>
        private List<IListedDetailedElementTypeAction> _listActions;
        private List<IListedDetailedElementAction> _elementActions;
        private List<IListedDetailedElementFeature> _features;
        
        public StatementOperationsElementType()
		{
            this._listActions = new List<IListedDetailedElementTypeAction>();
            this._elementActions = new List<IListedDetailedElementAction>();

			// Features returns them in the order added here: nine entries, with DayOrderFeature
			// not among them.
			this._features = new List<IListedDetailedElementFeature>();
			this._features.Add(new StatementOrderFeature());
			this._features.Add(new AccountingDateFeature());
			this._features.Add(new ContractorAccountFeature());
            this._features.Add(new ContractorNameFeature());
            this._features.Add(new TitleFeature());
            this._features.Add(new AmountFeature());
            this._features.Add(new CurrencyFeature());
			this._features.Add(new OperationTypeFeature());
            this._features.Add(new CodeSWIFTFeature());
		}

		public string XmlElementName
        {
            get { return _xmlElementName; }
        }

        public Guid Parent
        {
            get { return Guid.Empty; }
        }

        public List<IListedDetailedElementTypeAction> ListActions
        {
            get { return this._listActions; }
        }

        public List<IListedDetailedElementAction> ElementActions
        {
            get { return this._elementActions; }
        }

		public List<IListedDetailedElementFeature> Features
        {
            get { return _features; }
        }

        public System.Drawing.Image ListImage
        {
            get { return null; }
        }

        public bool InheritFromParent
        {
            get { return false; }
        }

        public Guid Identifier
        {
            get { return _identifier; }
        }

        public string Name
        {
            get { return "Operacje dokumentu"; }
        }

        public string HelpKeyWordForFilter
        {
            get { return string.Empty; }
        }

        public string HelpKeyWordForList
        {
            get { return string.Empty; }
        }

        public string HelpKeyWordForChooseElement
        {
            get { return string.Empty; }
        }

        public string HelpKeyWordForChooseElements
        {
            get { return string.Empty; }
        }

        public IListedDetailedSorter DefaultSorter
        {
            get { return null; }
        }

		public EnableState Enable
		{
			// Returns a freshly constructed EnableState on every call, so no state is kept between
			// reads.
			get { return new EnableState(); }
		}

        public IResult GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            CResult result = new CResult("StatementOperationsElementType.GetElements");
            // Set first so the out parameter is assigned on every path; it stays null if an
            // exception is thrown before the assignment below.
            elements = null;

            try{
                List<IListedDetailedElement> elements2 = new List<IListedDetailedElement>();
                if (StatementDocument != null)
                {
                    // The using block disposes the WaiterScope even when enumerating the
                    // operations throws.
                    using (new WaiterScope("Odczyt operacji", 500))
                    {
                        // Null entries are skipped, so a statement with 5 operations of which one
                        // is null yields 4 elements.
                        foreach (BankOperationDocument operation in StatementDocument.BankOperations) if (operation != null) elements2.Add(new StatementOperationElement(operation));
                    }
                }
                // Assigned only after the loop finishes, so a failure leaves elements null and the
                // exception recorded in the result.
                elements = elements2;
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;   
        }
        
        public IResult GetElementsCount(out int elementCount, List<IListedDetailedElementFeatureGroupValue> filters) {
            CResult result = new CResult("StatementOperationsElementType.GetElementsCount");
            // Defaults to 0, which is also the value returned when no statement is assigned.
            elementCount = 0;
            try {
                // Counts the raw collection, null entries included; the 5-with-one-null case above
                // reports 5 here.
                if (StatementDocument != null) elementCount = StatementDocument.BankOperations.Count;
                
            }
            catch (Exception exc) {
                result.Add(exc);
            }
            return result;
        }

        public IResult GetElementsByGuids(out List<IListedDetailedElement> elements, List<Guid> guids)
        {
            CResult result = new CResult("DocumentHistoryElementType.GetElementsByGuids");
            elements = new List<IListedDetailedElement>();
            try
            {
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;

        }

        public IResult GetPartialElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeature> visibleFeatures, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            // Ignores visibleFeatures and reads all rows through GetElements; PartialReadEnabled
            // is false for this type.
            return GetElements(out elements, filters);
        }


        public bool PartialReadEnabled
        {
            get { return false; }
        }
    }
}
