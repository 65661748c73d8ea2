using System;
using System.Windows;
using System.Windows.Controls;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.Common.Application.ViewModels.CardIndex;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Controls.Views
{
    /// <summary>
    /// Base of the card index views: a view hosting a card index view model, which is its data context,
    /// in the card index control of the view. The card index navigators open it to let the user pick
    /// items for a link, so it is the server side of that link. When its frame closes it releases the
    /// view model and the content.
    /// </summary>
    public class CardIndexView : UserControl, ILinkServer, IClosingFrame
    {
        private CardIndexControl cardIndexControl;
        private IShowMessage showMessageService;
        private ILinkServerProxy serverLink;

        public CardIndexView(CardIndexViewModel viewModel)
        {
            ViewModel = viewModel;
            DataContext = viewModel;
        }

        public CardIndexViewModel ViewModel { get; }

        /// <summary>
        /// Links the view to its card index control and to the service that shows its messages: the
        /// errors of the view model's background work are shown from now on.
        /// </summary>
        protected void Initialize(CardIndexControl cardIndexControl, IShowMessage showMessageService)
        {
            this.cardIndexControl = cardIndexControl;
            this.showMessageService = showMessageService;
            ViewModel.BackgroundExceptionOccured += ShowBackgroundException;
        }

        /// <summary>
        /// The view model's tasks report their errors on the thread they ran on; the message is shown on
        /// the view's own thread.
        /// </summary>
        private void ShowBackgroundException(Exception exception)
        {
            Dispatcher.BeginInvoke(new Action(() => showMessageService?.ShowError(exception.Message, Window.GetWindow(this))));
        }

        #region ILinkServer

        public FrameClosingMode Server_ClosingMode { get; set; } = FrameClosingMode.Close;

        public bool Server_Connected => serverLink != null;

        /// <summary>
        /// A new link replaces the one the view served so far, which is ended first.
        /// </summary>
        public void Server_SetLink(ILinkServerProxy control)
        {
            var previous = serverLink;
            serverLink = control;
            if (previous != null && previous != control)
                previous.EndLink(false);
        }

        public void Server_CloseLink(bool closeFrame)
        {
            serverLink = null;
        }

        public void Server_PushData(UseLinkData data)
        {
        }

        public void Server_PushData()
        {
        }

        #endregion

        /// <summary>
        /// The frame of the view closes: a link still served is ended, the view model and the content
        /// release what they hold.
        /// </summary>
        public void ClosingFrame()
        {
            var link = serverLink;
            serverLink = null;
            link?.EndLink(true);

            ViewModel.BackgroundExceptionOccured -= ShowBackgroundException;
            ViewModel.ClosingFrame();
            CleanupHelper.InvokeClosingFrameForChildren(this);
        }
    }
}
