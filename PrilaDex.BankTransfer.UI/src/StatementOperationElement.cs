/*
 * Wraps one bank operation document as a list row. The row's identifier is the document's Guid,
 * and its type is a single StatementOperationsElementType shared by all rows. GetFeatureValue
 * turns a requested feature Guid into the display text for one column.
 */
using System;

using Lorvomex.Common.Defs;
using PrilaDex.BankTransfer.Service;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
    public class StatementOperationElement : CListedDetailedElement, IListedDetailedElement
    {
        /// <summary>
        /// Shared by every element and created on first access to Type; its StatementDocument is
        /// never assigned here.
        /// </summary>
        private static StatementOperationsElementType _type;
        private BankOperationDocument doc;
        
        internal StatementOperationElement(BankOperationDocument doc)
        {
            this.doc = doc;
        }

		public override Guid Identifier
        {
            get { return doc.Id.GuidId; }
        }

		public override IListedDetailedElementType Type
        {
			get { if (_type == null) _type = new StatementOperationsElementType();
				return _type;
			}
        }
        
        
        #region Metody Wymagane w Interfejsie

        /// <summary>
        /// Ustawia niestandardowa czcionka dla wart. atrybutu.
        /// </summary>
        public System.Drawing.Font CustomFont { get; set; }

		/// <summary>
		/// Tests the feature ids in order; the first match wins and an unknown id yields null.
		/// Amount uses the positive;negative;zero format sections: 1234.5 gives "1,234.50", -3
		/// gives "-3.00" and 0 gives "0.00", with separators taken from the current culture.
		/// </summary>
		public string GetFeatureValue(Guid featureId)
		{
		    if (DayOrderFeature._identifier == featureId) return doc.DayOrder.ToString();
            else if (StatementOrderFeature._identifier == featureId) return doc.StatementOrder.ToString();
            else if (AccountingDateFeature._identifier == featureId) return doc.AccountingDate.ToShortDateString();
            else if (ContractorAccountFeature._identifier == featureId) return doc.ContractorAccount;
            else if (ContractorNameFeature._identifier == featureId) return doc.ContractorName;
            else if (TitleFeature._identifier == featureId) return doc.Title;
            else if (AmountFeature._identifier == featureId) return String.Format("{0:#,##0.00;-#,##0.00;0.00}", doc.Amount);
            else if (OperationTypeFeature._identifier == featureId) return doc.OperationSignText;
            else if (CodeSWIFTFeature._identifier == featureId) return doc.OperationCodeName;
            else if (CurrencyFeature._identifier == featureId) return doc.Currency;
           
            else return null;
		}

        /// <summary>
        /// Delegates to the base ToString and uses none of the operation's feature values.
        /// </summary>
        public override string GetPresentationString()
        {
            return base.ToString();
        }

        #endregion

    }
}
