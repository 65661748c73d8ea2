/*
 * A bundle of options for opening a view: its identity (type, content name and id), its window
 * appearance and placement, and behavior flags, with defaults such as the tab-panel layout and a
 * centered startup. It also derives the key under which view settings are stored.
 */
using System.Windows;
using System.Windows.Media;
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.Navigation.Interfaces
{
    public class OpenViewParams
    {
        private string contentName;

        public string Title { get; set; } = "";
        public string ViewType { get; set; }
        public string Name { get; set; } = "";
        public string ContentName
        {
            // Falls back to ViewType when no content name is set, and an empty string counts as
            // unset.
            get { return string.IsNullOrEmpty(contentName) ? ViewType : contentName; }
            set { contentName = value; }
        }
        public object ContentId { get; set; }
        public Brush Background { get; set; }
        public bool ShowInTaskbar { get; set; }
        public bool OpenFullScreen { get; set; }
        public Size? Size { get; set; }
        public Point? Position { get; set; }
        public WindowLayoutType WindowLayoutType { get; set; } = WindowLayoutType.TabPanel;
        public WindowStartupLocation WindowStartupLocation { get; set; } = WindowStartupLocation.CenterScreen;
        public bool? OpenMaximized { get; set; } = false;
        public bool CanMinimize { get; set; } = true;
        public bool AutoCloseLock { get; set; } = true;
        public bool OpenNewIfExists { get; set; }
        /// <summary>
        /// The view's window stays above the other windows (popups of metadata forms ask it).
        /// </summary>
        public bool Topmost { get; set; }
        public bool OpenUsingLastFrameParams { get; set; }
        public bool ShowProgressControl { get; set; }
        public int? ProgressDelay { get; set; } = 2000;
        public object FilterCriteria { get; set; }
        public bool EmbeddedControl { get; set; }
        public string ViewSettingsKey()
        {
            if (string.IsNullOrEmpty(contentName))
                return ViewType;
            else
            {
                // Example: ViewType "Shop.Views.OrderView" with content name "Main" gives
                // "OrderView.Main". A ViewType ending in a dot gives just "Main". This branch
                // needs ViewType to be non-null.
                int dotIndex = ViewType.LastIndexOf('.');
                string typeName = dotIndex == -1 ? ViewType :  ViewType.Substring(dotIndex+1);
                return string.IsNullOrEmpty(typeName) ? contentName : typeName+ "." + contentName;
            }
        }
    }
}
