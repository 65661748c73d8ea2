/*
 * Describes the bank-account list for the list-and-detail framework. The constructor fixes the add
 * and delete list actions, an empty set of element actions and nine displayable features. The
 * getters report the type's fixed identifier, name, image, help keywords and XML element name.
 * GetElements, GetElementsCount and GetElementsByGuids read accounts from the bank-account
 * dictionary and wrap each in a BankAccountElement. Filters are not applied, and a partial read is
 * served by a full read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	public class BankAccountElementType : IListedDetailedElementType
	{
		private List<IListedDetailedElementTypeAction> listActions;
		private List<IListedDetailedElementAction> elementActions;
		private List<IListedDetailedElementFeature> features;

		/// <summary>
		/// listActions is handed out by reference through ListActions, so a subclass can change it
		/// after this constructor runs; the read-only subclass clears it.
		/// </summary>
		public BankAccountElementType()
		{
			listActions = new List<IListedDetailedElementTypeAction>();
            listActions.Add(new BankAccountAddNewAction());
            listActions.Add(new BankAccountDeleteAction());

			elementActions = new List<IListedDetailedElementAction>();

            features = new List<IListedDetailedElementFeature>();
            features.Add(new BankAccountNameFeature());
            features.Add(new BankAccountBankNameFeature());
            features.Add(new BankAccountNoFeature());
            features.Add(new BankAccountSWIFTBICFeature());
            features.Add(new BankAccountCurrencyFeature());
            features.Add(new BankAccountElectronicFeature());
            features.Add(new BankAccountActiveFeature());
            features.Add(new BankAccountVatFeature());
            features.Add(new BankAccountBankSystemFeature());
		}

		#region IListedDetailedElementType Members

		public IListedDetailedSorter DefaultSorter
		{
			get { return null; }
		}

		public List<IListedDetailedElementAction> ElementActions
		{
			get { return elementActions; }
		}

		public EnableState Enable
		{
			get { return new EnableState() { Enable = true }; }
		}

        public List<IListedDetailedElementFeature> Features
		{
			get { return features; }
		}

		/// <summary>
		/// Counts every account in the dictionary without applying filters, so the count matches
		/// what the base GetElements returns. An exception is recorded in the result instead of
		/// being thrown.
		/// </summary>
		public IResult GetElementsCount(out int elementCount, List<IListedDetailedElementFeatureGroupValue> filters)
		{
			CResult intResult = new CResult(Resources.GetAllBankSystems);
			elementCount = 0;

			try
            {
                IList<IBankAccount> cat;
                intResult.Check(FBankAccounts.GetAllBankAccountsFromDict(out cat));
                elementCount = cat.Count;
			}
			catch (Exception e)
			{
				intResult.Add(e);
			}

			return intResult;
		}

		/// <summary>
		/// Virtual so the read-only subtypes can replace the dictionary list with an access-checked
		/// one. This method has no try/catch, unlike the other readers here, so an exception
		/// reaches the caller.
		/// </summary>
		public virtual IResult GetElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            CResult intResult = new CResult(Resources.GetAllBankSystems);
			elements = new List<IListedDetailedElement>();


            IList<IBankAccount> bankAccounts;
            intResult.Check(FBankAccounts.GetAllBankAccountsFromDict(out bankAccounts));

            foreach (IBankAccount ba in bankAccounts)
            {
                elements.Add(new BankAccountElement(ba));
            }
			
			if (intResult.Error) return intResult;

			return intResult;
		}

		/// <summary>
		/// Looks up each guid in turn. An exception stops the loop and is recorded in the result,
		/// and the elements added before it stay in the list.
		/// </summary>
		public IResult GetElementsByGuids(out List<IListedDetailedElement> elements, List<Guid> guids)
		{
			CResult intRes = new CResult("BankAccountElementType.GetElementsByGuids");
			elements = new List<IListedDetailedElement>();

			try
			{
				foreach (Guid guid in guids)
				{
					IBankAccount baObj;
					FBankAccounts.GetBankAccountByIdFromDict(new CIdentifier(guid), out baObj).Verify();
					// BankAccountElement.Identifier reads Id, so it is copied from the account's
					// Element before wrapping.
					baObj.Id = baObj.Element.Id;
					elements.Add(new BankAccountElement(baObj));
				}
			}
			catch (Exception exc)
			{
				intRes.Add(exc);
			}

			return intRes;
		}

        // taken from GetElements -> the same
        public IResult GetPartialElements(out List<IListedDetailedElement> elements, List<IListedDetailedElementFeature> visibleFeatures, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            // visibleFeatures and the partial-read idea are ignored; PartialReadEnabled reports
            // false and the full list is returned.
            return GetElements(out elements, filters);
        }

        public bool PartialReadEnabled
        {
            get { return false; }
        }

        public string HelpKeyWordForChooseElement
        {
            get { return "160004"; }
        }

        public string HelpKeyWordForChooseElements
        {
            get { return "160003"; }
        }

        public string HelpKeyWordForFilter
        {
            get { return "160002"; }
        }

        public string HelpKeyWordForList
        {
            get { return "160001"; }
        }

        /// <summary>
        /// Not virtual, so the read-only subclasses report this same type identifier.
        /// </summary>
        public Guid Identifier
		{
			get { return new Guid("{54E3A4CF-69D9-4fe5-9B35-25F4C689CC2A}"); }
		}

		public bool InheritFromParent
		{
			get { return false; }
		}

		public List<IListedDetailedElementTypeAction> ListActions
		{
			get { return listActions; }
		}

		public Image ListImage
		{
			get { return Resources.rachunki_bankowe_16; }
		}

		public string Name
		{
			get { return Resources.BankAccounts; }
		}

		public Guid Parent
		{
			get { return Guid.Empty; }
		}

		public string XmlElementName
		{
			get { return "BankAccounts"; }
		}

		#endregion
	}
}
