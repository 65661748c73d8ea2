/*
 * Hosts a WPF WebBrowser as the control's whole content. SetUrl makes that browser navigate to the
 * given address.
 */
using System.Windows.Controls;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public class ShowWebContent : UserControl
    {
        private readonly WebBrowser webBrowser = new WebBrowser();

        public ShowWebContent()
        {
            Content = webBrowser;
        }

        public void SetUrl(string url)
        {
            webBrowser.Navigate(url);
        }
    }
}
