using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Models;
using PrilaDex.Administration.Interfaces.Services;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Administration.ViewLayer.Services
{
    /// <summary>
    /// The administration's company list dialogs. The messages (errors, information, the disconnect question, results) are
    /// shown through IShowMessage; the launch window, the company edit and new company wizards, the dictionaries, licences,
    /// authentication and licence change windows are not in the repository.
    /// </summary>
    public class CompanyListUIService : ICompanyListUIService
    {
        private const string Splitter = "Symbol:Spliter";

        private readonly IShowMessage showMessage;

        public CompanyListUIService(IShowMessage showMessage)
        {
            this.showMessage = showMessage;
        }

        public void ShowErrorDialog(string errorMsg)
        {
            showMessage.ShowError(errorMsg);
        }

        public void ShowInfoDialog(string info)
        {
            showMessage.ShowMessage(info);
        }

        /// <summary>
        /// Asks whether to disconnect the companies (named one a line); true when the user answers yes.
        /// </summary>
        public Nullable<Boolean> ShowDisconnectCompanyDialog(List<ICompanyInfo> selectedCompannies)
        {
            var names = string.Join(Environment.NewLine, (selectedCompannies ?? new List<ICompanyInfo>()).Select(c => c.CompanyName));
            return showMessage.ShowQuestion("Czy odłączyć firmy?" + Environment.NewLine + names) == MessageResult.Yes;
        }

        /// <summary>
        /// Shows the companies, the message (its 'Symbol:Spliter' marks made new lines) and the details under the title;
        /// true when confirmed.
        /// </summary>
        public Nullable<Boolean> ShowDialogForResults(String dialogTitle, String icon, String message, String details = null, String companies = null)
        {
            var text = string.Join(Environment.NewLine, new[] { companies, (message ?? string.Empty).Replace(Splitter, Environment.NewLine), details }
                .Where(s => !string.IsNullOrEmpty(s)));
            return showMessage.ShowMessage(text, dialogTitle, null) == MessageResult.OK;
        }

        public Nullable<Boolean> OpenLaunchWindow(Boolean changeUser)
        {
            throw NotInRepository("launch window");
        }

        public Nullable<Boolean> OpenLaunchWindow(Boolean changeUser, Boolean bKeepLoggedOn, String userName, String userPass, String path, Boolean integratedLogin)
        {
            throw NotInRepository("launch window");
        }

        public void CanChangeLicenceGroup(Boolean visible)
        {
            throw NotInRepository("launch window");
        }

        public Nullable<Boolean> ShowEditDialog(ICompanyInfo selectedCompany)
        {
            throw NotInRepository("company edit window");
        }

        public Nullable<Boolean> ShowNewCompanyWizard()
        {
            throw NotInRepository("new company wizard");
        }

        public Nullable<Boolean> ShowDictionaryDialog()
        {
            throw NotInRepository("dictionaries window");
        }

        public Nullable<Boolean> ShowDictionaryAddDialog()
        {
            throw NotInRepository("dictionaries window");
        }

        public Nullable<Boolean> ShowLicencesDialog()
        {
            throw NotInRepository("licences window");
        }

        public ILoginParams ShowAuthenticationDialog()
        {
            throw NotInRepository("authentication window");
        }

        public void ShowChangeLicenceWindow(IList<ICompanyInfo> companies)
        {
            throw NotInRepository("licence change window");
        }

        private static NotSupportedException NotInRepository(string window)
        {
            return new NotSupportedException("The administration's " + window + " is not in the repository.");
        }
    }
}
