using PrilaDex.Administration.Interfaces.Models;
using System;
using System.Collections.Generic;

namespace PrilaDex.Administration.Interfaces.Services
{
	/// <summary>
	/// Opens the company list dialogs; nullable results follow the WPF ShowDialog convention.
	/// </summary>
	public interface ICompanyListUIService
	{
		#region LoginUser

        /// <summary>
        /// changeUser opens the window so a different user can log in.
        /// </summary>
        Nullable<Boolean> OpenLaunchWindow(Boolean changeUser);
        /// <summary>
        /// This overload fills the login in advance and can keep the user logged on.
        /// </summary>
        Nullable<Boolean> OpenLaunchWindow(Boolean changeUser,Boolean bKeepLoggedOn, String userName, String userPass, String path, Boolean integratedLogin);
        /// <summary>
        /// Shows or hides the option to change the licence group.
        /// </summary>
        void CanChangeLicenceGroup(Boolean visible);
        #endregion

        #region ShowDialogWindows
        /// <summary>
        /// Returns false or null when the user does not confirm the disconnect.
        /// </summary>
        Nullable<Boolean> ShowDisconnectCompanyDialog(List<ICompanyInfo> selectedCompannies);
        void ShowInfoDialog(string info);
        void ShowErrorDialog(string errorMsg);
		/// <summary>
		/// Returns the edit dialog result for the selected company.
		/// </summary>
		Nullable<Boolean> ShowEditDialog(ICompanyInfo selectedCompany);

		/// <summary>
		/// Shows Wizard for add new company or edit existed one.
		/// </summary>
		/// <returns>True if new company added. <br/>
		/// False if current company should be edited.</returns>
		Nullable<Boolean> ShowNewCompanyWizard();

		/// <summary>
		/// Displays dialog with results of provided via parameters data.
		/// </summary>
		/// <param name="icon">Starting with: Symbol.. is treated as icon from external file specified by message</param>
		/// <param name="companies">String at start of the message</param>
		/// <remarks>To split editable text please add special flag 'Symbol:Spliter' - system will replace it with new lines</remarks>
		Nullable<Boolean> ShowDialogForResults(String dialogTitle, String icon, String message, String details = null, String companies = null);
		/// <summary>
		/// These dialogs return the WPF dialog result.
		/// </summary>
		Nullable<Boolean> ShowDictionaryDialog();
        Nullable<Boolean> ShowDictionaryAddDialog();
		Nullable<Boolean> ShowLicencesDialog();
		/// <summary>
		/// Returns the login and password entered, with Result telling whether they were confirmed.
		/// </summary>
		ILoginParams ShowAuthenticationDialog();
		/// <summary>
		/// Opens the licence change for all the given companies at once.
		/// </summary>
		void ShowChangeLicenceWindow(IList<ICompanyInfo> companies);
		#endregion
	}
}
