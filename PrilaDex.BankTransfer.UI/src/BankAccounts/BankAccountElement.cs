/*
 * Wraps one bank account as a row for the generic list-and-detail view. The view asks the element
 * for its identifier, its shared element type and a display string per feature. GetFeatureValue
 * maps each known feature identifier to a field of the wrapped account, showing flags as localized
 * yes/no text.
 */
using PrilaDex.BankTransfer.Service;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using System;
using System.Drawing;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	public class BankAccountElement : CListedDetailedElement, IListedDetailedElement
	{
		private IBankAccount bankAccount;

		/// <summary>
		/// Static, so every element shares one BankAccountElementType, created by the Type getter
		/// on first read.
		/// </summary>
		private static BankAccountElementType type;

		internal BankAccountElement(IBankAccount bankAccount)
		{
			this.bankAccount = bankAccount;
		}

		public IBankAccount BankAccount
		{
			get { return bankAccount; }
		}

		public override Guid Identifier
		{
			// Needs the account's Id to be set; GetElementsByGuids in BankAccountElementType
			// copies it from the account's Element before wrapping.
			get { return bankAccount.Id.GuidId; }
		}

		public override IListedDetailedElementType Type
		{
			get
			{
				if (type == null)
					type = new BankAccountElementType();
				return type;
			}
		}

        public Font CustomFont
        {
            get { return null; }
        }
        
        public string GetFeatureValue(Guid featureId)
		{
            // An unknown feature identifier returns null. The bank system name is returned only
            // for an electronic account with a bank system; otherwise that feature also falls
            // through to null.
            if (BankAccountNameFeature.GetIdentifier() == featureId)
                            return bankAccount.AccountName;
		    else if (BankAccountNoFeature.GetIdentifier() == featureId)
		        return FBankingInfos.DecorateAccountNo(bankAccount.AccountNo);
            else if (BankAccountActiveFeature.GetIdentifier() == featureId)
                return bankAccount.Active ? Resources.Yes : Resources.No;
            else if (BankAccountVatFeature.GetIdentifier() == featureId)
                return bankAccount.VatAccount ? Resources.Yes : Resources.No;
            else if (BankAccountElectronicFeature.GetIdentifier() == featureId)
                return bankAccount.Electronic ? Resources.Yes : Resources.No;
            else if (BankAccountBankNameFeature.GetIdentifier() == featureId)
                            return bankAccount.BankName;
            else if (BankAccountSWIFTBICFeature.GetIdentifier() == featureId)
                            return bankAccount.SWIFT_BIC;
            else if (BankAccountCurrencyFeature.GetIdentifier() == featureId)
                            return bankAccount.Currency;
            else if (BankAccountBankSystemFeature.GetIdentifier() == featureId)
                if (bankAccount.BankSystem != null && bankAccount.Electronic) return bankAccount.BankSystem.Name;

            return null;
		}

		public override String GetPresentationString()
		{
			// A null or empty account name falls back to the base ToString text.
			if (String.IsNullOrEmpty(bankAccount.AccountName))
				return base.ToString();
			else
				return bankAccount.AccountName;
		}
	}
}
