/*
 * Defines view-model containers that hold command items such as toolbar buttons, context-menu
 * entries and keyboard shortcuts, all built from UI metadata. CommandContainerBase does the shared
 * work: it keeps each column's item list ordered by Order as items are added, and it exposes
 * column 0 as the left list and column 2 as the right list. Alignment and position settings are
 * read from the UI metadata, with fixed fallbacks where the code gives one. The derived containers
 * only fix the kind of container, and the top toolbar also adds two display flags.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using System.Collections.ObjectModel;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class CommandContainerBase : ComplexUIItem
    {
        /// <summary>
        /// The constructor reads uiMetadata.VisibleName directly, so uiMetadata must not be null
        /// here.
        /// </summary>
        public CommandContainerBase(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(uiMetadata.VisibleName, null, metadata, uiMetadata, parent)
        {
        }

        public string ButtonsAlignment
        {
            get
            {
                return UIMetadata?.ButtonsAlignment;
            }
        }

        public string ItemsPosition
        {
            get
            {
                // Falls back to Left when either the metadata or its setting is null.
                return UIMetadata?.ItemsPosition ?? "Left";
            }
        }

        public override int AddItem(UIItem item, int column = -1)
        {
            SmartObservableCollection<UIItem> uiItems = this.GetUIItems(column);
            // Picks the item with the highest Order not above the new item's Order. With orders 1,
            // 3, 5 and a new item of order 3, it picks the existing order-3 item, so items with
            // equal orders keep their arrival order.
            UIItem previousItem = uiItems.Where(x => x.Order <= item.Order).OrderBy(x => x.Order).LastOrDefault();
            // Inserts right after that item, or at the front when none qualifies, so a list
            // already sorted by Order stays sorted.
            uiItems.Insert(previousItem != null ? uiItems.IndexOf(previousItem) + 1 : 0, item);
            int index = AllItems.IndexOf(item);
            return index;
        }

        public ObservableCollection<UIItem> LeftItems { get => GetUIItems(0); }
        public ObservableCollection<UIItem> RightItems { get => GetUIItems(2); }
    }

    public class TopToolbarContainer : CommandContainerBase
    {
        public TopToolbarContainer(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(metadata, uiMetadata, parent)
        {
        }

        public bool SmallToolbar => UIMetadata?.SmallToolbar ?? false; // NOTE: preferable default is false
        /// <summary>
        /// Labels are shown unless the metadata turns them off.
        /// </summary>
        public bool ShowLabelOnToolbarButtons => UIMetadata?.ShowLabelOnToolbarButtons ?? true;
    }

    public class BottomToolbarContainer : CommandContainerBase
    {
        public BottomToolbarContainer(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(metadata, uiMetadata, parent)
        {
        }
    }

    public class ContextMenuContainer : CommandContainerBase
    {
        public ContextMenuContainer(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(metadata, uiMetadata, parent)
        {
        }
    }

    public class KeyboardShortcutsContainer : CommandContainerBase
    {
        public KeyboardShortcutsContainer(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(metadata, uiMetadata, parent)
        {
        }

    }

    public class ButtonsContainer : CommandContainerBase
    {
        public ButtonsContainer(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(metadata, uiMetadata, parent)
        {
        }
    }
}
