/*
 * Opens a modal attachment dialog seeded with the caller's attachment list, PIN-lock flag and link
 * expiration days. It writes the edited values back through the ref parameters only when the
 * dialog returns true, so a cancelled dialog leaves the caller's variables untouched.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.BusinessLayer.DTO;
using PrilaDex.Handel.Interfaces.Views;
using PrilaDex.Handel.ViewLayer.Views;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Handel.ViewLayer.Services
{
    public class AttachmentsListViewer :IAttachmentsListViewer
    {
        private readonly IShellNavigator _shellNavigator;
        private readonly ILayoutSettingsService _layoutSettingsService;
        public AttachmentsListViewer(IShellNavigator shellNavigator, ILayoutSettingsService layoutSettingsService) 
        {
            _layoutSettingsService = layoutSettingsService;
            _shellNavigator = shellNavigator;
        }

        public bool ShowAttachmentsListDlg(ref List<AttachmentsListDTO> attachments, ref bool pinLock,
            ref int linkExpirationDays)
        {
            var list = attachments;
            var pin = pinLock;

            // An expiration of 0 reaches the view model as null. On confirm, a null from the view
            // model becomes 60, so an input of 0 comes back as 60 unless the dialog sets a value.
            var viewModel = new AttachmentListViewModel(list ,pin, linkExpirationDays == 0 ? null : linkExpirationDays);

            var view = new AttachmentListSelectorView(viewModel, _layoutSettingsService);

            var result = _shellNavigator.ShowDialog(view, "Załączniki", WindowLayoutType.ContentPage);

            if(result.Value)
            {
                // ToList builds a new list, so after confirmation the caller's reference points to
                // a fresh list rather than the one passed in.
                attachments = viewModel.Attachments.ToList();
                pinLock = viewModel.PinLock;
                linkExpirationDays = viewModel.LinkExpirationDays ?? 60;
            }

            return result.Value;
        }
    }
}
