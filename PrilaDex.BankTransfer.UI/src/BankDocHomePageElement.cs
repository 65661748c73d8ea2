/*
 * Builds a home-page tile for bank transfers whose rows each show a live count of transfer
 * documents in one status and open a filtered document list when clicked. Each count and each
 * navigation gets a filter list from one of the filter properties, which wrap a status GUID in an
 * XML filter set and convert it through DocumentsTypesFilters. The Visible getter checks
 * permissions first, then adds or removes the acceptance-related rows according to the acceptance
 * parameter, so the row set can change on every visibility check.
 */
using System;
using System.Collections.Generic;
using PrilaDex.UI;
using PrilaDex.Tools;
using PrilaDex.BankTransfer.Service;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.DocumentsSystem.UI.Tools;
using PrilaDex.DocumentsSystem.Services;
using PrilaDex.DocumentsSystem;
using PrilaDex.BankTransfer.Service.BankDocumentsHierarchy;
using Lorvomex.Common.Defs;

namespace PrilaDex.BankTransfer.UI
{
	public class BankDocHomePageElement : HomePageElementBase
	{
		#region Private Members
		/// <summary>
		/// Row objects are kept in fields so the Visible getter can remove and re-add the same
		/// instances.
		/// </summary>
		HomePageItem acceptedItem;
		HomePageItem sendItem;
		HomePageItem notAcceptedItem;
		#endregion Private Members

		#region Construction
		public BankDocHomePageElement() : base("e-Przelewy")
		{
			// The rows are created once here, in the order to-accept, to-send, not-accepted.
			PrepareItems();
		}
		#endregion

		#region Private Methods
		private void PrepareItems()
		{
			// Each row gets a delegate rather than a fixed text, so its count label can be
			// recomputed whenever the row asks for it.
			acceptedItem = new HomePageItem("Do akceptacji: ", VariableItemToAccept);
			acceptedItem.ItemSelected += ClickItemToAccept;
			this.Items.Add(acceptedItem);

			sendItem = new HomePageItem("Do wysłania: ", VariableItemToSend);
			sendItem.ItemSelected += ClickItemToSend;
			this.Items.Add(sendItem);

			notAcceptedItem = new HomePageItem("Niezaakceptowane: ", VariableItemNotAccepted);
			notAcceptedItem.ItemSelected += ClickItemNotAccepted;
			this.Items.Add(notAcceptedItem);
		}
		private string VariableItemToAccept()
		{
			List<IListedDetailedElement> l = null;
			// Queries every bank-transfer document that matches the to-accept status filter.
			// Verify is applied to the result of GetElements, and the list read on the next line
			// is the one it fills.
			EVRIVIKUtility.Verify(ListedDetailedDocumentElementTypeFactory.GetListedDetailedDocumentElementType(BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid).GetElements(out l, ToAcceptFilters));
			// Shows the count as digits, or the word "brak" for zero. For example, 3 matching
			// documents show "3".
			return l.Count > 0 ? l.Count.ToString() : "brak";
		}
		private string VariableItemToSend()
		{
			List<IListedDetailedElement> l = null;
			EVRIVIKUtility.Verify(ListedDetailedDocumentElementTypeFactory.GetListedDetailedDocumentElementType(BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid).GetElements(out l, ToSendFilters));
			return l.Count > 0 ? l.Count.ToString() : "brak";
		}
		private string VariableItemRejected()
		{
			List<IListedDetailedElement> l = null;
			EVRIVIKUtility.Verify(ListedDetailedDocumentElementTypeFactory.GetListedDetailedDocumentElementType(BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid).GetElements(out l, RejectedFilters));
			return l.Count > 0 ? l.Count.ToString() : "brak";
		}
		private string VariableItemNotAccepted()
		{
			List<IListedDetailedElement> l = null;
			EVRIVIKUtility.Verify(ListedDetailedDocumentElementTypeFactory.GetListedDetailedDocumentElementType(BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid).GetElements(out l, NotAcceptedFilters));
			return l.Count > 0 ? l.Count.ToString() : "brak";
		}
      /// <summary>
      /// Opens the document navigation group on bank transfers, using a list title and the same
      /// to-accept filter that the count uses, so the list matches the number shown.
      /// </summary>
      private void ClickItemToAccept() { Messenger.ShowResult(UIManager.SetNavigationPoint(DocumentsUIManager.NavigationGroupIdentifier, BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid, "e-Przelewy do akceptacji", ToAcceptFilters)); }
		private void ClickItemToSend()
		{
			
			Messenger.ShowResult(UIManager.SetNavigationPoint(DocumentsUIManager.NavigationGroupIdentifier, BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid, "e-Przelewy do wysłania", ToSendFilters));
		}
		private void ClickItemRejected()
		{
			Messenger.ShowResult(UIManager.SetNavigationPoint(DocumentsUIManager.NavigationGroupIdentifier, BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid, "e-Przelewy odrzucone", RejectedFilters));
		}
		private void ClickItemNotAccepted()
		{
			Messenger.ShowResult(UIManager.SetNavigationPoint(DocumentsUIManager.NavigationGroupIdentifier, BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid, "e-Przelewy nieaakceptowane", NotAcceptedFilters));
		}
		#endregion

