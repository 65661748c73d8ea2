/*
 * WPF user control hosting the webView browser control inside the application's frame system.
 * Activating, burying, minimizing and closing the frame are delegated to ViewHelper. The host's
 * ClosingFrame call is turned into the Closing event, and disposal releases the browser control
 * only once.
 */
using Microsoft.Web.WebView2.Core;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Styles.Generic.Behaviors;
using System;
using System.Windows.Controls;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Tools
{
    /// <summary>
    /// Interaction logic for WebViewControl.xaml
    /// </summary>
    public partial class WebViewControl : UserControl, IFrameManager, IClosingAware, IAskBeforeClose, IClosingFrame, IHasControlParams, IDisposable
    {
        public WebViewControl()
        {
            InitializeComponent();
        }

        public PrilaDex.App.Interfaces.ControlParams ControlParams { get; set; }

        #region IFrameManager

        public void ActivateFrame() => ViewHelper.ActivateView(this);
        public void BuryFrame() => ViewHelper.BuryView(this);
        public void MinimizeFrame() => ViewHelper.MinimizeView(this);

        #endregion;

        #region IClosingAware
        public event EventHandler Closing;
        #endregion;

        #region IAskBeforeClose
        /// <summary>
        /// Always allows closing.
        /// </summary>
        public bool CanClose() => true;
        public void CloseFrame() => ViewHelper.CloseView(this, true);
        #endregion;

        #region IClosingFrame
        /// <summary>
        /// Raises Closing with this control as sender; does nothing when no handler is attached.
        /// </summary>
        public void ClosingFrame() => Closing?.Invoke(this, EventArgs.Empty);
        #endregion;

        #region IDisposable
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // The flag is set before webView is disposed, so a second call, or one after a
                // failed disposal, does nothing.
                disposedValue = true;
                webView?.Dispose();                
            }
        }

        public void Dispose()
        {
            // Nie zmieniaj tego kodu. Umieść kod czyszczący w metodzie „Dispose(bool disposing)”
            Dispose(disposing: true);            
        }
        #endregion;
    }
}
