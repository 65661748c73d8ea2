/*
 * An action that asks for a yes/no confirmation and then removes the selected bank accounts one by
 * one through FBankAccounts.RemoveBankAccount, passing each outcome to a CResult. Enabled checks
 * login and permissions the same way as the add action, except that the Ksiegowosc product line
 * uses the delete permission.
 */
using System.Collections.Generic;
using System.Drawing;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Users;

using PrilaDex.BankTransfer.Service;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	public class BankAccountDeleteAction :
		BaseNotAllowEmptyAction<BankAccountElement>, IListedDetailedElementTypeAction
	{
		public string Name
		{
			get
			{
				return Resources.BankAccountDeleting;
			}
		}

		public string ButtonName 
		{
			get	
			{
				return Resources.ButtonDelete;
			}
		}

		public System.Drawing.Image ButtonImage 
		{
			get	
			{
				return global::PrilaDex.Resources.PublicImageResource.Delete_16;
			}
		}

		public System.Drawing.Image ContextMenuImage 
		{
			get	
			{
				return ButtonImage;
			}
		}

		/// <summary>
		/// Outside Ksiegowosc this queries the same edit-accounts right GUID as the add action, so
		/// that one right governs both adding and deleting.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				bool result = false;

				if (FLoginService.IsAnyUserLoggedIn())
				{
					if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Ksiegowosc)
						result = FCompanyBankAccounts.HasCurrentUserPermissionToDeleteAccounts;
					else
						EVRIVIKUtility.Verify(FBankTransferPermissions.IsPermissionGranted(
							FBankTransferPermissions.Operations.EditBankAccountsRightGuid, out result));
				}

				return result;
			}
		}

		protected override IResult _Perform(List<BankAccountElement> bankAccounts)
		{
			CResult result = new CResult(Resources.DeletingBankAccounts);
			
			// The plural confirmation text is used only when more than one account is selected;
			// otherwise the singular wording appears. Any answer other than Yes removes nothing
			// and returns the empty result.
			if (Messenger.AskYesNo(bankAccounts.Count > 1 ? Resources.BankAccountsConfirmDelete : Resources.BankAccountConfirmDelete) ==
			    MessengerResult.Yes)
			{
				foreach (BankAccountElement bankAccount in bankAccounts)
				{
					// Elements with no underlying BankAccount are skipped, because removal needs
					// its Id.
					if (bankAccount.BankAccount != null)
						result.Check(FBankAccounts.RemoveBankAccount(bankAccount.BankAccount.Id));
				}
			}

			return result;
		}
	}
}
