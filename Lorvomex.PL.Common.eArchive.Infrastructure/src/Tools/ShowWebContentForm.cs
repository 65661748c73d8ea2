/*
 * Windows Forms window that shows one web address in a WebView2 browser control. The constructor
 * sizes and centres the window and hooks three events. Loading the form starts browser
 * initialization, and when that completes the settings are applied and the address is loaded.
 * Closing the form hides it and disposes the browser control.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.IO;
using System.Windows.Forms;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Tools
{
    public partial class ShowWebContentForm : Form
    {
        /// <summary>
        /// Address to display; because this field is named Uri, the System.Uri type is written
        /// fully qualified below.
        /// </summary>
        private string Uri;

        [Obsolete("Use WPF wersion CloudClientControl instead of WinForms version ShowWebContentForm")]
        public ShowWebContentForm(string title, string Uri, int Width, int Height, int MinWidth, int MinHeight, bool TopMost)
        {
            InitializeComponent();

            this.Width = Width;
            this.Height = Height;
            this.MinimumSize = this.MinimumSize = new System.Drawing.Size(MinWidth, MinHeight);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = TopMost;
            this.Text = title;
            this.Uri = Uri;

            Load += ShowWebContentForm_LoadAsync;
            FormClosed += ShowWebContentForm_FormClosed;
            webView21.CoreWebView2InitializationCompleted += WebView21_CoreWebView2InitializationCompleted;
        }

        private void ShowWebContentForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Hide();
            webView21.Dispose();
        }

        private void WebView21_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // Turns off context menus, developer tools, the status bar and the built-in error page
            // before the first navigation.
            webView21.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
            webView21.CoreWebView2.Settings.AreDevToolsEnabled = false;
            webView21.CoreWebView2.Settings.IsStatusBarEnabled = false;
            webView21.CoreWebView2.Settings.IsBuiltInErrorPageEnabled = false;
            Navigate();
        }

        private async void ShowWebContentForm_LoadAsync(object sender, EventArgs e)
        {
            string targetDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Lorvomex", "WebView2");
            CoreWebView2EnvironmentOptions environmentOptions = new CoreWebView2EnvironmentOptions();
            // A null browser folder selects the installed WebView2 runtime; browser profile data
            // goes to targetDir, the same folder for every instance.
            var coreWebView2Environment = await CoreWebView2Environment.CreateAsync(null, targetDir, environmentOptions);
            await webView21.EnsureCoreWebView2Async(coreWebView2Environment);
        }

        private void Navigate()
        {
            // Navigates through CoreWebView2 when it exists; otherwise setting Source makes the
            // control initialize itself and then load the address.
            if (webView21 is not null && webView21.CoreWebView2 is not null)
                webView21.CoreWebView2.Navigate(Uri);
            else
                webView21.Source = new System.Uri(Uri);
        }
    }
}
