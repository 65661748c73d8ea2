/*
 * Bar view-model that takes its text from the UI metadata's VisibleName and swaps a transparent
 * background for the theme colour.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using System.Windows.Media;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class SimpleBarItem : UIItem
    {
        public override object BackgroundColor
        {
            // The colours are compared by their string form; a null base colour stays null, and
            // any colour other than transparent is returned unchanged.
            get => base.BackgroundColor?.ToString() == Colors.Transparent.ToString() ? ThemeColor : base.BackgroundColor;
        }
        /// <summary>
        /// uiMetadata is read before the base constructor runs, so it must not be null.
        /// </summary>
        public SimpleBarItem(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent) : base(uiMetadata.VisibleName, metadata, uiMetadata, parent)
        { 
        }
    }
}
