using Microsoft.Web.WebView2.Wpf;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Interop;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    /// <summary>
    /// Interaction logic for CloudClientControl.xaml
    /// </summary>
    public partial class CloudClientControl : IDisposable
    {
        private bool disposedValue;

        public CloudClientControl()
        {
            InitializeComponent();
        }

        public WebView2 GetWebView()
        {
            return webView;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls no-ops, so the WebView2 is disposed at most once.
            if (!disposedValue)
            {
                // Runs only for an explicit Dispose; from the finalizer the WebView2 may already
                // be finalized, so it is not touched.
                if (disposing)
                {
                    // Dispose managed state here
                    webView.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code - put cleanup code in 'Dispose(bool disposing)' method
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CloudClientControl()
        {
            // Do not change this code - put cleanup code in'Dispose(bool disposing)' method
            Dispose(false);
        }
    }
}
