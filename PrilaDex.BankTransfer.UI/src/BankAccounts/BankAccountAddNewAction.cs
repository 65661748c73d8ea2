/*
 * An action that opens AddBankAccountForm and, once the user confirms, saves the entered account
 * through FBankAccounts.SaveBankAccount, with the outcome collected in a CResult. Enabled decides
 * whether the action is available from login state and permissions.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects;
using PrilaDex.BankTransfer.Service;

using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Users;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	public class BankAccountAddNewAction :
		BaseAllowEmptyAction<BankAccountElement>, IListedDetailedElementTypeAction
	{
		public string Name 
		{
			get
			{
				return Resources.BankAccountAddingNew;
			}
		}

		public string ButtonName 
		{
			get	
			{
				return Resources.ButtonAdd;
			}
		}

		public System.Drawing.Image ButtonImage 
		{
			get	
			{
				return global::PrilaDex.Resources.PublicImageResource.Add_16;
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
		/// Stays false when no user is logged in. In the Ksiegowosc product line the add permission
		/// comes from FCompanyBankAccounts. Otherwise the edit-accounts right is written into
		/// result through the out parameter, and the call's return value is handed to
		/// EVRIVIKUtility.Verify.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				bool result = false;

				if (FLoginService.IsAnyUserLoggedIn())
				{
					if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Ksiegowosc)
						result = FCompanyBankAccounts.HasCurrentUserPermissionToAddAccounts;
					else
						EVRIVIKUtility.Verify(FBankTransferPermissions.IsPermissionGranted(
							FBankTransferPermissions.Operations.EditBankAccountsRightGuid, out result));
				}

				return result;
			}
		}

		protected override IResult _Perform()
		{
			CResult result = new CResult(Resources.AddingBankSystem);
			
			AddBankAccountForm form = new AddBankAccountForm();
			
			// If the dialog is not closed with OK, the result is returned with nothing added to
			// it.
			if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				result.Add(FBankAccounts.SaveBankAccount(form.BankAccount ));
			
			return result;
		}
	}
}
