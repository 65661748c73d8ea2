/*
 * Plain holder pairing a link's display text with its URL.
 */
namespace PrilaDex.Common.Wpf.ViewModel
{
    public class LinkViewModel
    {
        public string DisplayText { get; set; }

        public string Url { get; set; }
    }
}