		/// <summary>
		/// A new filter list is built on every read, so each count and each click runs a fresh
		/// filter conversion.
		/// </summary>
		private List<IListedDetailedElementFeatureGroupValue> ToSendFilters
		{
			get
			{
				// Builds a single group with RequireAllValues set to 1, holding one InternalState
				// condition with operator 1 and the to-send status GUID. The other three filter
				// properties differ only in the status GUID.
				string statusValXML = string.Format("<FilterSet><FilterGroup RequireAllValues=\"1\"><FilterValue><InternalState><Operator>1</Operator><Value>{0}</Value></InternalState></FilterValue></FilterGroup></FilterSet>", BankDocumentsHierarchy.Dictionaries.Statuses.Elements.ToSend.Guid);
				List<IListedDetailedElementFeatureGroupValue> l = null;
				// Converts the XML into filter values for the bank-transfer document type, and
				// Verify is applied to the call's result.
				CResult.Verify(DocumentsTypesFilters.GetListedDetailedFilter(new CIdentifier(BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid), statusValXML, out l));
				return l;
			}
		}
		private List<IListedDetailedElementFeatureGroupValue> ToAcceptFilters
		{
			get
			{
				string statusValXML = string.Format("<FilterSet><FilterGroup RequireAllValues=\"1\"><FilterValue><InternalState><Operator>1</Operator><Value>{0}</Value></InternalState></FilterValue></FilterGroup></FilterSet>", BankDocumentsHierarchy.Dictionaries.Statuses.Elements.ForAcceptance.Guid);
				List<IListedDetailedElementFeatureGroupValue> l = null;
				CResult.Verify(DocumentsTypesFilters.GetListedDetailedFilter(new CIdentifier(BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid), statusValXML, out l));
				return l;
			}
		}
		private List<IListedDetailedElementFeatureGroupValue> RejectedFilters
		{
			get
			{
				string statusValXML = string.Format("<FilterSet><FilterGroup RequireAllValues=\"1\"><FilterValue><InternalState><Operator>1</Operator><Value>{0}</Value></InternalState></FilterValue></FilterGroup></FilterSet>", BankDocumentsHierarchy.Dictionaries.Statuses.Elements.BankRejected.Guid);
				List<IListedDetailedElementFeatureGroupValue> l = null;
				CResult.Verify(DocumentsTypesFilters.GetListedDetailedFilter(new CIdentifier(BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid), statusValXML, out l));
				return l;
			}
		}
		private List<IListedDetailedElementFeatureGroupValue> NotAcceptedFilters
		{
			get
			{
				string statusValXML = string.Format("<FilterSet><FilterGroup RequireAllValues=\"1\"><FilterValue><InternalState><Operator>1</Operator><Value>{0}</Value></InternalState></FilterValue></FilterGroup></FilterSet>", BankDocumentsHierarchy.Dictionaries.Statuses.Elements.NotAccepted.Guid);
				List<IListedDetailedElementFeatureGroupValue> l = null;
				CResult.Verify(DocumentsTypesFilters.GetListedDetailedFilter(new CIdentifier(BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid), statusValXML, out l));
				return l;
			}
		}
		/// <summary>
		/// Answers false without changing the rows when the user lacks the Banks functionality or
		/// is not authorized for the bank-transfer document type.
		/// </summary>
		public override bool Visible
		{
			get
			{
				if (!SecurityManager.HasFunctionalityPermission(ApplicationFuncionality.Banks))
					return false;
				if (!DocumentsSystemManager.CheckDocumentTypeAuthorization(BankDocumentsHierarchy.Types.Bank.BankTransfer.Guid))
					return false;

				bool bParam = false;
				CResult res = ParametersService.GetBoolParameterValue(ParametersFuncionality.EP_BankTransferAcceptance, out bParam);
				// If the parameter cannot be read, it is treated as false, which hides the
				// acceptance rows.
				if (res.Error) { bParam = false; }
				if (!bParam)
				{
					// Removing rows that are already absent is harmless, so repeated calls leave
					// only the to-send row.
					this.Items.Remove(acceptedItem);
					this.Items.Remove(notAcceptedItem);
				}
				else
				{
					// Rows that are re-added go to the end of the list. For example, [accept,
					// send, notAccepted] becomes [send] when the parameter is off, then [send,
					// accept, notAccepted] once it is turned on again.
					if (this.Items.IndexOf(acceptedItem) < 0) { this.Items.Add(acceptedItem); }
					if (this.Items.IndexOf(notAcceptedItem) < 0) { this.Items.Add(notAcceptedItem); }
				}
				// The final answer comes from the base class, and the row changes above are made
				// before it.
				return base.Visible;
			}
		}
	}
}
