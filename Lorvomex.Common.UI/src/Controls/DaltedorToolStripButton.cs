/*
 * Wraps a DevExpress bar button so it can be driven through ToolStrip-style members such as Text,
 * Image, Checked, Visible, DisplayStyle and ToolTipText, each mapped onto the matching
 * BarButtonItem property. The constructors build the button from plain values, from a standard
 * icon name, or by wrapping an existing ToolStripItem or BarItem, copying caption, image, enabled
 * state and shortcut. For wrapped items, ItemClick is forwarded back to the source item, and a
 * DaltedorToolStripMenuItem source also pushes its check changes to this button. Setting the
 * caption also sets the tooltip, and InternalConstruct runs at the end of each constructor to
 * apply the shared defaults.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Reflection;
using System;
using System.ComponentModel;
using DevExpress.Utils;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Klasa reprezentuje przycisk.
    /// </summary>
    [ToolboxBitmap(typeof(BarButtonItem))]
    public class DaltedorToolStripButton : BarButtonItem, IDaltedorToolStripItemExt, IDaltedorToolStripItem
    {
        /// <summary>
        /// Cached reflection handle for ToolStripItem's non-public OnClick; set only by the
        /// ToolStripItem constructor and used together with toolStripItem to replay clicks on the
        /// wrapped item.
        /// </summary>
        private MethodInfo onClickHandler;
        private ToolStripItem toolStripItem;
        /// <summary>
        /// Wrapped bar item whose PerformClick is called from OnClick; null unless the BarItem
        /// constructor was used.
        /// </summary>
        private BarItem barButtonItem;

        public new string ToolTipText
        {
            get
            {
                // The getter creates an empty SuperToolTip when none exists, so reading the
                // tooltip can change the item's state.
                if (SuperTip==null)
                {
                    SuperTip = new SuperToolTip();
                }
                ToolTipItem item = SuperTip.Items.Count > 0 ? SuperTip.Items[0] : null;
                // In design mode the getter always returns an empty string, even when a tooltip
                // item exists, and only the first tooltip item's text is reported.
                return LicenseManager.UsageMode == LicenseUsageMode.Runtime && item != null ? item.Text : "";
            }
            set
            {
                // Writes are ignored outside runtime, so designer-set tooltips are not stored; at
                // runtime all existing tooltip items are replaced by one built from the new value.
                if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
                {
                    if (SuperTip == null)
                    {
                        SuperTip = new SuperToolTip();
                    }
                    SuperTip.Items.Clear();
                    SuperTip.Items.Add(value);
                }
            }
        }

        
        /// <summary>
        /// Umozliwia okreslenie lub zwrocenie wartosci wskazujacej czy kontrolka jest widoczna, czy nie.
        /// </summary>
        public bool Visible
        {
            get
            {
                // Any visibility other than Never counts as visible, so this is always the
                // negation of Hidden.
                return !Visibility.Equals(BarItemVisibility.Never);
            }
            set
            {
                Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Umozliwia okreslenie lub zwrocenie wartosci wskazujacej czy kontrolka jest zakleszczona, czy nie.
        /// </summary>
        public bool Checked
        {
            get
            {
                return Down;
            }
            set
            {
                // The button is switched to check style before Down is assigned, so a plain button
                // turns into a toggle the first time Checked is set, even to false.
                if (ButtonStyle != BarButtonStyle.Check)
                {
                    ButtonStyle=BarButtonStyle.Check;
                }
                Down = value;
            }
        }

        /// <summary>
        /// Umozliwia okreslenie lub zwrocenie wartosci wskazujacej obraz kontrolki.
        /// </summary>
        public Image Image
        {
            get
            {
                return Glyph;
            }
            set
            {
                Glyph = value;
            }
        }

        /// <summary>
        /// Umozliwia okreslenie lub zwrocenie wartosci wskazujacej tekst kontrolki.
        /// </summary>
        public string Text
        {
            get
            {
                return Caption;
            }
            set
            {
                Caption = value;
                SetDefaultToolTipText();
            }
        }

        public ToolStripItemDisplayStyle DisplayStyle
        {
            get
            {
                // Caption maps to Text and CaptionGlyph to ImageAndText; every other paint style,
                // Standard included, reads back as Image.
                switch (PaintStyle)
                {
                    case BarItemPaintStyle.Caption:
                        return ToolStripItemDisplayStyle.Text;
                    case BarItemPaintStyle.CaptionGlyph:
                        return ToolStripItemDisplayStyle.ImageAndText;
                }

                return ToolStripItemDisplayStyle.Image;
            }
            set
            {
                switch (value)
                {
                    case ToolStripItemDisplayStyle.Text:
                        PaintStyle = BarItemPaintStyle.Caption;
                        break;
                    case ToolStripItemDisplayStyle.ImageAndText:
                        PaintStyle = BarItemPaintStyle.CaptionGlyph;
                        break;
                    // Image, None and any other value all map to Standard, so setting None reads
                    // back as Image.
                    default:
                        PaintStyle = BarItemPaintStyle.Standard;
                        break;
                }
            }
        }

        /// <summary>
        /// Holds the assigned size in its own backing field and does not pass it to the base item.
        /// </summary>
        public override Size Size { get; set; }
        
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        private void InternalConstruct()
        {
            // When a shortcut exists but has no display text, the key's enum name is used as the
            // shown text.
            if(ItemShortcut.IsExist && ItemShortcut.DisplayString == null)
                ItemShortcut.DisplayString = ItemShortcut.Key.ToString();
            // Forces caption-and-glyph painting, which replaces any PaintStyle set earlier in a
            // constructor.
            PaintStyle = BarItemPaintStyle.CaptionGlyph;
            // Every step here checks its current state first, so InternalConstruct can run more
            // than once, as the chained icon constructors do, with the same result.
            if(LicenseManager.UsageMode == LicenseUsageMode.Runtime && SuperTip == null)
                SuperTip = new SuperToolTip();
        }

        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        public DaltedorToolStripButton()
        { InternalConstruct(); }

        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="toolStripItem">Obiekt ToolStripItem.</param>
        public DaltedorToolStripButton(ToolStripItem toolStripItem)
        {
            // The caption is set before SetDefaultToolTipText, because the tooltip is derived from
            // it.
            Caption = toolStripItem.Text;
            SetDefaultToolTipText();
            if (toolStripItem is DaltedorToolStripMenuItem)
            {
                DaltedorToolStripMenuItem daltedorToolStripMenuItem = toolStripItem as DaltedorToolStripMenuItem;
                // The image key NoImage means the item's own Image is used, and only when it is
                // not null; any other key is looked up by name in the 16-pixel standard icon list.
                if (daltedorToolStripMenuItem.ImageKey == "NoImage")
                {
                    if (daltedorToolStripMenuItem.Image != null)
                        Glyph = daltedorToolStripMenuItem.Image;
                }
                else 
                    Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), 16).Images[daltedorToolStripMenuItem.ImageKey];
                Hidden = daltedorToolStripMenuItem.Hidden;
                ItemShortcut = new BarShortcut(daltedorToolStripMenuItem.ShortcutKeys);
                // Check style and Down are set only when the menu item starts checked; an
                // unchecked item becomes a check button later, when CheckedChanged reaches
                // OnCheckedChanged.
                if (daltedorToolStripMenuItem.Checked)
                {
                    ButtonStyle = BarButtonStyle.Check;
                    Down = daltedorToolStripMenuItem.Checked;
                }
                // These subscriptions keep the button's pressed state in step with the menu item
                // for the button's whole life.
                daltedorToolStripMenuItem.CheckedChanged += OnCheckedChanged;
                daltedorToolStripMenuItem.EventUncheckAll += OnUncheckAll;
            }
            else
            {
                Glyph = toolStripItem.Image;
            }
            Enabled = toolStripItem.Enabled;
            Name = toolStripItem.Name;
            this.toolStripItem = toolStripItem;
            // Looks up ToolStripItem's non-public instance OnClick once, so OnClick can raise the
            // wrapped item's Click handlers when this button is clicked.
            onClickHandler = typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            ItemClick += new ItemClickEventHandler(OnClick);
            InternalConstruct();
        }

        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="barItem">Obiekt BarItem.</param>
        public DaltedorToolStripButton(BarItem barItem)
        {
            // Visibility, enabled state and shortcut are copied once at construction; later
            // changes on barItem are not reflected here.
            Glyph = barItem.Glyph;
            Caption = barItem.Caption;
            SetDefaultToolTipText();
            Visibility = barItem.Visibility;
            Enabled = barItem.Enabled;
            // A new BarShortcut is built from the source's shortcut, so the two items do not share
            // one shortcut object.
            ItemShortcut = new BarShortcut(barItem.ItemShortcut);
            barButtonItem = barItem;
            ItemClick += new ItemClickEventHandler(OnClick);
            InternalConstruct();
        }

        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst.</param>
        public DaltedorToolStripButton(string text)
        {
            Caption = text;
            SetDefaultToolTipText();
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="image">Obraz.</param>
        public DaltedorToolStripButton(Image image)
        {
            Glyph = image;
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst.</param>
        /// <param name="image">Obraz.</param>
        public DaltedorToolStripButton(string text, Image image)
        {
            Caption = text;
            SetDefaultToolTipText();
            Glyph = image;
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst.</param>
        /// <param name="image">Obraz.</param>
        /// <param name="onClick">Akcja programisty.</param>
        public DaltedorToolStripButton(string text, Image image, EventHandler onClick)
        {
            Caption = text;
            SetDefaultToolTipText();
            Glyph = image;
            // onClick must be non-null, since the handler is bound to its Invoke method; it
            // receives the bar item's sender and ItemClickEventArgs.
            ItemClick += new ItemClickEventHandler(onClick.Invoke);
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst.</param>
        /// <param name="image">Obraz.</param>
        /// <param name="onClick">Akcja programisty.</param>
        /// <param name="shortcutKeys">Klawisze skrótu.</param>
        public DaltedorToolStripButton(string text, Image image, EventHandler onClick, Keys shortcutKeys)
        {
            Caption = text;
            SetDefaultToolTipText();
            Glyph = image;
            ItemClick += new ItemClickEventHandler(onClick.Invoke);
            // Keys.None produces a shortcut with no key.
            ItemShortcut = new BarShortcut(shortcutKeys);
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst.</param>
        /// <param name="image">Obraz.</param>
        /// <param name="onClick">Akcja programisty.</param>
        /// <param name="name">Nazwa kontrolki.</param>
        public DaltedorToolStripButton(string text, Image image, EventHandler onClick, string name)
        {
            Caption = text;
            SetDefaultToolTipText();
            Glyph = image;
            ItemClick += new ItemClickEventHandler(onClick.Invoke);
            Name = name;
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst</param>
        /// <param name="icon">Ikonka.</param>
        /// <param name="onClick">Akcja programisty.</param>
        public DaltedorToolStripButton(string text, DaltedorStandardIcons icon, EventHandler onClick)
            : this(text, icon, onClick, false)
        {
            // This chains through the bool, the bool-bool and finally the full icon constructor,
            // and each level calls InternalConstruct again.
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst.</param>
        /// <param name="icon">Ikonka.</param>
        /// <param name="onClick">Akcja programisty.</param>
        /// <param name="keys">Klawisze skrótu.</param>
        public DaltedorToolStripButton(string text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys)
            : this(text, icon, onClick, keys, false, true)
        {
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst.</param>
        /// <param name="icon">Ikonka.</param>
        /// <param name="onClick">Akcja programisty.</param>
        /// <param name="hidden">Kontrolka ukryta.</param>
        public DaltedorToolStripButton(string text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden)
            : this(text, icon, onClick, hidden, true)
        {
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst.</param>
        /// <param name="icon">Ikonka.</param>
        /// <param name="onClick">Akcja programisty.</param>
        /// <param name="hidden">Kontrolka ukryta.</param>
        /// <param name="enabled">Kontrolka włączona.</param>
        public DaltedorToolStripButton(string text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden, bool enabled)
            : this(text, icon, onClick, Keys.None, hidden, enabled)
        {
            InternalConstruct();
        }
        /// <summary>
        /// Tworzy nowe wystąpienie klasy kontrolki DaltedorToolStripButton.
        /// </summary>
        /// <param name="text">Tekst.</param>
        /// <param name="icon">Ikonka.</param>
        /// <param name="onClick">Akcja programisty.</param>
        /// <param name="keys">Klawisze skrótu.</param>
        /// <param name="hidden">Kontrolka ukryta.</param>
        /// <param name="enabled">Kontrolka włączona.</param>
        public DaltedorToolStripButton(string text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys, bool hidden, bool enabled)
        {
            // The enum name is the image key, for example a value named NoImage leaves Glyph
            // unset, while any other name is looked up in the 16-pixel standard icon list.
            if(icon.ToString() != "NoImage")
            Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), 16).Images[icon.ToString()];
            Caption = text;
            SetDefaultToolTipText();
            // Hidden is applied before Enabled and the shortcut; true maps to
            // BarItemVisibility.Never.
            Hidden = hidden;
            Enabled = enabled;
            ItemShortcut = new BarShortcut(keys);
            ItemClick += new ItemClickEventHandler(onClick.Invoke);
            InternalConstruct();
        }

        /// <summary>
        /// Defaults to Internal until a caller assigns another location.
        /// </summary>
        private DaltedorToolStripItemLocation location = DaltedorToolStripItemLocation.Internal;

        /// <summary>
        /// Wskazuje lub zwraca lokację ToolStrip.
        /// </summary>
        public DaltedorToolStripItemLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Wskazuje lub zwraca kolejność wyświetlenia kontrolki.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Wskazuje lub zwraca wartość określającą, czy kontrolka jest ukryta, czy nie.
        /// </summary>
        public bool Hidden
        {
            get
            {
                // Only Never counts as hidden, so Hidden and Visible are always opposites.
                return Visibility.Equals(BarItemVisibility.Never);
            }
            set
            {
                Visibility = value ? BarItemVisibility.Never : BarItemVisibility.Always;
            }
        }

        /// <summary>
        /// Keeps the flag so the getter still reports it when the item has no links yet.
        /// </summary>
        private bool beginGroup;

        bool IDaltedorToolStripItemExt.BeginGroup
        {
            get
            {
                return beginGroup;
            }
            set
            {
                beginGroup = value;
                // The value is pushed to each existing link inside BeginUpdate and EndUpdate, so
                // the change is applied in one update; links created after this call are not
                // changed by this setter.
                if (Links.Count > 0)
                {
                    BeginUpdate();
                    try
                    {
                        foreach (BarItemLink link in Links)
                        {
                            link.BeginGroup = value;
                        }
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        bool IDaltedorToolStripItemExt.EndGroup { get; set; }

        protected virtual void OnCheckedChanged(object sender, EventArgs e)
        {
            // A check-change notification always turns the button into a check button, even when
            // the sender is not a ToolStripMenuItem.
            if (ButtonStyle != BarButtonStyle.Check)
            {
                ButtonStyle = BarButtonStyle.Check;
            }
            // Only a ToolStripMenuItem sender copies its Checked value into Down; any other sender
            // changes just the button style.
            if (sender is ToolStripMenuItem)
            {
                var daltedorToolStripMenuItem = sender as ToolStripMenuItem;
                Down = daltedorToolStripMenuItem.Checked;
            }
        }
        private void OnUncheckAll()
        {
            // For every link placed inside a link container such as a submenu, each
            // DaltedorToolStripButton in that container is released, this one included, so at most
            // the buttons outside those containers stay pressed.
            foreach (BarItemLink link in Links)
            {
                if (link.OwnerItem != null && link.OwnerItem is BarLinkContainerItem)
                {
                    foreach (BarItemLink linkInSubMenu in (link.OwnerItem as BarLinkContainerItem).ItemLinks)
                    {
                        if (linkInSubMenu.Item is DaltedorToolStripButton && (linkInSubMenu.Item as DaltedorToolStripButton).Down)
                        {
                            (linkInSubMenu.Item as DaltedorToolStripButton).Down = false;
                        }
                    }
                }
            }
        }

        protected virtual void OnClick(object sender, ItemClickEventArgs e)
        {
            // Both forwards run in turn when both targets are set, but each constructor sets at
            // most one of them; buttons built from plain values have neither, so nothing is
            // forwarded.
            if (toolStripItem != null && onClickHandler != null)
            {
                // Invokes ToolStripItem's protected OnClick on the wrapped item, passing the bar
                // click arguments as its EventArgs.
                onClickHandler.Invoke(toolStripItem, new object[] { e });
            }

            if (barButtonItem != null)
            {
                barButtonItem.PerformClick();
            }
        }

        private void SetDefaultToolTipText()
        {
            // Removes every ampersand so mnemonic markers do not show in the tooltip, for example
            // a caption of &Save gives the tooltip Save.
            ToolTipText = Caption.Replace("&", "");
        }

        /// <summary>
        /// Explicit interface implementation that exposes the item's Name read-only through
        /// IDaltedorToolStripItem.
        /// </summary>
        string IDaltedorToolStripItem.Name
        {
            get { return Name; }
        }  
    }
}
